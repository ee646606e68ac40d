/*
 * Builds the pattern-layout rows of a property grid for a selection of patterns and turns edits in
 * those rows into document commands. The constructor finds the one kind that every selected
 * pattern shares (fill, linear or circular) and adds that kind's rows to the parent proxy's list.
 * Each row pairs a getter, which reads one common value across the live targets, with a setter
 * that parses the typed text and runs one command per target. Linear and circular setters rebuild
 * the whole generator with one field changed, fill setters pass a single value to a fill command,
 * and the radius setter sends a change in radius. Rows are chosen from the values at construction
 * time, so CreateRefreshedCopy builds a new proxy to show a different set of rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.AnsysNominal;
using OblaLio.Properties;
using OblaLio.Commands;

namespace OblaLio
{
	public sealed partial class PatternSubProxy<TParentEvaluation> : MultiObjectProxy<TParentEvaluation> where TParentEvaluation : class, IPatternBase
	{
		/// <summary>
		/// Proxy that owns the property list. Properties returns its list, and refreshed copies
		/// receive the same parent.
		/// </summary>
		private readonly MultiObjectProxy<TParentEvaluation> parentProxy;
		private readonly IDictionary<IPatternBase, PatternGenerator2D> patternGeneratorCache = new Dictionary<IPatternBase, PatternGenerator2D>();

		/// <summary>
		/// Rows are picked once, here, from the targets' current values. Because IsPattern returns
		/// true for an empty collection and the fill check runs first, empty input takes the fill
		/// branch.
		/// </summary>
		public PatternSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<TParentEvaluation> patterns, bool modifiesDocument)
			: base(patterns, modifiesDocument, true, true)
		{
			// Must be set before the first Properties access below, because the Properties getter
			// reads this field.
			this.parentProxy = parentProxy;

			if (IsFillPattern(patterns))
			{
				// put up the fill type before spacing so that the spacing edit can be left out
				// when the type is skewed
				this.Properties.Add(new PropertyData("FillPatternType", Resources.FillType, typeof(FillPatternType),
					Resources.PatternLayoutGroup, Resources.EmptyHelp, (Type)null, typeof(FillPatternTypeTypeConverter),
					this.GetFillType(), SetFillType, GetFillType, null, false, Resources.ChangePatternFillType));

				// If any target is skewed, both spacing rows are left out. If the targets are
				// mixed and their common type is not Skewed, the offset rows below are also left
				// out, so only the type and margin rows appear.
				if (!HasAnySkewedFillPattern())
				{
					#region Unskewed Fill Pattern
					this.Properties.Add(new PropertyData("XSpacing", Resources.XSpacing, typeof(string),
					  Resources.PatternLayoutGroup, Resources.EmptyHelp, GetFillXSpacing(), SetFillXSpacing, GetFillXSpacing, null,
					  Resources.ChangePatternSpacing));
					this.Properties.Add(new PropertyData("YSpacing", Resources.YSpacing, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, GetFillYSpacing(), SetFillYSpacing, GetFillYSpacing, null,
						Resources.ChangePatternSpacing));
					#endregion
				}

				// The null check guards the cast against a null common value before the Skewed
				// comparison.
				object fillType = this.GetFillType();
				if (fillType != null && ((FillPatternType)fillType) == FillPatternType.Skewed)
				{
					#region Skewed Fill Pattern
					this.Properties.Add(new PropertyData("RowXOffset", Resources.RowXOffset, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, this.GetFillRowXOffset(), SetFillRowXOffset, GetFillRowXOffset,
						null, Resources.ChangePatternOffset));
					this.Properties.Add(new PropertyData("RowYOffset", Resources.RowYOffset, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, this.GetFillRowYOffset(), SetFillRowYOffset, GetFillRowYOffset,
						null, Resources.ChangePatternOffset));

					this.Properties.Add(new PropertyData("ColumnXOffset", Resources.ColumnXOffset, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, this.GetFillColumnXOffset(), SetFillColumnXOffset,
						GetFillColumnXOffset, null, Resources.ChangePatternOffset));
					this.Properties.Add(new PropertyData("ColumnYOffset", Resources.ColumnYOffset, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, this.GetFillColumnYOffset(), SetFillColumnYOffset,
						GetFillColumnYOffset, null, Resources.ChangePatternOffset));
					#endregion
				}

				this.Properties.Add(new PropertyData("Margin", Resources.Margin, typeof(string),
					Resources.PatternLayoutGroup, Resources.EmptyHelp, GetMargin(), SetMargin, GetMargin, null,
					Resources.ChangePatternMargin));
			}
			else if (IsLinearPattern(patterns))
			{
				this.Properties.Add(new PropertyData("XSpacing", Resources.XSpacing, typeof(string),
				  Resources.PatternLayoutGroup, Resources.EmptyHelp, GetLinearXSpacing(), SetLinearXSpacing, GetLinearXSpacing, null,
				  Resources.ChangePatternSpacing));
				this.Properties.Add(new PropertyData("XCount", Resources.Count, typeof(string),
				  Resources.PatternLayoutGroup, Resources.EmptyHelp, GetLinearCountX(), SetLinearCountX, GetLinearCountX, null,
				  Resources.ChangePatternCount));
				// The `as int?` cast yields null for anything that is not a boxed int, and null >
				// 1 is false. A common CountY of 3 adds the Y rows; a value of 1 or a null result
				// hides them.
				if (GetLinearCountY() as int? > 1)
				{
					this.Properties.Add(new PropertyData("YSpacing", Resources.YSpacing, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, GetLinearYSpacing(), SetLinearYSpacing, GetLinearYSpacing, null,
						Resources.ChangePatternSpacing));
					this.Properties.Add(new PropertyData("YCount", Resources.Count, typeof(string),
					  Resources.PatternLayoutGroup, Resources.EmptyHelp, GetLinearCountY(), SetLinearCountY, GetLinearCountY, null,
					  Resources.ChangePatternCount));
				}
			}
			else if (IsCircularPattern(patterns))
			{
				this.Properties.Add(new PropertyData("StepAngle", Resources.Angle, typeof(string),
					Resources.PatternLayoutGroup, Resources.EmptyHelp, GetCircularStepAngle(), SetCircularStepAngle, GetCircularStepAngle, null,
					Resources.ChangePatternSpacing));
				this.Properties.Add(new PropertyData("CircularCount", Resources.Count, typeof(string),
					Resources.PatternLayoutGroup, Resources.EmptyHelp, GetCircularCount(), SetCircularCount, GetCircularCount, null,
					Resources.ChangePatternCount));
				this.Properties.Add(new PropertyData("Radius", Resources.Radius, typeof(string),
					Resources.PatternLayoutGroup, Resources.EmptyHelp, GetCircularRadius(), SetCircularRadius, GetCircularRadius, null,
					Resources.ChangePatternSpacing));
				// Same rule as the linear Y rows: the linear spacing and count rows appear only
				// when every target shares a LinearCount above 1.
				if (GetCircularLinearCount() as int? > 1)
				{
					this.Properties.Add(new PropertyData("StepLinearSpacing", Resources.XSpacing, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, GetCircularStepLinearSpacing(), SetCircularStepLinearSpacing, GetCircularStepLinearSpacing, null,
						Resources.ChangePatternSpacing));
					this.Properties.Add(new PropertyData("LinearCount", Resources.Count, typeof(string),
						Resources.PatternLayoutGroup, Resources.EmptyHelp, GetCircularLinearCount(), SetCircularLinearCount, GetCircularLinearCount, null,
						Resources.ChangePatternCount));
				}
			}

			Sort();
		}

		/// <summary>
		/// Typed lookups through GetPatternGenerator&lt;T&gt;. IsPattern treats a null result as
		/// "not this kind".
		/// </summary>
		private LinearPatternGenerator GetLinearPatternGenerator(IPatternBase patternBase)
		{
			return GetPatternGenerator<LinearPatternGenerator>(patternBase);
		}

		private CircularPatternGenerator GetCircularPatternGenerator(IPatternBase patternBase)
		{
			return GetPatternGenerator<CircularPatternGenerator>(patternBase);
		}

		private FillPatternGenerator GetFillPatternGenerator(IPatternBase patternBase)
		{
			return GetPatternGenerator<FillPatternGenerator>(patternBase);
		}

		/// <summary>
		/// Returns the parent's list instead of a list of its own. Every Properties.Add in the
		/// constructor therefore writes into the parent proxy's rows.
		/// </summary>
		public override IList<PropertyData> Properties
		{
			get
			{
				return this.parentProxy.Properties;
			}
		}

		#region protected override void AddDebugProperties()
		protected override void AddDebugProperties()
		{
			// Intentionally left empty.
		}
		#endregion

		/// <summary>
		/// Returns null when no live targets remain. Otherwise the new proxy's constructor adds its
		/// rows to the same parent list again.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<TParentEvaluation> patterns = this.GetLiveTargets();
			if (patterns.Count == 0)
				return null;
			return new PatternSubProxy<TParentEvaluation>(this.parentProxy, patterns, this.ModifiesDocument);
		}

		#region Pattern Management
		private bool IsLinearPattern(ICollection<TParentEvaluation> patterns)
		{
			return IsPattern<LinearPatternGenerator>(patterns);
		}

		private bool IsCircularPattern(ICollection<TParentEvaluation> patterns)
		{
			return IsPattern<CircularPatternGenerator>(patterns);
		}

		private bool IsFillPattern(ICollection<TParentEvaluation> patterns)
		{
			return IsPattern<FillPatternGenerator>(patterns);
		}

		/// <summary>
		/// Returns false at the first pattern without a generator of type T, and true only when
		/// every pattern has one. Two linear patterns and one circular pattern make this false for
		/// both the linear and the circular checks.
		/// </summary>
		private bool IsPattern<T>(ICollection<TParentEvaluation> patterns) where T : PatternGenerator2D
		{
			foreach (var pattern in patterns)
			{
				if (GetPatternGenerator<T>(pattern) == null)
					return false;
			}
			return true;
		}
		#endregion

		#region Property Accessors
		#region Fill Pattern
		/// <summary>
		/// Getters read through GetCommonValueInLiveTargets, while setters loop over Targets.
		/// </summary>
		private object GetFillType()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern) { return GetFillPatternGenerator(pattern).FillType; });
		}

		/// <summary>
		/// Slots after the master occurrence, as the setters in this file fill them: type, X
		/// spacing, Y spacing, row X offset, row Y offset, column X offset, column Y offset,
		/// margin. Each setter passes its own value and null in the other slots.
		/// </summary>
		private void SetFillType(object value)
		{
			FillPatternType type = (FillPatternType)value;
			if (type == FillPatternType.Skewed)
			{
				// this pattern types can't be created
				return;
			}
			// One command runs per target, each acting on the target's master occurrence.
			foreach (var target in Targets)
			{
				Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
					Occurrence.GetMaster(target), type, null, null, null, null, null, null, null));
			}
		}
		#endregion
		#region Linear Pattern
		/// <summary>
		/// Shows only the length of StepX, formatted in the proxy's Units. The direction stays
		/// hidden and is kept by the setter.
		/// </summary>
		private object GetLinearXSpacing()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetLinearPatternGenerator(pattern).StepX.Magnitude, Units, false);
			});
		}

		private void SetLinearXSpacing(object value)
		{
			SetLinearXOrYSpacing(value, true);
		}

		private object GetLinearCountX()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				// Tries PatternBaseHelper first and falls back to the proxy's own lookup when the
				// helper returns null.
				LinearPatternGenerator gen = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(pattern);
				if (gen == null)
					gen = GetLinearPatternGenerator(pattern);
				return gen.CountX;
			});
		}

		private void SetLinearCountX(object value)
		{
			SetLinearCountXOrY(value, true);
		}

		private object GetLinearCountY()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				LinearPatternGenerator gen = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(pattern);
				if (gen == null)
					gen = GetLinearPatternGenerator(pattern);
				return gen.CountY;
			});
		}

		private void SetLinearCountY(object value)
		{
			SetLinearCountXOrY(value, false);
		}

		/// <summary>
		/// Shared by both count rows. It rebuilds the generator with the chosen count replaced and
		/// both steps and the other count kept. Entering "4" on the X row of a 3 by 2 pattern
		/// yields 4 by 2.
		/// </summary>
		private void SetLinearCountXOrY(object value, bool isX)
		{
			int number;
			// Text that is not an integer, such as "abc", and values below 1, such as "0" or "-2",
			// are ignored without any message.
			if (int.TryParse((string)value, out number) && number >= 1)
			{
				foreach (var target in Targets)
				{
					// Uses the same two-step lookup as the count getters, so any target those
					// getters can read also gets a command here.
					LinearPatternGenerator generator = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(target);
					if (generator == null)
					{
						generator = GetLinearPatternGenerator(target);
					}
					if (generator != null)
					{
						var newGen = isX ?
							new LinearPatternGenerator(generator.StepX, number, generator.StepY, generator.CountY, null) :
							new LinearPatternGenerator(generator.StepX, generator.CountX, generator.StepY, number, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}

		private object GetLinearYSpacing()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetLinearPatternGenerator(pattern).StepY.Magnitude, Units, false);
			});
		}

		private void SetLinearYSpacing(object value)
		{
			SetLinearXOrYSpacing(value, false);
		}

		/// <summary>
		/// Keeps each step's direction and replaces only its length: a step of length 5 along Y
		/// with 8 entered becomes direction times 8. Only the helper lookup is used here, so a
		/// target it does not return is skipped.
		/// </summary>
		private void SetLinearXOrYSpacing(object value, bool isX)
		{
			double number;
			// Only a length that is zero within accuracy is rejected; any other parsed length
			// passes.
			if (Length.Parse((string)value, Units, out number) && !Accuracy.LengthIsZero(number))
			{
				foreach (var target in Targets)
				{
					LinearPatternGenerator generator = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(target);
					if (generator != null)
					{
						var newGen = isX ?
							new LinearPatternGenerator(generator.StepX.Direction * number, generator.CountX, generator.StepY, generator.CountY, null) :
							new LinearPatternGenerator(generator.StepX, generator.CountX, generator.StepY.Direction * number, generator.CountY, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}
		#endregion
		#region CircularPattern
		private object GetCircularStepAngle()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				// The generator holds the angle in radians, and this getter shows it in degrees
				// with a degree sign appended.
				return AngleHelper.ToDegrees(GetCircularPatternGenerator(pattern).StepAngle) + "°";
			});
		}

		private void SetCircularStepAngle(object value)
		{
			double number;
			// The setter accepts text with or without the trailing degree sign: "30°" and "30"
			// both parse to 30. Only positive values pass.
			if (double.TryParse(((string)value).TrimEnd('°'), out number) && Accuracy.LengthIsPositive(number))
			{
				// Converted back to radians before it is stored, so 30 becomes about 0.5236.
				number = AngleHelper.ToRadians(number);
				foreach (var target in Targets)
				{
					CircularPatternGenerator generator = GetCircularPatternGenerator(target);
					if (generator != null)
					{
						var newGen = new CircularPatternGenerator(
							generator.Axis, number, generator.CircularCount, generator.StepLinear, generator.LinearCount, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}

		private object GetCircularCount()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return GetCircularPatternGenerator(pattern).CircularCount;
			});
		}

		/// <summary>
		/// Replaces only the circular count. The axis, step angle, linear step and linear count are
		/// copied from the current generator.
		/// </summary>
		private void SetCircularCount(object value)
		{
			int number;
			if (int.TryParse((string)value, out number) && number >= 1)
			{
				foreach (var target in Targets)
				{
					CircularPatternGenerator generator = GetCircularPatternGenerator(target);
					if (generator != null)
					{
						var newGen = new CircularPatternGenerator(
							generator.Axis, generator.StepAngle, number, generator.StepLinear, generator.LinearCount, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}

		/// <summary>
		/// The radius is not stored on the generator; it is measured as the distance from the
		/// pattern origin to the generator's axis.
		/// </summary>
		private object GetCircularRadius()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				var gen = GetCircularPatternGenerator(pattern);
				#region Range Checking
				Point3D origin;
				// A return value of -1 means no origin was found. The empty string is then this
				// target's value in the common-value check.
				if (-1 == pattern.TryGetPatternOrigin(true, out origin))
					return string.Empty;
				#endregion
				return Length.Format(origin.GetDistanceToLine(gen.Axis), Units, false);
			});
		}

		private void SetCircularRadius(object value)
		{
			double number;
			// Only positive radii are accepted. A target is changed only if it has a circular
			// generator and the shown radius text, read before any target changes, parses back to
			// a number.
			if (Length.Parse((string)value, Units, out number) && Accuracy.LengthIsPositive(number))
			{
				// Read once, before the loop, so that every target gets the same change even after
				// earlier commands in the loop have changed the geometry.
				object oldRadiusText = GetCircularRadius();
				foreach (var target in Targets)
				{
					CircularPatternGenerator generator = GetCircularPatternGenerator(target);
					double oldRadius;
					if (generator != null && Length.Parse((string)oldRadiusText, Units, out oldRadius))
					{
						// Unlike the other setters, this command receives the target itself and
						// its current generator, plus a change rather than a new value: an old
						// radius of 10 with 15 entered sends +5.
						var command = new ModifyCircularPatternRadiusCommand(InteractionWindow.ActiveWindow, target, generator,
							number - oldRadius);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}

		private object GetCircularStepLinearSpacing()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetCircularPatternGenerator(pattern).StepLinear.Magnitude, Units, false);
			});
		}

		private void SetCircularStepLinearSpacing(object value)
		{
			double number;
			// Only positive lengths are accepted. The current linear step's direction is kept and
			// its length set to the new value.
			if (Length.Parse((string)value, Units, out number) && Accuracy.LengthIsPositive(number))
			{
				foreach (var target in Targets)
				{
					CircularPatternGenerator generator = GetCircularPatternGenerator(target);
					if (generator != null)
					{
						var newGen = new CircularPatternGenerator(
						 generator.Axis, generator.StepAngle, generator.CircularCount, generator.StepLinear.Direction * number, generator.LinearCount, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}

		private object GetCircularLinearCount()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return GetCircularPatternGenerator(pattern).LinearCount;
			});
		}

		/// <summary>
		/// Replaces only the linear count; values below 1 or non-integer text are ignored.
		/// </summary>
		private void SetCircularLinearCount(object value)
		{
			int number;
			if (int.TryParse((string)value, out number) && number >= 1)
			{
				foreach (var target in Targets)
				{
					CircularPatternGenerator generator = GetCircularPatternGenerator(target);
					if (generator != null)
					{
						var newGen = new CircularPatternGenerator(
							generator.Axis, generator.StepAngle, generator.CircularCount, generator.StepLinear, number, null);

						var command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, Occurrence.GetMaster(target),
							newGen, PatternCommandSelection.Exclude);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}
		#endregion
		#region Fill Pattern
		/// <summary>
		/// The fill spacing, offset and margin setters accept any length that parses. They do no
		/// range check of their own and send the value in that property's slot.
		/// </summary>
		private object GetFillXSpacing()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetFillPatternGenerator(pattern).XSpacing, Units, false);
			});
		}

		private void SetFillXSpacing(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, number, null, null, null, null, null, null));
				}
			}
		}

		private object GetFillYSpacing()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetFillPatternGenerator(pattern).YSpacing, Units, false);
			});
		}

		private void SetFillYSpacing(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, number, null, null, null, null, null));
				}
			}
		}

		private object GetMargin()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				return Length.Format(GetFillPatternGenerator(pattern).Margin, Units, false);
			});
		}

		private void SetMargin(object value)
		{
			double number;
			// Margin goes in the last slot of the fill command.
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, null, null, null, null, null, number));
				}
			}
		}
		#endregion
		#region Common properties
		private object GetCount()
		{
			return this.GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern) { return pattern.Members.Count; });
		}

		private void SetCount(object value)
		{
			int number = (int)value;
			foreach (var target in Targets)
			{
			}
		}

		#region FillProperties
		/// <summary>
		/// Loops over Targets and returns true at the first skewed fill pattern, or false for an
		/// empty selection. It is called only from the fill branch, where every target has a fill
		/// generator.
		/// </summary>
		private bool HasAnySkewedFillPattern()
		{
			foreach (var pattern in Targets)
			{
				if (GetFillPatternGenerator(pattern).FillType == FillPatternType.Skewed)
					return true;
			}
			return false;
		}

		private object GetFillRowXOffset()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				var generator = GetFillPatternGenerator(pattern);
				// An offset the generator does not hold yields null, which takes part in the
				// common-value check like any other value.
				if (!generator.RowXOffset.HasValue)
					return null;
				return Length.Format(generator.RowXOffset.Value, Units, false);
			});
		}

		private void SetFillRowXOffset(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					// Row X offset goes in the fourth slot after the master occurrence.
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, null, number, null, null, null, null));
				}
			}
		}

		private object GetFillRowYOffset()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				var generator = GetFillPatternGenerator(pattern);
				if (!generator.RowYOffset.HasValue)
					return null;
				return Length.Format(generator.RowYOffset.Value, Units, false);
			});
		}

		private void SetFillRowYOffset(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					// Row Y offset goes in the fifth slot.
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, null, null, number, null, null, null));
				}
			}
		}

		private object GetFillColumnXOffset()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				var generator = GetFillPatternGenerator(pattern);
				if (!generator.ColumnXOffset.HasValue)
					return null;
				return Length.Format(generator.ColumnXOffset.Value, Units, false);
			});
		}

		private void SetFillColumnXOffset(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					// Column X offset goes in the sixth slot.
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, null, null, null, number, null, null));
				}
			}
		}

		private object GetFillColumnYOffset()
		{
			return GetCommonValueInLiveTargets(delegate(TParentEvaluation pattern)
			{
				var generator = GetFillPatternGenerator(pattern);
				if (!generator.ColumnYOffset.HasValue)
					return null;
				return Length.Format(generator.ColumnYOffset.Value, Units, false);
			});
		}

		private void SetFillColumnYOffset(object value)
		{
			double number;
			if (Length.Parse((string)value, Units, out number))
			{
				foreach (var target in Targets)
				{
					// Column Y offset goes in the seventh slot.
					Session.Current.ExecuteCommand(new ModifyFillPatternCommand(InteractionWindow.ActiveWindow,
						Occurrence.GetMaster(target), null, null, null, null, null, null, number, null));
				}
			}
		}
		#endregion
		#endregion
		#endregion

		#region FillPatternTypeTypeConverter
		/// <summary>
		/// Gives the fill-type row a display name for each of the three enum values. The
		/// constructor attaches it to that row through its type.
		/// </summary>
		public class FillPatternTypeTypeConverter : MappedEnumConverter
		{
			public FillPatternTypeTypeConverter()
			{
				AddMapping(FillPatternType.Grid, Resources.FillPatternTypeGrid);
				AddMapping(FillPatternType.Offset, Resources.FillPatternTypeOffset);
				AddMapping(FillPatternType.Skewed, Resources.FillPatternTypeSkewed);
			}
		}
		#endregion
	}
}
