using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.Utilities;

namespace OblaLio
{
		/// <summary>
		/// Adds beam rows into the parent proxy's property list, so a beam selection shows in the
		/// same panel as its owning evaluation.
		/// </summary>
		public class BeamSubProxy<TParentEvaluation> : MultiObjectProxy<IBeam>, IMaterialPropertiesProxy, IStringValidValuesProvider<BeamProfileStringConverter>
		where TParentEvaluation : class, IEvaluation //avoids the need to use ArgumentNullException
		{

			private readonly MultiObjectProxy<TParentEvaluation> parentProxy;

			/// <summary>
			/// Returns the parent's list, so every Properties.Add in this class writes into the
			/// parent's panel rather than a separate one.
			/// </summary>
			public override IList<PropertyData> Properties
            {
                get { return this.parentProxy.Properties; }
            }

			protected override void AddDebugProperties()
			{
			}

			public BeamSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IBeam> beams,
				       bool modifiesDocument)
				: base(beams, modifiesDocument, true, true)
			{
				this.parentProxy = parentProxy;
				// Orientation is shown as formatted text so units such as degrees can be typed;
				// its current value is read once here and refreshed through GetOrientation.
				Properties.Add(new PropertyData("Orientation", OblaLio.Properties.Resources.BeamOrientation, typeof (string),
					OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, GetOrientation(),
					SetOrientation, GetOrientation, SortOrderComparer, OblaLio.Properties.Resources.SetBeamOrientation));
				Properties.Add(new PropertyData("Section Anchor", OblaLio.Properties.Resources.BeamSectionAnchor,
					typeof (SectionAnchor), OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null,
					typeof (BeamSectionAnchorTypeConverter), GetSectionAnchor(), SetSectionAnchor, GetSectionAnchor,
					SortOrderComparer, false, OblaLio.Properties.Resources.SetBeamSectionAnchor));
				Properties.Add(new PropertyData("Reversed", OblaLio.Properties.Resources.BeamReversed, typeof (bool),
					OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof (BooleanConverter), GetReversed(),
					SetReversed, GetReversed, SortOrderComparer, false, OblaLio.Properties.Resources.SetBeamReversed));
				// The Location row exists only when every live beam shares the Custom anchor; a
				// mixed or other anchor omits it, and changing the anchor needs a refreshed copy
				// to add or drop it.
				if ((SectionAnchor?) GetSectionAnchor() == SectionAnchor.Custom)
				{
					Properties.Add(new PropertyData("Location", OblaLio.Properties.Resources.BeamLocation, typeof (PointProxy),
						OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof (PointExpandableConverter),
						GetLocation(), SetLocation, GetLocation, SortOrderComparer, false,
						OblaLio.Properties.Resources.SetBeamSectionAnchor));
				}
				Properties.Add(new PropertyData("Rigid", OblaLio.Properties.Resources.BeamRigid, typeof (bool),
					OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof (BooleanConverter), GetRigid(),
					SetRigid, GetRigid, SortOrderComparer, false, OblaLio.Properties.Resources.SetBeamRigid));
				Properties.Add(new PropertyData("Profile Name", OblaLio.Properties.Resources.BeamProfileName, typeof (string),
					OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof (BeamProfileStringConverter),
					GetBeamProfileName(), SetBeamProfileName, GetBeamProfileName, SortOrderComparer, false,
					OblaLio.Properties.Resources.SetBeamProfileName));
				Properties.Add(new PropertyData("Beam Type", OblaLio.Properties.Resources.BeamType, typeof (BeamType),
					OblaLio.Properties.Resources.BeamGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof (BeamTypeConverter), GetBeamType(),
					SetBeamType, GetBeamType, SortOrderComparer, false, OblaLio.Properties.Resources.SetBeamType));
                // Material uses a null comparer, so it falls back to the default order rather than
                // the beam-group ranking.
                Properties.Add(new PropertyData("Material Name", OblaLio.Properties.Resources.MaterialName, typeof(MaterialProxy),
                        OblaLio.Properties.Resources.MaterialGroup, OblaLio.Properties.Resources.EmptyHelp, null,
                        typeof(ComplexMaterialConverter), GetMaterialProps(), SetMaterialProps, GetMaterialProps, null,
                        false, OblaLio.Properties.Resources.ChangeMaterialProperties)
                    {ToggleExpand = true});
                BeamSectionProperties.AddBeamSectionProperties(Properties, GetBeamProfileAspects(), Units);
				// Sorts after all rows, including the section rows, have been added, so the
				// comparer sees the full list.
				Sort();
            }

			/// <summary>
			/// Ranks beam-group rows: 0 for anything outside the group or unlisted, 1 for the
			/// listed beam settings, 2 for the reference image location, so listed rows follow
			/// unlisted ones within the sort.
			/// </summary>
			private static int GetSortOrderValue(PropertyData propertyData)
			{
				if (null == propertyData)
				{
					return 0;
				}
				if (propertyData.CategoryAttribute != OblaLio.Properties.Resources.BeamGroup)
				{
					return 0;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.BeamOrientation)
				{
					return 1;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.BeamProfileName)
				{
					return 1;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.BeamReversed)
				{
					return 1;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.BeamRigid)
				{
					return 1;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.BeamSectionAnchor)
				{
					return 1;
				}
				if (propertyData.Name == OblaLio.Properties.Resources.RefImageLocation)
				{
					return 2;
				}
				return 0;
			}

			private static int SortOrderComparer(object firstObj, object secondObj)
			{
				var firstPropertyData = firstObj as PropertyData;
				var secondPropertyData = secondObj as PropertyData;
				var firstIndex = GetSortOrderValue(firstPropertyData);
				var secondIndex = GetSortOrderValue(secondPropertyData);
				if (firstIndex != secondIndex)
				{
					// Ranks are only 0 to 2, so the subtraction cannot overflow.
					return firstIndex - secondIndex;
				}
				// Equal ranks fall back to the default comparison, keeping order stable inside a
				// rank.
				return PropertyData.DefaultCompare(firstPropertyData, secondPropertyData);
			}

			/// <summary>
			/// Returns null when no target is still live, so callers must handle an empty
			/// selection.
			/// </summary>
			public override IMultiPropertyProxy CreateRefreshedCopy()
			{
				var beams = GetLiveTargets();
				if (0 == beams.Count)
				{
					return null;
				}
				return new BeamSubProxy<TParentEvaluation>(parentProxy, beams, ModifiesDocument);
			}

			/// <summary>
			/// Beams without a profile aspect are skipped, so the section rows cover only beams
			/// that have one.
			/// </summary>
			private IEnumerable<BeamProfileAspect> GetBeamProfileAspects()
			{
				foreach (var beam in WalkLiveTargets())
				{
					BeamProfileAspect beamProfile = beam.BeamProfileAspect;
					if (null != beamProfile)
					{
						yield return beamProfile;
					}
				}
			}

			private object GetOrientation()
			{
				return GetCommonValueInLiveTargets((IBeam beam) =>
				{
					return Angle.Format(beam.Orientation, Units);
				});
			}

			private void SetOrientation(object value)
			{
				double orientationDegrees;
				if (
					 //Don't change OblaLio.Numeric.Angle.Parse to Double.TryParse because Double.TryParse isn't culture-sensitive and won't be able to parse "degrees" units.
					 !Angle.Parse((string) value, out orientationDegrees))
				{
					throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
				}

				Session.Current.ExecuteCommand(SetBeamOrientationCommand.Create(WalkLiveTargets().ToList(),
					 orientationDegrees));
			}

			private object GetReversed()
			{
				return GetCommonValueInLiveTargets((IBeam beam) =>
				{
					return beam.IsPathReversed;
				});
			}

			private void SetReversed(object value)
			{
				var reversed = (bool) value;
				Session.Current.ExecuteCommand(ReverseBeamCommand.Create(WalkLiveTargets().ToList(), reversed));
			}

			private object GetRigid()
			{
				return GetCommonValueInLiveTargets((IBeam beam) =>
				{
					return beam.IsRigid;
				});
			}

			private void SetRigid(object value)
			{
				var rigid = (bool) value;
				Session.Current.ExecuteCommand(SetBeamRigidityCommand.Create(WalkLiveTargets().ToList(), rigid));
			}

			private object GetSectionAnchor()
			{
				return GetCommonValueInLiveTargets((IBeam beam) =>
				{
					return beam.SectionAnchor;
				});
			}

			private void SetSectionAnchor(object value)
			{
				var sectionAnchor = (SectionAnchor) value;
				// Anchor and location changes go to all targets, not only the live ones as the
				// other setters do.
				var beamMasters = Targets;
				Session.Current.ExecuteCommand(SetBeamPositionCommand.Create(beamMasters, sectionAnchor));
			}

			private object GetBeamType()
			{
				return GetCommonValueInLiveTargets((IBeam beam) =>
				{
					return beam.BeamType;
				});
			}

			private void SetBeamType(object value)
			{
				var setBeamType = (BeamType) value;
				// With Straight or Rigid, beams whose path is missing or not a line are left
				// unchanged and reported, while the rest are still changed.
				var nonBeams = new List<IBeam>();
				ICollection<IBeam> beamsToChange = new List<IBeam>();
				foreach (var beam in WalkLiveTargets())
				{
					if (BeamType.Straight == setBeamType || BeamType.Rigid == setBeamType)
					{
						ITrimmedCurve pathCurve;
						if (!beam.TryGetTrimmedCurve(out pathCurve) || null == pathCurve.GetGeometry<ILine>())
						{
							nonBeams.Add(beam);
							continue;
						}
					}

					beamsToChange.Add(beam);
				}

				if (beamsToChange.Any())
				{
					OblaLio.UserInterface.Session.Current.ExecuteCommand(SetBeamTypeCommand.Create(beamsToChange, setBeamType));
				}

				if (nonBeams.Any())
				{
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.FailedToSetBeamType, nonBeams.ConvertAll(b=>(IEvaluation)b));
				}
			}

			private object GetLocation()
			{
				Length.FormatOptions format = Length.FormatOptions.DefaultAllowNegative;
				// Both anchor coordinates are shown negated, with negative values allowed in the
				// text.
				return GetCommonValueInLiveTargets((IBeam beam) =>
							new PointProxy(Length.Format(-beam.AnchorLocation.U, this, format),
										   Length.Format(-beam.AnchorLocation.V, this, format)));
			}

			/// <summary>
			/// Unparseable or missing input is ignored without an error, unlike orientation.
			/// </summary>
			private void SetLocation(object value)
			{
				var point = value as PointProxy;
				if (null == point)
				{
					return;
				}
				double u;
				if (!Length.Parse(point.X, this, out u))
				{
					return;
				}
				double v;
				if (!Length.Parse(point.Y, this, out v))
				{
					return;
				}

				Session.Current.ExecuteCommand(SetBeamPositionCommand.Create(Targets, u, v));
			}

			private object GetBeamProfileName()
			{
				return PropertiesHelper.GetCommonValue<IBeam>(Targets, (IBeam beam) =>
				{
					return beam.SectionSource == null ? OblaLio.Properties.Resources.NoCrossSection : CaptionHelper.GetName(beam.SectionSource, true);
				});
			}


			/// <summary>
			/// Matches by display caption, returning the first beam-profile part in the beam
			/// master's design, or null.
			/// </summary>
			private static IPart FindBeamProfileByName(IBeam beam, string valueString)
			{
				if (null == beam)
				{
					return null;
				}
				var design = Design.GetDesign(Occurrence.GetMaster(beam).Context);
				if (null == design)
				{
					return null;
				}
				foreach (var part in design.Parts)
				{
					if (part.Type == PartType.BeamProfile)
					{
						if (CaptionHelper.GetName(part, true) == valueString)
						{
							return part;
						}
					}
				}
				return null;
			}


			private void SetBeamProfileName(object value)
			{
				var valueString = (string )value;
				if (string.IsNullOrEmpty(valueString))
				{
					return;
				}
				
				// The found profile is reused while beams share a context and searched again when
				// the context changes.
				IPart beamProfile = null;
				var beamsByProfile = new MultiValueDictionary<IPart, IBeam>();
				foreach (var beam in WalkLiveTargetMasters())
				{
					if (null != beamProfile && beamProfile.Context != beam.Context)
					{
						beamProfile = null; // Different beam profile may need to be found in the new beam's context.
					}
					if (beamProfile == null)
                    {
						beamProfile = FindBeamProfileByName(beam, valueString);
                    }
                    if (beamProfile != null)
					{
						beam.SectionSource = beamProfile;
						beamsByProfile.Add(beamProfile, beam);
					}
				}

				// Each profile found goes to the beams of its own design; beams whose design has
				// no profile of that name keep theirs.
				foreach (var pair in beamsByProfile)
					OblaLio.UserInterface.Session.Current.ExecuteCommand(SetBeamProfileCommand.Create(pair.Value, pair.Key));
			}

			public object GetMaterialProps()
			{
				return MaterialPropertiesHelper.GetMaterialProps<IBeam>(WalkLiveTargetMasters());
			}

			public object GetMaterialDensity()
			{
				return MaterialPropertiesHelper.GetMaterialDensity<IBeam>(WalkLiveTargetMasters());
			}

			public object GetMaterial()
			{
				return MaterialPropertiesHelper.GetMaterial<IBeam>(WalkLiveTargetMasters());
			}

			public object GetAnyMaterial()
			{
				return MaterialPropertiesHelper.GetAnyMaterial<IBeam>(WalkLiveTargetMasters());
			}

			public void SetMaterialProps(object complicated)
			{
				MaterialPropertiesHelper.SetMaterialProps<IBeam>(complicated, WalkLiveTargetMasters());
			}

			public IEnumerable<IHasMaterial> MaterialTargets
			{
				get
				{
					foreach (var b in WalkLiveTargetMasters()) { yield return b; }
				}
			}

			public IUnits ProxyUnits
			{
				get { return CurrentUnits; }
			}

			/// <summary>
			/// Walks from the end so RemoveAt does not shift entries still to be checked; only
			/// neighbours are compared, so the list must be sorted first.
			/// </summary>
			private static void RemoveAdjacentDuplicatesBackwards<T>(IList<T> list) where T : class
			{
				if (null == list)
				{
					return;
				}
				for (int i = list.Count - 1; i >= 1; i--)
				{
					var a = list[i];
					var b = list[i - 1];
					if (null == a && null == b)
					{
						list.RemoveAt(i);
					}
					else if (a != null && b != null && (b.Equals(a)))
					{
						list.RemoveAt(i);
					}
				}
			}


			ICollection IStringValidValuesProvider<BeamProfileStringConverter>.ValidValues
			{
				get
				{
					// Gets all the beam profiles from the selected beam.
					Set<IDesign> candidateDesigns = new Set<IDesign>();
					foreach (var beam in WalkLiveTargetMasters())
					{
						candidateDesigns.Add(Design.GetDesign(beam.Context));
					}

					List<string> beamProfiles = new List<string>();
					foreach (var design in candidateDesigns)
					{
						foreach (var part in design.Parts)
						{
							if (part.Type == PartType.BeamProfile)
							{
								beamProfiles.Add(CaptionHelper.GetName(part, true));
							}
						}
					}

					beamProfiles.Sort();
					// Duplicate names can only come from several designs, so de-duplication runs
					// only then.
					if (candidateDesigns.Count > 1)
					{
						RemoveAdjacentDuplicatesBackwards(beamProfiles);
					}

					return beamProfiles;

				}
			}




		}

}
