/*
 * Exposes one or more drawing views as a single set of editable properties for a property grid.
 * The constructor decides which properties exist and which are read-only, then binds each property
 * to a getter and setter pair in this class. Getters combine the per-view values through
 * PropertiesHelper.GetCommonValue over WalkLiveTargets, which skips null and deleted views.
 * Setters write the value into each view, either directly or through DrawingViewHelper and command
 * helpers. CreateRefreshedCopy lets a caller drop deleted views and keep using a proxy for
 * whatever views remain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.UserInterface.AutoPropertyProperties;

namespace OblaLio
{
	public class ExistingDrawingViewPropertiesProxy : BaseDrawingViewProperties,
		IMultiPropertyProxy,
		IValidValuesProvider<DrawingViewOrientationType>,
		IValidValuesProvider<ClippingBoundaryType>,
		IDrawingViewOrientationTypeConverterContext,
		IDrawingViewAlignmentTypeConverterContext,
		IValidValuesProvider<DrawingViewAlignmentType>
	{
		/// <summary>
		/// Views being edited, as given to the constructor. The array is never replaced, so views
		/// deleted later stay in it. WalkLiveTargets and RefreshTargetList filter them out.
		/// </summary>
		private readonly IDrawingView[] drawingViews;

		/// <summary>
		/// Localized labels read from the resource table on each access.
		/// </summary>
		public static string FlipSectionString
		{
			get { return Resources.FlipSection; }
		}

		public static string ToggleShowProjectionArrowString
		{
			get { return Resources.ToggleShowProjectionArrow; }
		}

		public static string ToggleShowProjectionLabelString
		{
			get { return Resources.ToggleShowProjectedViewLabel; }
		}

		public static string SingleProjectionArrowString
		{
			get { return Resources.Single; }
		}

		public static string DoubleProjectionArrowString
		{
			get { return Resources.Double; }
		}

		/// <summary>
		/// Returns true only when every view reports IsReorientable; an empty array gives true.
		/// Elements are not checked for null here.
		/// </summary>
		private bool IsReorientable()
		{
			for (int i = 0; i < this.drawingViews.Length; i++)
			{
				if (!drawingViews[i].IsReorientable)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true as soon as one non-null view has at least one cross-section entry; an empty
		/// array gives false.
		/// </summary>
		private bool SomeViewsAreSectioned()
		{
			foreach (var view in this.drawingViews)
			{
				if (view != null && 0 < view.CrossSectionInfoTable.Count)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Must be given at least one view: the ConverterAssociation property used below reads
		/// drawingViews[0].RootPart. Attributes are added to property data through
		/// DynamicPropertyList, and extra properties go into Properties; Sort runs once everything
		/// has been added.
		/// </summary>
		public ExistingDrawingViewPropertiesProxy(IDrawingView[] drawingViews, bool modifiesDocument)
			: base(modifiesDocument)
		{
			this.drawingViews = drawingViews;

			// The orientation mode value is shown as text through the named-view-to-name
			// association built from the first view's root part.
			var complexTypesToStringConverterAttribute = new ComplexTypesToStringConverterAttribute(this.ConverterAssociation);
			DynamicPropertyList.AddPropertyAttribute(OrientationModePropertyData, complexTypesToStringConverterAttribute);

			// Orientation mode can only be edited for exactly one view that can be reoriented. For
			// example, two reorientable views still make it read-only.
			if (!IsReorientable() || drawingViews.Length > 1)
			{
				DynamicPropertyList.AddPropertyAttribute(OrientationModePropertyData, new ReadOnlyAttribute(true));
			}

			// remove cross section properties if necessary
			if (!SomeViewsAreSectioned())
			{
				DynamicPropertyList.AddPropertyAttribute(CrossSectionTypePropertyData, new ReadOnlyAttribute(true));
			}

			// When no orientation type is accepted by every live view, the drop-down would be
			// empty, so the property is locked instead.
			if (DrawingViewOrientationTypeValidValues.Count < 1)
			{
				DynamicPropertyList.AddPropertyAttribute(OrientationTypePropertyData, new ReadOnlyAttribute(true));
			}

			// Each standard property from the base class is routed to the callbacks in this class.
			// A getter is asked for the current shared value, and a setter receives the value the
			// user picked.
			ScaleTypePropertyData.SetterDelegate    = SetScaleTypeDelegate;
			ScaleTypePropertyData.GetterDelegate    = GetScaleTypeDelegate;
			ScaleValuePropertyData.SetterDelegate   = SetScaleValueDelegate;
			ScaleValuePropertyData.GetterDelegate   = GetScaleValueDelegate;
			RenderingModePropertyData.SetterDelegate   = SetRenderingModeDelegate;
			RenderingModePropertyData.GetterDelegate   = GetRenderingModeDelegate;
			OrientationModePropertyData.SetterDelegate   = SetOrientationDelegate;
			OrientationModePropertyData.GetterDelegate   = GetOrientationDelegate;
			OrientationTypePropertyData.SetterDelegate   = SetOrientationTypeDelegate;
			OrientationTypePropertyData.GetterDelegate   = GetOrientationTypeDelegate;
			AlignmentPropertyData.SetterDelegate = SetAlignmentDelegate;
			AlignmentPropertyData.GetterDelegate = GetAlignmentDelegate;
			CrossSectionTypePropertyData.GetterDelegate   = GetCrossSectionTypeDelegate;
			CrossSectionTypePropertyData.SetterDelegate   = SetCrossSectionTypeDelegate;
			ClippingBoundaryPropertyData.GetterDelegate   = GetClippingBoundaryDelegate;
			ClippingBoundaryPropertyData.SetterDelegate   = SetClippingBoundaryDelegate;
			OverrideNameProperty.GetterDelegate = GetStructureTreeOverrideName;
			OverrideNameProperty.SetterDelegate = SetStructureTreeOverrideName;
			NameProperty.GetterDelegate = GetName;
			NameProperty.SetterDelegate = SetName;
			ShowPrefixProperty.GetterDelegate = GetShowPrefix;
			ShowPrefixProperty.SetterDelegate = SetShowPrefix;

			// Both flags begin true and can only be cleared. If any view's naming parameters can't
			// be read, both are cleared and the loop stops. An empty array leaves both true.
			bool allHaveSupportedNaming    = true;
			bool allCanHaveOverrideName = true;
			foreach (IDrawingView view in drawingViews)
			{
				ClippingBoundaryType   boundaryType;
				DrawingViewOrientationType orientationType;
				bool useParentRenderingMode;
				bool showCrossSectionArrow;
				bool showProjectionArrow;
				bool projectionArrowDouble;
				int rootPartDepth;
				string rootPartName;
				string overrideName;
				if (!DrawingViewNameHelper.TryGetDrawingViewNameParameters(
					view,
					out boundaryType,
					out orientationType,
					out useParentRenderingMode,
					out showCrossSectionArrow,
					out showProjectionArrow,
					out projectionArrowDouble,
					out rootPartDepth,
					out rootPartName,
					out overrideName))
				{
					allCanHaveOverrideName = false;
					allHaveSupportedNaming = false;
					break;
				}
				// A view with the projection arrow turned off clears only the naming flag. A view
				// with no override name clears only the override flag.
				if (!showProjectionArrow)
				{
					allHaveSupportedNaming = false;
				}
				if (string.IsNullOrEmpty(overrideName))
				{
					allCanHaveOverrideName = false;
				}
			}
			// If every view passed the naming checks, the Name property is locked. If every view
			// has a non-empty override name, ShowPrefix is locked.
			if (allHaveSupportedNaming)
			{
				DynamicPropertyList.AddPropertyAttribute(NameProperty, new ReadOnlyAttribute(true));
			}
			if (allCanHaveOverrideName)
			{
				DynamicPropertyList.AddPropertyAttribute(ShowPrefixProperty, new ReadOnlyAttribute(true));
			}


			// The orientation editor's icon list comes from the first view's root part, and is
			// assigned on a static member of OrientationUIEditor.
			OrientationUIEditor.ItemDictionary = Mapping;

			// Root part name is display-only. It is built here but added to Properties near the
			// end, after the optional properties.
			PropertyData rootPartPropertyData = new PropertyData("Root Part Name", Resources.RootPartName, typeof(string), Resources.NameProperty, Resources.EmptyHelp, GetRootPartName(), null, GetRootPartName);
			DynamicPropertyList.AddPropertyAttribute(rootPartPropertyData, new ReadOnlyAttribute(true));

			// The modular grid properties appear only for the engineer licence. The description
			// toggle also needs arrows from the selection, with at least one arrow already
			// referencing a grid description or suitable for one.
			if (License.Instance.IsEngineer)
			{
				ICollection<ICrossSectionArrow> arrows;
				if (CarGridHelper.TryGetCrossSectionArrowsFromSelection(new Converter<IEvaluation, ICollection<ICrossSectionArrow>>(CarGridHelper.ExtractArrowsFromDrawingView), drawingViews, out arrows))
				{
					if (CarGridHelper.HasAtLeastOneArrowWithCarGridDescriptionReference(arrows) || CarGridHelper.IsAtLeastOneArrowSuitableForCarGridDescription(arrows))
					{
						Properties.Add(new PropertyData(
								"Show Modular Grid Description",
								CarGridPropertiesProxy.ShowCarGridDescriptionString,
								typeof(bool),
								Resources.CarGridParams,
								Resources.EmptyHelp,
								null,
								typeof(BooleanConverter),
								this.GetShowCarGridDescription(),
								SetShowCarGridDescription,
								GetShowCarGridDescription,
								null,
								false,
								CarGridContainerTextReference.ShowCarGridDescriptionLabel));
					}
				}

				Properties.Add(new PropertyData(
						"Modular Grid Display",
						CarGridPropertiesProxy.CarGridDisplayString,
						typeof(CarGridAutoCreateMode),
						Resources.CarGridParams,
						Resources.EmptyHelp,
						null,
						typeof(CarGridAutoCreateModeConverter),
						this.GetModularGridDisplay(),
						SetModularGridDisplay,
						GetModularGridDisplay,
						null,
						false,
						Resources.CarGridChangedGridDisplay));
			}

			PropertyData showViewSpaceAnnotationsPropertyData = new PropertyData(
				"Show ViewSpace Annotations",
				Resources.ShowViewSpaceAnnotations,
				typeof(bool),
				Resources.RenderSettingsGroup,
				Resources.EmptyHelp,
				null,
				typeof(BooleanConverter),
				this.GetShowViewSpaceAnnotations(),
				SetShowViewSpaceAnnotations,
				GetShowViewSpaceAnnotations,
				null,
				false,
				Resources.ToggleShowViewSpaceAnnotations);

			Properties.Add(showViewSpaceAnnotationsPropertyData);

			// TestAll returns a nullable bool. Both null and true add the property, so it is left
			// out only when the helper reports false.
			var allHaveSopportedArrow = CollectionHelper.TestAll(
				WalkLiveTargets(),
				delegate(IDrawingView view)
					{
						return view.CanHaveProjectionArrow;
					});

			if (allHaveSopportedArrow == null || allHaveSopportedArrow.Value)
			{
				PropertyData showProjectionArrowPropertyData = new PropertyData(
					"Show Projection Arrow",
					Resources.ShowProjectionArrow,
					typeof(bool),
					Resources.ProjectedViewParametersGroup,
					Resources.EmptyHelp,
					null,
					typeof(BooleanConverter),
					this.GetShowProjectionArrow(),
					SetShowProjectionArrow,
					GetShowProjectionArrow,
					null,
					false,
					ToggleShowProjectionArrowString);

				Properties.Add(showProjectionArrowPropertyData);
			}

			// The label property is left out only when the helper reports false for views whose
			// label type is NotSupport.
			var allHaveSupportedViewLabelTypes = CollectionHelper.TestAll(
				WalkLiveTargets(),
				delegate(IDrawingView view)
					{
						return view.ValidProjectionViewLabelType != ProjectionViewLabelType.NotSupport;
					});

			if (allHaveSupportedViewLabelTypes == null || allHaveSupportedViewLabelTypes.Value)
			{
				PropertyData showProjectionLabelPropertyData = new PropertyData(
					"Show Projected View Label",
					Resources.ShowProjectedViewLabel,
					typeof(bool),
					Resources.ProjectedViewParametersGroup,
					Resources.EmptyHelp,
					null,
					typeof(BooleanConverter),
					this.GetShowProjectedViewLabel(),
					SetShowProjectedViewLabel,
					GetShowProjectedViewLabel,
					null,
					false,
					ToggleShowProjectionLabelString);

				Properties.Add(showProjectionLabelPropertyData);
			}

			Properties.Add(rootPartPropertyData);

			// Orders the full property list after all conditional additions are made.
			Sort();
		}

		/// <summary>
		/// Maps each view's grid state to one mode. No grid presentation, or a hidden grid, gives
		/// Disabled. A visible grid without linear grids gives OnlyCircularAutomatic, otherwise
		/// BothAutomatic. The per-view results are then combined by GetCommonValue.
		/// </summary>
		private object GetModularGridDisplay()
		{
			return PropertiesHelper.GetCommonValue(WalkLiveTargets(), view =>
			{
				ICarGridPresentation carGrid;
				if (!CarGridHelper.TryGetCarGridPresentation(view, out carGrid))
				{
					return CarGridAutoCreateMode.Disabled;
				}

				if (!CarGridHelper.IsCarGridVisible(carGrid))
				{
					return CarGridAutoCreateMode.Disabled;
				}
				else
				{
					if (!carGrid.AllowLinearGrid)
					{
						return CarGridAutoCreateMode.OnlyCircularAutomatic;
					}
					else
					{
						return CarGridAutoCreateMode.BothAutomatic;
					}
				}
			});
		}

		/// <summary>
		/// Reverses the mapping in GetModularGridDisplay. Disabled hides the grid.
		/// OnlyCircularAutomatic shows it with the second flag false, and BothAutomatic shows it
		/// with the flag true.
		/// </summary>
		private void SetModularGridDisplay(object value)
		{
			var type = (CarGridAutoCreateMode)value;
			foreach (IDrawingView drawingView in WalkLiveTargets())
			{
				if (type == CarGridAutoCreateMode.Disabled)
				{
					CarGridHelper.SetCarGridVisibility(drawingView, false, false);										
				}
				else
				{
					CarGridHelper.SetCarGridVisibility(drawingView, true, type == CarGridAutoCreateMode.BothAutomatic);
				}
			}
		}

		/// <summary>
		/// Uses a common value at two levels. Per view it combines every arrow's
		/// ShowCarGridDescription, then it combines those per-view results across the live views.
		/// </summary>
		private object GetShowCarGridDescription()
		{
			return PropertiesHelper.GetCommonValue(WalkLiveTargets(), view =>
			{
				List<ICrossSectionArrow> arrows = new List<ICrossSectionArrow>();
				foreach (ICrossSectionArrow arrowToFlip in DrawingViewHelper.GetAllArrowsOnView(view))
				{
					arrows.Add(arrowToFlip);
				}
				return PropertiesHelper.GetCommonValue(arrows, arr => arr.ShowCarGridDescription);
			});
		}

		/// <summary>
		/// Applies show or hide to every arrow on every live view through the Try helpers. Their
		/// result is not checked, so an arrow that refuses is skipped without notice.
		/// </summary>
		private void SetShowCarGridDescription(object value)
		{
			var show = (bool) value;
			foreach (IDrawingView drawingView in WalkLiveTargets())
			{
				foreach (ICrossSectionArrow arrowToFlip in DrawingViewHelper.GetAllArrowsOnView(drawingView))
				{
					if (show)
					{
						CarGridHelper.TryShowBansenDescription(arrowToFlip);
					}
					else
					{
						CarGridHelper.TryHideBansenDescription(arrowToFlip);
					}
				}
			}
		}

		private object GetStructureTreeOverrideName()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.StructureTreeNameOverride;
				});
		}

		private void SetStructureTreeOverrideName(object value)
		{
			var newName = (string)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				view.StructureTreeNameOverride = newName;
			}
		}

		/// <summary>
		/// A view whose name can't be read contributes null to the common value.
		/// </summary>
		private object GetName()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					string name;
					if (DrawingViewNameHelper.TryGetDrawingViewName(drawingView, out name))
					{
						return name;
					}
					else
					{
						return null;
					}
				});
		}

		/// <summary>
		/// The Try result is ignored, so views that reject the name keep their old one.
		/// </summary>
		private void SetName(object value)
		{
			var newName = (string)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				DrawingViewNameHelper.TrySetDrawingViewName(view, newName);
			}
		}

		private object GetShowProjectedViewLabel()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.ShowProjectedViewLabel;
				});
		}

		private void SetShowProjectedViewLabel(object value)
		{
			var enableProjectedViewLabel = (bool)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				view.ShowProjectedViewLabel = enableProjectedViewLabel;
			}
		}


		private object GetShowProjectionArrow()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.ShowProjectionArrow;
				});
		}

		private void SetShowProjectionArrow(object value)
		{
			var enableProjectedViewArrow = (bool)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				view.ShowProjectionArrow = enableProjectedViewArrow;
			}
		}

		private object GetShowViewSpaceAnnotations()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.ShowViewSpaceAnnotations;
				});
		}

		private void SetShowViewSpaceAnnotations(object value)
		{
			var showViewSpaceAnnotations = (bool)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				view.ShowViewSpaceAnnotations = showViewSpaceAnnotations;
			}
		}

		private object GetShowPrefix()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.StructureTreeShowPrefix;
				});
		}

		private void SetShowPrefix(object value)
		{
			var newValue = (bool)value;
			foreach (IDrawingView view in this.WalkLiveTargets())
			{
				view.StructureTreeShowPrefix = newValue;
			}
		}


		/// <summary>
		/// Name of each view's root part master, combined into one common value; the second
		/// argument passed to GetPartName is true.
		/// </summary>
		private object GetRootPartName()
		{
			return PropertiesHelper.GetCommonValue(
				WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return Part.GetPartName(drawingView.RootPartMaster, true);
				});
		}

		/// <summary>
		/// Builds a new array of the stored views that are not deleted, keeping their order. Unlike
		/// WalkLiveTargets, it does not check elements for null.
		/// </summary>
		private IDrawingView[] RefreshTargetList()
		{
			List<IDrawingView> list = new List<IDrawingView>();
			for (int i = 0; i < drawingViews.Length; i++)
			{
				if (!drawingViews[i].IsDeleted)
				{
					list.Add(drawingViews[i]);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Returns null when every view is deleted. It returns a new proxy when some were deleted,
		/// and returns this same instance when none were. For example, 3 stored views with 1
		/// deleted gives a new proxy over the other 2, with the same ModifiesDocument setting.
		/// </summary>
		public IMultiPropertyProxy CreateRefreshedCopy()
		{
			int oldCount = drawingViews.Length;
			IDrawingView[] newTargetList = RefreshTargetList();
			if (newTargetList.Length == 0)
				return null;
			else if (oldCount != newTargetList.Length)
				return new ExistingDrawingViewPropertiesProxy(newTargetList, ModifiesDocument);
			else
				return this;
		}

		/// <summary>
		/// Icon mapping for the orientation editor, built from the first view's root part. The
		/// null-conditional operator passes null on when that element is null.
		/// </summary>
		private Dictionary<object, IconItem> Mapping
		{
			get { return CreateNamedViewToIconItemMapping(drawingViews[0]?.RootPart); }
		}

		/// <summary>
		/// Builds a fresh association on each access from the named views of the first view's root
		/// part. Named views that the comparer treats as equivalent are matched as one key, and
		/// each maps to its JournalledName.
		/// </summary>
		private Association<object, string> ConverterAssociation
		{
			get
			{
				IEvalContext rootContext;
				IDictionary<IRepresentParts, NamedProjectionView> currentNamedViews = WindowViewHelper.GetNamedViews(drawingViews[0].RootPart, out rootContext);
				Association<object, string> namedViewToStringMapping = new Association<object, string>(NamedProjectionView.EquivalentNamedProjectionViewComparer.Instance, null);
				foreach (NamedProjectionView namedView in currentNamedViews.Values)
				{
					namedViewToStringMapping.Add(namedView, namedView.JournalledName);
				}
				return namedViewToStringMapping;
			}
		}

		#region Callbacks

		/// <summary>
		/// Returns the common alignment type across live views.
		/// </summary>
		private object GetAlignmentDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				view => view.AlignmentType);
		}

		/// <summary>
		/// A null value changes nothing. Otherwise each view's alignment is set inside a
		/// SetPropertyCommand, with DrawingViewHelper.ChangeViewAlignment passed as its last
		/// argument.
		/// </summary>
		private void SetAlignmentDelegate(object value)
		{
			if (value == null)
			{
				return;
			}

			foreach (IDrawingView theView in this.drawingViews)
			{
				SetPropertyCommand<IDrawingView>.Execute(
					theView,
					theView2 => theView2.AlignmentType = (DrawingViewAlignmentType)value,
					DrawingViewHelper.ChangeViewAlignment);
			}
		}

		private object GetOrientationTypeDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				view => view.OrientationType);
		}

		/// <summary>
		/// Same pattern as alignment: null is ignored, and each view is changed through
		/// SetPropertyCommand with the ChangeViewOrientationType resource as its last argument.
		/// </summary>
		private void SetOrientationTypeDelegate(object value)
		{
			if (value == null)
			{
				return;
			}
			
			foreach (IDrawingView theView in this.drawingViews)
			{
				SetPropertyCommand<IDrawingView>.Execute(
					theView,
					theView2 => theView2.OrientationType = (DrawingViewOrientationType)value,
					Resources.ChangeViewOrientationType);
			}
		}

		/// <summary>
		/// The value must be a NamedProjectionView, and the same one is applied to every stored
		/// view.
		/// </summary>
		private void SetOrientationDelegate(object value)
		{
			for (int i = 0; i < drawingViews.Length; i++)
			{
				NamedProjectionView namedView = (NamedProjectionView) value;
				DrawingViewHelper.SetDrawingViewOrientationMode(drawingViews[i], namedView);
			}
		}

		/// <summary>
		/// A view with no link to a named view reports NonStandardProjectionView, so a mix of
		/// linked and unlinked views gives no common value.
		/// </summary>
		private object GetOrientationDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					NamedProjectionView namedView;
					IEvalContext parentContext;
					bool hasLink = DrawingViewNameHelper.TryGetNamedProjectionView(drawingView, out parentContext, out namedView);
					return hasLink
						? namedView
						: NamedProjectionView.NonStandardProjectionView;
				});
		}

		/// <summary>
		/// Views that already have the requested mode are skipped, so only views that differ are
		/// sent to SetDrawingViewRenderingMode.
		/// </summary>
		private void SetRenderingModeDelegate(object value)
		{
			for (int i = 0; i < drawingViews.Length; i++)
			{
				DrawingViewRenderingModes renderingMode = (DrawingViewRenderingModes)value;
				if (renderingMode == GetRenderingMode(drawingViews[i]))
				{
					continue;
				}
				DrawingViewHelper.SetDrawingViewRenderingMode(drawingViews[i], renderingMode);
			}
		}

		/// <summary>
		/// UseParentRenderingMode takes precedence and reports LinkedToParent. Otherwise the view's
		/// own RenderingMode is cast to the combined enum.
		/// </summary>
		private static DrawingViewRenderingModes GetRenderingMode(IDrawingView drawingView)
		{
			if (drawingView.UseParentRenderingMode)
			{
				return DrawingViewRenderingModes.LinkedToParent;
			}
			return (DrawingViewRenderingModes) drawingView.RenderingMode;
		}

		private object GetRenderingModeDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return GetRenderingMode(drawingView);
				});
		}

		/// <summary>
		/// Returns early when the common scale option across all live views already equals the
		/// requested one, and also for LinkedToPart. The check covers all views, not just
		/// drawingView, so once every view shares the option, later calls return at once. The
		/// change is made on the determinant view found on the same sheet. Independent keeps that
		/// view's current scale as its fixed value.
		/// </summary>
		private void SetScaleType(IDrawingView drawingView, ViewScaleOptions options)
		{
			object group = GetScaleTypeDelegate();
			if (group != null && options == (ViewScaleOptions) group)
			{
				return;
			}
			if (options == ViewScaleOptions.LinkedToPart)
			{
				return;
			}

			IDrawingView determinant = DrawingViewHelper.FindDeterminantViewOnSameSheet(drawingView);
			if (determinant == null)
			{
				return;
			}
			if (options == ViewScaleOptions.Independent)
			{
				DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinant, new ScaleValuePair(determinant));
			}
			if (options == ViewScaleOptions.LinkedToSheet)
			{
				DrawingViewHelper.SetDrawingViewScaleLinkedToSheet(determinant);
			}
		}

		/// <summary>
		/// An invalid scale pair is ignored. A valid one is written to the determinant view on the
		/// same sheet as an independent scale; if there is no such view, nothing changes.
		/// </summary>
		private static void SetScaleValue(IDrawingView drawingView, ScaleValuePair scale)
		{
			if (!scale.IsValid)
			{
				return;
			}
			var determinant = DrawingViewHelper.FindDeterminantViewOnSameSheet(drawingView);
			if (determinant != null)
			{
				DrawingViewHelper.SetDrawingViewScaleIndependentCommand(determinant, scale);
			}
		}

		private void SetScaleTypeDelegate(object value)
		{
			var option = (ViewScaleOptions)value;
			for (int i = 0; i < drawingViews.Length; i++)
			{
				SetScaleType(drawingViews[i], option);
			}
		}

		/// <summary>
		/// Reads the scale option from each view's determinant view, found through
		/// FindDeterminantView, and combines the results.
		/// </summary>
		private object GetScaleTypeDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return DrawingViewHelper.FindDeterminantView(drawingView).Scaling.ScaleOption;
				});
		}

		private void SetScaleValueDelegate(object value)
		{
			var scale = (ScaleValuePair)value;
			for (int i = 0; i < drawingViews.Length; i++)
			{
				SetScaleValue(drawingViews[i], scale);
			}
		}

		/// <summary>
		/// Builds a scale pair for each live view and combines them, so views showing different
		/// scales give no common value.
		/// </summary>
		private object GetScaleValueDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return new ScaleValuePair(drawingView);
				});
		}

		/// <summary>
		/// Writes the boundary type straight onto each stored view, with no validity check here;
		/// the allowed choices come from ClippingBoundaryTypeValidValues.
		/// </summary>
		private void SetClippingBoundaryDelegate(object value)
		{
			var boundaryType = (ClippingBoundaryType)value;
			for (int i = 0; i < drawingViews.Length; i++)
			{
				drawingViews[i].BoundaryType = boundaryType;
			}
		}

		private object GetClippingBoundaryDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					return drawingView.BoundaryType;
				});
		}

		/// <summary>
		/// Each view gets the chosen section type through SetDrawingViewSectionTypeCommand.
		/// </summary>
		private void SetCrossSectionTypeDelegate(object value)
		{
			var choice = (DrawingViewCrossSectionChoice)value;
			for (int i = 0; i < drawingViews.Length; i++)
			{
				DrawingViewHelper.SetDrawingViewSectionTypeCommand(drawingViews[i], choice);
			}
		}

		/// <summary>
		/// Total sections win over area sections. A view with neither reports Optimal.
		/// </summary>
		private object GetCrossSectionTypeDelegate()
		{
			return PropertiesHelper.GetCommonValue(this.WalkLiveTargets(),
				delegate(IDrawingView drawingView)
				{
					if (drawingView.HasTotalSections)
					{
						return DrawingViewCrossSectionChoice.Total;
					}
					else if (drawingView.HasAreaSections)
					{
						return DrawingViewCrossSectionChoice.Area;
					}
					else
					{
						return DrawingViewCrossSectionChoice.Optimal;
					}
				});
		}
		#endregion

		#region ExpressionProxy implementation

		/// <summary>
		/// Returns the stored array itself, deleted views included; LiveTargets is the filtered
		/// view of it.
		/// </summary>
		public System.Collections.Generic.ICollection<IEvaluation> Targets { get { return this.drawingViews; } }

		public IEnumerable<IEvaluation> LiveTargets { get { return WalkLiveTargets(); } }

		/// <summary>
		/// Lazily yields the targets that are drawing views, are not null and are not deleted.
		/// Every call walks the list again, so a view deleted between calls drops out.
		/// </summary>
		protected IEnumerable<IDrawingView> WalkLiveTargets()
		{
			foreach (IDrawingView view in Walk.Filter<IDrawingView>(this.Targets))
			{
				if (view != null && !view.IsDeleted)
				{
					yield return view;
				}
			}
		}

		/// <summary>
		/// Keeps each enum value that every live view accepts as a new orientation type, stopping
		/// at the first view that rejects it. With no live views, every enum value is kept. The
		/// list is rebuilt on each access.
		/// </summary>
		private ICollection<DrawingViewOrientationType> DrawingViewOrientationTypeValidValues
		{
			get
			{
				LazyList<DrawingViewOrientationType> result = new LazyList<DrawingViewOrientationType>();
				foreach (DrawingViewOrientationType type in Enum.GetValues(typeof(DrawingViewOrientationType)))
				{
					bool allViewsAreValid = true;
					foreach (IDrawingView view in this.WalkLiveTargets())
					{
						if (view.ValidNewOrientationType(type))
						{
							continue;
						}

						allViewsAreValid = false;
						break;
					}

					if (allViewsAreValid)
					{
						result.Add(type);
					}
				}
				return result.List;
			}
		}

		ICollection<DrawingViewOrientationType> IValidValuesProvider<DrawingViewOrientationType>.ValidValues
		{
			get { return DrawingViewOrientationTypeValidValues; }
		}

		/// <summary>
		/// Same rule as the orientation list, using ValidNewBoundaryType for each clipping boundary
		/// value.
		/// </summary>
		private ICollection<ClippingBoundaryType> ClippingBoundaryTypeValidValues
		{
			get
			{
				LazyList<ClippingBoundaryType> result = new LazyList<ClippingBoundaryType>();
				foreach (ClippingBoundaryType type in Enum.GetValues(typeof(ClippingBoundaryType)))
				{
					bool allViewsAreValid = true;
					foreach (IDrawingView view in this.WalkLiveTargets())
					{
						if (view.ValidNewBoundaryType(type))
						{
							continue;
						}

						allViewsAreValid = false;
						break;
					}

					if (allViewsAreValid)
					{
						result.Add(type);
					}
				}
				return result.List;
			}
		}

		ICollection<ClippingBoundaryType> IValidValuesProvider<ClippingBoundaryType>.ValidValues
		{
			get { return ClippingBoundaryTypeValidValues; }
		}

		/// <summary>
		/// Returns the single determinant view shared by all live views, or null when they differ.
		/// A null candidate only resets the search when it comes first. For example, candidates
		/// null then X give X, but X then null give null.
		/// </summary>
		public IDrawingView OrientationSingleDeterminantView
		{
			get
			{
				IDrawingView result = null;
				foreach (IDrawingView drawingView in this.WalkLiveTargets())
				{
					IDrawingView candidate = drawingView.Orientation.SingleDeterminantView;
					if (result == null)
					{
						result = candidate;
						continue;
					}
					if (result != candidate)
					{
						return null;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the sheet shared by all live views, or null when views sit on different sheets
		/// or none are live.
		/// </summary>
		public IDrawingSheet CurrentSheet
		{
			get
			{
				IDrawingSheet result = null;
				foreach (IDrawingView drawingView in this.WalkLiveTargets())
				{
					IDrawingSheet candidate = drawingView.Parent;
					if (result == null)
					{
						result = candidate;
						continue;
					}
					if (result != candidate)
					{
						return null;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// First looks for one placement determinant shared by all live views. When that gives
		/// null, it looks across all valid alignment views of all live views. It returns one only
		/// if every candidate is that same view, and null as soon as two differ.
		/// </summary>
		public IDrawingView AlignmentSingleDeterminantView
		{
			get
			{
				IDrawingView result = null;
				foreach (IDrawingView drawingView in this.WalkLiveTargets())
				{
					IDrawingView candidate = drawingView.Placement.SingleDeterminantView;
					if (result == null)
					{
						result = candidate;
						continue;
					}
					if (result != candidate)
					{
						return null;
					}
				}
				if (result != null)
				{
					return result;
				}
				foreach (IDrawingView drawingView in this.WalkLiveTargets())
				{
					foreach (IDrawingView candidate in drawingView.ValidNewAlignmentViews)
					{
						if (result == null)
						{
							result = candidate;
							continue;
						}
						if (result != candidate)
						{
							return null;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Keeps each alignment type that every live view accepts, in enum order; with no live
		/// views, every value is kept.
		/// </summary>
		ICollection<DrawingViewAlignmentType> IValidValuesProvider<DrawingViewAlignmentType>.ValidValues
		{
			get
			{
				LazyList<DrawingViewAlignmentType> result = new LazyList<DrawingViewAlignmentType>();
				foreach (DrawingViewAlignmentType type in Enum.GetValues(typeof(DrawingViewAlignmentType)))
				{
					bool allViewsAreValid = true;
					foreach (IDrawingView view in this.WalkLiveTargets())
					{
						if (view.ValidNewAlignmentType(type))
						{
							continue;
						}

						allViewsAreValid = false;
						break;
					}

					if (allViewsAreValid)
					{
						result.Add(type);
					}
				}
				return result.List;
			}
		}

		#endregion
	}
}
