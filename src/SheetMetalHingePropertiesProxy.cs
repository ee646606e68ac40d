/*
 * Exposes the numeric parameters, bend allowance and bend deduction of one or more sheet metal
 * hinges as property entries. The constructor adds one entry per SheetMetalHingeParameterType
 * value through the base class, then the two bend entries. Each bend entry pairs a getter that
 * reduces all targets to one formatted common value with a setter that turns typed text into
 * commands run on the stored session. CreateRefreshedCopy rebuilds the proxy over the targets that
 * are still live.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using Commands.SheetMetal;
	using Numeric;
	using Geometry;
	using Collections;
	using System;
	using Commands;
	using Graphics;
	using Graphics.Touch;
	using Graphics.Touch.Dragging;
	using InteractionContexts;
	using InteractionContexts.Dragging;
	using Modeler;
	using SheetMetal;
	using Timeline.SheetMetal;
	using UserInterface;

	public sealed class SheetMetalHingePropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalHinge, SheetMetalHingeParameterType>
	{
		/// <summary>
		/// Runs every modifying command and is handed on unchanged to refreshed copies.
		/// </summary>
		private readonly ISession session;

		public SheetMetalHingePropertiesProxy(ISession session, ICollection<ISheetMetalHinge> hinges, bool modifiesDocument)
			: base(hinges, modifiesDocument)
		{
			this.session = session;

			// Enum.GetValues covers every defined parameter kind, so a new enum member gets an
			// entry here, with an invariant key and a localized label.
			foreach (SheetMetalHingeParameterType parameterEnum in Enum.GetValues(typeof(SheetMetalHingeParameterType)))
			{
				this.TryAddProperty(parameterEnum, StringHelper.ConvertToInvariantString(parameterEnum), ConvertHingeParameterTypeToString(parameterEnum), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.ChangeHingeParameter);
			}

			this.TryAddHingeBendAllowance();
			this.TryAddHingeBendDeduction();
		}

		private static string ConvertHingeParameterTypeToString(SheetMetalHingeParameterType value)
		{

			SheetMetalHingeParameterTypeTypeConverter converter = new SheetMetalHingeParameterTypeTypeConverter();
			return converter.ConvertToString(value);
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// No live hinges means null rather than an empty proxy; otherwise the copy keeps the
			// same session and document flag.
			ICollection<ISheetMetalHinge> liveTargets = this.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}

			return new SheetMetalHingePropertiesProxy(this.session, liveTargets, this.ModifiesDocument);
		}

		/// <summary>
		/// Text that does not parse as a length in the proxy's units is dropped silently, while a
		/// zero or negative length posts an information status and changes nothing. A valid length
		/// goes out as a one-entry map, so only paramType changes, and only on eval.
		/// </summary>
		protected override void SetParameter(SheetMetalHingeParameterType paramType, ISheetMetalHinge eval, string value)
		{
			double length;
			if (Length.Parse(value, this.Units, out length) == false)
				return;

			if (Accuracy.LengthIsPositive(length) == false)
			{
				Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.ErrorLengthValueMustBePositive, StatusMessageType.Information);
				return;
			}

			IDictionary<SheetMetalHingeParameterType, ISheetMetalObjectNumericParameterValue> parameterToNewValue = new Dictionary<SheetMetalHingeParameterType, ISheetMetalObjectNumericParameterValue>();
			parameterToNewValue.Add(paramType, new SheetMetalObjectLengthParameterValue(length));

			this.session.ExecuteCommand
			(new ModifySheetMetalHingeCommand
				(
				InteractionWindow.ActiveWindow,
				CollectionHelper.Collection(eval),
				parameterToNewValue
				)
			);
		}

		private void TryAddHingeBendAllowance()
		{
			PropertyData rule = new PropertyData("Bend Allowance", OblaLio.Properties.Resources.SheetMetalBendAllowance, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalHingeBendAllowance(), this.SetSheetMetalHingeBendAllowance, this.GetSheetMetalHingeBendAllowance, null, OblaLio.Properties.Resources.ChangeSheetMetalHingeBendAllowance);
			// The entry is bold while GetCommonValue over the live masters' BendAllowanceOverride
			// returns non-null.
			rule.ShowAsBoldDelegate = (value) =>
			{
				var hinge = PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(), (ISheetMetalHinge eval) => eval.BendAllowanceOverride);
				return hinge != null;
			};

			Properties.Add(rule);
		}

		private void TryAddHingeBendDeduction()
		{
			PropertyData rule = new PropertyData("Bend Deduction", OblaLio.Properties.Resources.SheetMetalBendDeduction, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalHingeBendDeduction(), this.SetSheetMetalHingeBendDeduction, this.GetSheetMetalHingeBendDeduction, null, OblaLio.Properties.Resources.ChangeSheetMetalHingeBendDeduction);
			rule.ShowAsBoldDelegate = (value) =>
			{
				var hinge = PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(), (ISheetMetalHinge eval) => eval.BendAllowanceOverride);
				return hinge != null;
			};

			Properties.Add(rule);
		}

		/// <summary>
		/// Each occurrence is resolved to its master, which contributes its override when one is
		/// set and its computed deduction otherwise. The values must agree within
		/// Accuracy.FitTolerance, or null is returned and the cell is blank. A common deduction
		/// keeps its sign, so -0.5 displays as negative.
		/// </summary>
		private string GetCommonHingeBendDeduction(IHasUnits context, ICollection<ISheetMetalHinge> hinges)
		{
			double? deduction;
			if (!PropertiesHelper.TryGetDoubleCommonValue(hinges,
														  hingeOcc =>
														  {
															  ISheetMetalHinge hinge = hingeOcc.GetMaster();
															  if (hinge.BendDeductionOverride.HasValue)
																  return hinge.BendDeductionOverride.Value;
															  return new double?(hinge.BendDeduction);
														  }, Accuracy.FitTolerance, out deduction))
			{
				return null;
			}

			if (!deduction.HasValue)
			{
				return null;
			}

			return Length.Format(deduction.Value, this, Length.FormatOptions.DefaultAllowNegative);
		}

		/// <summary>
		/// Uses the same reduction for allowance, but the result is shown as an absolute length in
		/// the context's units, so a common value of -1.2 displays as 1.2.
		/// </summary>
		private string GetCommonHingeBendAllowance(IHasUnits context, ICollection<ISheetMetalHinge> hinges)
		{
			double? allowance;
			if (!PropertiesHelper.TryGetDoubleCommonValue(hinges,
														  hingeOcc =>
														  {
															  ISheetMetalHinge hinge = hingeOcc.GetMaster();
															  if (hinge.BendAllowanceOverride.HasValue)
																  return hinge.BendAllowanceOverride.Value;
															  return new double?(hinge.BendAllowance);
														  }, Accuracy.FitTolerance, out allowance))
			{
				return null;
			}

			if (!allowance.HasValue)
			{
				return null;
			}

			return Length.Format(Math.Abs(allowance.Value), context);
		}

		private object GetSheetMetalHingeBendDeduction()
		{
			return GetCommonHingeBendDeduction(this, Targets);
		}

		private object GetSheetMetalHingeBendAllowance()
		{
			return GetCommonHingeBendAllowance(this, Targets);
		}

		/// <summary>
		/// Empty or null text passes null to the command, and unparsable text returns before any
		/// command runs. Each target hinge gets its own command.
		/// </summary>
		private void SetSheetMetalHingeBendAllowance(object value)
		{
			string argumentString = value as string;
			double? allowanceArgument;
			if (string.IsNullOrEmpty(argumentString))
			{
				allowanceArgument = null;
			}
			else
			{
				if (!ModifySheetMetalBendAllowanceCommand.TryParseLengthArgument(this, argumentString, out allowanceArgument))
					return;
			}

			foreach (ISheetMetalHinge hinge in this.Targets)
			{
				this.session.ExecuteCommand(new ModifySheetMetalHingeBendAllowanceCommand
											(
												InteractionWindow.ActiveWindow,
												CollectionHelper.Collection(hinge),
												allowanceArgument
											));
			}
		}

		/// <summary>
		/// Mirrors the allowance setter: empty text passes null, bad text changes nothing, and each
		/// target gets one deduction command.
		/// </summary>
		private void SetSheetMetalHingeBendDeduction(object value)
		{
			string argumentString = value as string;
			double? deductionArgument;
			if (string.IsNullOrEmpty(argumentString))
			{
				deductionArgument = null;
			}
			else
			{
				if (!ModifySheetMetalBendDeductionCommand.TryParseLengthArgument(this, argumentString, out deductionArgument))
					return;
			}

			foreach (ISheetMetalBase hinge in this.Targets)
			{
				this.session.ExecuteCommand(new ModifySheetMetalBendDeductionCommand
											(
												InteractionWindow.ActiveWindow,
												CollectionHelper.Collection(hinge),
												deductionArgument
											));
			}
		}
	}
}
