/*
 * Presents one or more sheet metal joggles as property entries for inner radius, height, angle,
 * bend allowance and bend deduction. The constructor always adds radius and the two bend entries,
 * and adds height and angle only when an angle can be read from every joggle. Getters resolve each
 * occurrence to its master and reduce the targets to one value within Accuracy.FitTolerance,
 * giving null when they differ. Setters parse the typed text and run one command per target on the
 * stored session. Radius and angle become read-only when no target master has neutral faces, and
 * height is always read-only.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Commands.SheetMetal;
	using Numeric;
	using Geometry;
	using Collections;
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
	using System;

	/// <summary>
	/// Defines a Properties Proxy for SheetMetalJoggles.
	/// </summary>
	public sealed class SheetMetalJogglePropertiesProxy : MultiObjectProxy<ISheetMetalJoggle>
	{
		/// <summary>
		/// Runs every modifying command and is passed on unchanged to refreshed copies.
		/// </summary>
		private readonly ISession session;

		public SheetMetalJogglePropertiesProxy(ISession session, ICollection<ISheetMetalJoggle> joggles, bool modifiesDocument)
			: base(joggles, modifiesDocument, true, false)
		{
			this.session = session;

			TryAddJoggleInnerRadius();
			// This is checked on the joggles passed in. If the angle of any one of them cannot be
			// read, both the height and angle entries are left out for the whole selection.
			if (this.HaveSameBendAngleForEachJoggle(joggles))
			{
				TryAddJoggleHeight();
				TryAddJoggleAngle();
			}
			this.TryAddJoggleBendAllowance();
			this.TryAddJoggleBendDeduction();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Returns null when no target is still live; otherwise it builds a fresh proxy, which
			// also re-decides through the constructor which entries to add.
			ICollection<ISheetMetalJoggle> liveTargets = this.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}

			return new SheetMetalJogglePropertiesProxy(this.session, liveTargets, this.ModifiesDocument);
		}

		/// <summary>
		/// Each occurrence's master gives its radius from TryGetJoggleRadius, or null when that
		/// fails. The values must agree within Accuracy.FitTolerance, and the common value is shown
		/// as an absolute length.
		/// </summary>
		private string GetCommonJoggleRadius(IHasUnits context, ICollection<ISheetMetalJoggle> joggles)
		{
			double? radius;
			if (!PropertiesHelper.TryGetDoubleCommonValue(joggles,
														  joggleOcc =>
														   {
															   double midRadius;
															   if (!SheetMetalJoggle.TryGetJoggleRadius(joggleOcc.GetMaster(), out midRadius))
															   {
																   return null;
															   }

															   return midRadius;
														   },
														   Accuracy.FitTolerance,
														   out radius))
			{
				return null;
			}

			if (!radius.HasValue)
			{
				return null;
			}

			return Length.Format(Math.Abs(radius.Value), context);
		}

		/// <summary>
		/// Returns false at the first joggle whose angle cannot be read and true otherwise,
		/// including for an empty collection. Whether the angles agree is left to
		/// GetCommonJoggleAngle, which yields null when they differ.
		/// </summary>
		private bool HaveSameBendAngleForEachJoggle(ICollection<ISheetMetalJoggle> joggles)
		{
			foreach (ISheetMetalJoggle joggle in joggles)
			{
				double angle;
				if (!SheetMetalJoggle.TryGetJoggleAngle(joggle, out angle))
					return false;
			}
			return true;
		}

		private string GetCommonJoggleHeight(IHasUnits context, ICollection<ISheetMetalJoggle> joggles)
		{
			double? height;
			if (!PropertiesHelper.TryGetDoubleCommonValue(joggles,
														  joggleOcc =>
														  {
															  double calculatedHeight;
															  if (!SheetMetalJoggle.TryGetJoggleHeight(joggleOcc.GetMaster(), out calculatedHeight))
																  return null;
															  // A height below Accuracy.LengthAccuracy counts as
															  // unavailable, so that joggle contributes null
															  // instead of a displayed zero.
															  if (calculatedHeight < Accuracy.LengthAccuracy)
																  return null;
															  return calculatedHeight;
														  },
														  Accuracy.FitTolerance,
														  out height))
			{
				return null;
			}

			if (!height.HasValue)
			{
				return null;
			}

			return Length.Format(Math.Abs(height.Value), context);
		}

		private string GetCommonJoggleAngle(IHasUnits context, ICollection<ISheetMetalJoggle> joggles)
		{
			double? angle;
			if (!PropertiesHelper.TryGetDoubleCommonValue(joggles,
														  joggleOcc =>
														  {
															  double calculatedAngle;
															  if (!SheetMetalJoggle.TryGetJoggleAngle(joggleOcc.GetMaster(), out calculatedAngle))
																  return null;
															  return calculatedAngle;
														  },
														  Accuracy.FitTolerance,
														  out angle))
			{
				return null;
			}

			if (!angle.HasValue)
			{
				return null;
			}

			// Angles are formatted with the context's units and, unlike the lengths, keep their
			// sign.
			return Angle.Format(angle.Value, context.Units);
		}

		/// <summary>
		/// Uses the bend radius command's length parser and ignores text it rejects. Each target
		/// then gets its own joggle command carrying the radius, with the other two values null.
		/// </summary>
		private void SetSheetMetalJoggleRadius(object value)
		{
			double newRadius;
			if (!ModifySheetMetalBendRadiusCommand.TryParseLengthArgument(this, value as string, out newRadius))
				return;

			foreach (ISheetMetalJoggle joggle in this.Targets)
			{
				this.session.ExecuteCommand
				(new ModifySheetMetalJoggleCommand
					 (
						InteractionWindow.ActiveWindow,
						CollectionHelper.Collection(joggle),
						newRadius,
						null,
						null
					 )
				);
			}
		}

		/// <summary>
		/// The value is cast directly to string, and failed parses are ignored. The angle goes in
		/// the joggle command's second slot, with the other two values null.
		/// </summary>
		private void SetSheetMetalJoggleAngle(object value)
		{
			double newAngle;
			if (!Angle.Parse((string)value, out newAngle))
				return;

			foreach (ISheetMetalJoggle joggle in this.Targets)
			{
				this.session.ExecuteCommand
				(new ModifySheetMetalJoggleCommand
					 (
						InteractionWindow.ActiveWindow,
						CollectionHelper.Collection(joggle),
						null,
						newAngle,
						null
					 ));
			}
		}

		/// <summary>
		/// Empty or null text passes null to the command, unparsable text stops before any command
		/// runs, and each target joggle gets its own command.
		/// </summary>
		private void SetSheetMetalJoggleBendAllowance(object value)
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

			foreach (ISheetMetalJoggle joggle in this.Targets)
			{
				this.session.ExecuteCommand(new ModifySheetMetalJoggleBendAllowanceCommand
											(
												InteractionWindow.ActiveWindow,
												CollectionHelper.Collection(joggle),
												allowanceArgument
											));
			}
		}

		/// <summary>
		/// Follows the same flow for deduction and issues the general bend deduction command once
		/// per target.
		/// </summary>
		private void SetSheetMetalJoggleBendDeduction(object value)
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

		/// <summary>
		/// Per master, the override is used when set and the computed allowance otherwise. The
		/// values must agree within FitTolerance, and the common value shows as an absolute length.
		/// </summary>
		private string GetCommonJoggleBendAllowance(IHasUnits context, ICollection<ISheetMetalJoggle> joggles)
		{
			double? allowance;
			if (!PropertiesHelper.TryGetDoubleCommonValue(joggles,
														  joggleOcc =>
														  {
															  ISheetMetalJoggle joggle = joggleOcc.GetMaster();
															  if (joggle.BendAllowanceOverride.HasValue)
																  return joggle.BendAllowanceOverride.Value;
															  return new double?(joggle.BendAllowance);
														  },
														  Accuracy.FitTolerance,
														  out allowance))
			{
				return null;
			}
			if (!allowance.HasValue)
			{
				return null;
			}

			return Length.Format(Math.Abs(allowance.Value), context);
		}

		/// <summary>
		/// Works like the allowance getter, but the formatted deduction keeps its sign, so -0.5
		/// stays negative.
		/// </summary>
		private string GetCommonJoggleBendDeduction(IHasUnits context, ICollection<ISheetMetalJoggle> joggles)
		{
			double? deduction;
			if (!PropertiesHelper.TryGetDoubleCommonValue(joggles,
														  joggleOcc =>
														  {
															  ISheetMetalJoggle hinge = joggleOcc.GetMaster();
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
		/// These wrappers bind the getters to this proxy's units and current Targets, so each can
		/// serve both as the starting value and as the refresh delegate.
		/// </summary>
		private object GetSheetMetalJoggleRadius()
		{
			return GetCommonJoggleRadius(this, this.Targets);
		}

		private object GetSheetMetalJoggleHeight()
		{
			return GetCommonJoggleHeight(this, this.Targets);
		}

		private object GetSheetMetalJoggleAngle()
		{
			return GetCommonJoggleAngle(this, this.Targets);
		}

		private object GetSheetMetalJoggleBendAllowance()
		{
			return GetCommonJoggleBendAllowance(this, this.Targets);
		}

		private object GetSheetMetalJoggleBendDeduction()
		{
			return GetCommonJoggleBendDeduction(this, this.Targets);
		}

		/// <summary>
		/// Returns false as soon as FindNeutralFaces finds any face on a target master, and true
		/// otherwise, including when there are no targets.
		/// </summary>
		private bool HaveNonNeutralFaces()
		{
			foreach (ISheetMetalJoggle joggle in this.TargetMasters)
			{
				if (SheetMetalJoggle.FindNeutralFaces(joggle).IsEmpty() == false)
					return false;
			}

			return true;
		}

		private void TryAddJoggleInnerRadius()
		{
			PropertyData radiusData = new PropertyData("Inner Radius", OblaLio.Properties.Resources.SheetMetalInnerRadius, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalJoggleRadius(), this.SetSheetMetalJoggleRadius, this.GetSheetMetalJoggleRadius, null, OblaLio.Properties.Resources.ChangeSheetMetalJoggleRadius);
			// The radius stays editable only when at least one target master has neutral faces.
			if (this.HaveNonNeutralFaces())
			{
				radiusData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
			}

			Properties.Add(radiusData);
		}

		private void TryAddJoggleHeight()
		{
			// No setter and no change description are given, and the entry is read-only, so the
			// height is for display only.
			PropertyData heightData = new PropertyData("Height", OblaLio.Properties.Resources.SheetMetalJoggleHeight, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalJoggleHeight(), null, this.GetSheetMetalJoggleHeight, null, null);
			heightData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };

			Properties.Add(heightData);
		}

		private void TryAddJoggleAngle()
		{
			PropertyData angleData = new PropertyData("Angle", OblaLio.Properties.Resources.SheetMetalJoggleAngle, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalJoggleAngle(), this.SetSheetMetalJoggleAngle, this.GetSheetMetalJoggleAngle, null, OblaLio.Properties.Resources.ChangeSheetMetalJoggleAngle);
			// Uses the same read-only rule as the radius.
			if (this.HaveNonNeutralFaces())
			{
				angleData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
			}

			Properties.Add(angleData);
		}

		private void TryAddJoggleBendAllowance()
		{
			PropertyData rule = new PropertyData("Bend Allowance", OblaLio.Properties.Resources.SheetMetalBendAllowance, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalJoggleBendAllowance(), this.SetSheetMetalJoggleBendAllowance, this.GetSheetMetalJoggleBendAllowance, null, OblaLio.Properties.Resources.ChangeSheetMetalJoggleBendAllowance);
			// The entry is bold while GetCommonValue over the live masters' BendAllowanceOverride
			// returns non-null.
			rule.ShowAsBoldDelegate = (value) =>
			{
				var joggle = PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(), (ISheetMetalJoggle eval) => eval.BendAllowanceOverride);
				return joggle != null;
			};

			Properties.Add(rule);
		}

		private void TryAddJoggleBendDeduction()
		{
			PropertyData rule = new PropertyData("Bend Deduction", OblaLio.Properties.Resources.SheetMetalBendDeduction, typeof(string), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSheetMetalJoggleBendDeduction(), this.SetSheetMetalJoggleBendDeduction, this.GetSheetMetalJoggleBendDeduction, null, OblaLio.Properties.Resources.ChangeSheetMetalJoggleBendDeduction);
			rule.ShowAsBoldDelegate = (value) =>
			{
				var joggleOcc = PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(), (ISheetMetalJoggle eval) => eval.BendAllowanceOverride);
				return joggleOcc != null;
			};

			Properties.Add(rule);
		}
	}
}
