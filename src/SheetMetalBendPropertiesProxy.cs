/*
 * Presents a selection of sheet metal junctions as editable rows in a property grid. The
 * constructor decides which rows to add from traits the whole selection shares, such as junction
 * type, bend properties and the part's sheet metal behavior. Each row pairs a getter, which reads
 * a combined value over all targets through helper calls, with a setter that runs session
 * commands. Per-row flags make a failing getter report its error once and stay silent until a read
 * succeeds. Vee die width rows use a wrapper struct, its string converter and a combo box editor
 * filled from the bend table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
	public sealed class SheetMetalBendPropertiesProxy : MultiObjectProxy<ISheetMetalJunction>
	{
		/// <summary>
		/// Adds rows in a fixed order, which is the order they appear in: junction type always,
		/// then the bend rows only when every junction has bend properties, overlap proportion only
		/// for a shared PartialOverlap type, the gap only when all are overlap kinds, and vee die
		/// width only for a shared behavior with a bend table.
		/// </summary>
		public SheetMetalBendPropertiesProxy(ISession session,
			ICollection<ISheetMetalJunction> bends, bool modifiesDocument)
			: base(bends, modifiesDocument, true, false)
		{
            this.session = session;

			// The row is typed as JunctionTypeProxy with its mapped converter so the grid offers
			// named choices, including None. The getter is called once now for the initial value
			// and passed again for later reads.
			Properties.Add(new PropertyData("Junction type",
				Resources.SheetMetalJunctionType,
				typeof(JunctionTypeProxy),
				Resources.SheetMetalGroup,
				Resources.EmptyHelp,
				null,
				typeof(JunctionTypeProxyTypeConverter),
				GetSheetMetalJunctionType(),
				SetSheetMetalJunctionType,
				GetSheetMetalJunctionType,
				null,
				false,
				Resources.ChangeSheetMetalJunctionType));

            // Radius, steps, arc angle, allowance and deduction are all skipped for a mixed
            // selection where any junction lacks bend properties.
            if (AllJunctionsHaveBendProperties())
            {
                TryAddBendInnerRadius();
                TryAddBendSteps();
                TryAddBendArcAngle();
                TryAddBendBendAllowance();
                TryAddBendDeduction();
            }

            // The type test guards the cast, so a null or non-enum result means the junctions have
            // no common type and the overlap proportion row is left out.
            object commonType = PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(), 
                (bend) => bend.Type);
            if (commonType is SheetMetalJunctionType &&
                (SheetMetalJunctionType)commonType == SheetMetalJunctionType.PartialOverlap)
            {
                TryAddOverlapProportion();
            }
            if (AllJunctionsHaveGapProperties())
            {
                TryAddJunctionGap();
            }

            ISheetMetalBehavior commonBehavior;
            // The behavior comes from each junction's parent part. The row needs one shared,
            // non-null behavior naming a bend table, because the combo choices are read from that
            // table.
            if (CollectionHelper.TryGetCommonValue(WalkLiveTargetMasters(),
                bend => SheetMetalBehavior.GetBehavior(bend.GetParent<IPart>()), out commonBehavior)
                && commonBehavior != null &&
                !string.IsNullOrEmpty(commonBehavior.BendTable))
            {
                PropertyData veeDieCombo = new PropertyData("Vee Die Width",
                    Resources.SheetMetalVeeDieWidth,
                    typeof(VeeDieWidthWrapper),
                    Resources.SheetMetalGroup,
                    Resources.EmptyHelp,
                    null,
                    null,
                    GetSheetMetalVeeDieWidth(),
                    SetSheetMetalVeeDieWidth,
                    GetSheetMetalVeeDieWidth,
                    null,
                    false,
                    Resources.ChangeSheetMetalVeeDieWidth);
                Properties.Add(veeDieCombo);

                // The editor is filled before it is attached, and the new attribute array replaces
                // any attributes the row had.
                EditableGenericComboBoxTypeEditor comboBoxEditor = new EditableGenericComboBoxTypeEditor();
                SetVeeDieComboBox(comboBoxEditor);
                veeDieCombo.Attributes = new Attribute[] { new EditorInstanceAttribute(comboBoxEditor) };
            }
		}

        /// <summary>
        /// Looks up the common behavior again over the targets, then adds one formatted entry per
        /// non-null width the table lists for that thickness, followed by an empty entry. A bend
        /// table load error or a command error is reported to the status queue; it skips
        /// UpdateHeightToFit and leaves only the entries added before the failure.
        /// </summary>
        private void SetVeeDieComboBox(EditableGenericComboBoxTypeEditor veeDieComboBox)
        {
            try
            {
                ISheetMetalBehavior commonBehavior = SheetMetalPropertiesHelper.GetCommonSheetMetalBehavior(
                    new CollectionConverter<ISheetMetalJunction, IEvaluation>(Targets));
                if (commonBehavior != null &&
                    !string.IsNullOrEmpty(commonBehavior.BendTable))
                {
                    BendTable table = BendTableDB.GetBendTable(commonBehavior.BendTable);
                    if (table != null)
                    {
                        List<double?> veeDieWidths = table.GetCompensationVeeDieWidths(commonBehavior.Thickness);
                        foreach (double? veeDieWidth in veeDieWidths)
                        {
                            // Null widths in the table have no text to show, so they are skipped
                            // rather than added as blank entries.
                            if (veeDieWidth.HasValue)
                                veeDieComboBox.ListBox.Items.Add(
                                    new VeeDieWidthWrapper(Length.Format(veeDieWidth.Value, Units),
                                    veeDieWidth.Value));
                        }
                        // The default wrapper has IsEmpty true and displays as an empty string.
                        // Picking it makes SetSheetMetalVeeDieWidth clear the width instead of
                        // setting one.
                        veeDieComboBox.ListBox.Items.Add(new VeeDieWidthWrapper());
                    }
                }
                // Runs even when the table is null, and then sizes the list to no entries.
                veeDieComboBox.UpdateHeightToFit();
            }
            catch (BendTableLoadException bex)
            {
                Session.Current.StatusQueue.ReportStatus(bex.Message);
            }
            catch (CommandException cex)
            {
                Session.Current.StatusQueue.ReportStatus(cex.Message);
            }
        }

        private bool AllJunctionsHaveBendProperties()
        {
            return SheetMetalPropertiesHelper.AllJunctionsHaveBendProperties(Targets);
        }

        /// <summary>
        /// True only when every live master is FullOverlap, NoOverlap or PartialOverlap. An empty
        /// walk yields true.
        /// </summary>
        private bool AllJunctionsHaveGapProperties()
        {
            foreach (ISheetMetalJunction m in WalkLiveTargetMasters())
            {
                if (m.Type != SheetMetalJunctionType.FullOverlap &&
                    m.Type != SheetMetalJunctionType.NoOverlap &&
                    m.Type != SheetMetalJunctionType.PartialOverlap)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Needs a thickness from the first target and adds nothing without one. Because &amp;&amp;
        /// binds tighter than ||, the row appears when no bend has a radius, or when all have one
        /// and the smallest selected radius is strictly above the minimum for that thickness.
        /// </summary>
        private bool TryAddBendSteps()
        {
            double thickness;
            if (!SheetMetalHelper.TryGetSheetMetalThickness(
                CollectionHelper.GetFirstMember<ISheetMetalJunction>(Targets),
                out thickness))
                return false;
            double minBendRadius = SheetMetalHelper.GetMinBendRadius(thickness);
            double minSelectedRadius;
            // Example: with a minimum radius of 1 for the thickness and a smallest selected radius
            // of 1, the comparison fails and no row is added. A selection mixing bends with and
            // without radius fails both branches.
            if (NoBendHasRadius() ||
                AllBendHasRadius() &&
                SheetMetalPropertiesHelper.GetMinBendRadius(this, Targets, out minSelectedRadius) &&
                minSelectedRadius > minBendRadius)
            {
                Properties.Add(new PropertyData("Bend Steps",
                    Resources.SheetMetalBendSteps,
                    typeof(string),
                    Resources.SheetMetalGroup,
                    Resources.EmptyHelp,
                    GetSheetMetalBendSteps(),
                    SetSheetMetalBendSteps,
                    GetSheetMetalBendSteps,
                    null,
                    Resources.ChangeSheetMetalBendSteps));
                return true;
            }
            return false;
        }

        /// <summary>
        /// bendRadiusErrorShown is true only while the initial value is read, since it is passed to
        /// GetCommonBendRadius. It is cleared afterwards, so reads made later by the grid pass
        /// false.
        /// </summary>
        private bool TryAddBendInnerRadius()
        {
            bendRadiusErrorShown = true;
            Properties.Add(new PropertyData("Inner Radius",
                Resources.SheetMetalInnerRadius,
                typeof(string),
                Resources.SheetMetalGroup,
                Resources.EmptyHelp,
                GetSheetMetalBendRadius(),
                SetSheetMetalBendRadius,
                GetSheetMetalBendRadius,
                null,
                Resources.ChangeSheetMetalBendRadius));
            bendRadiusErrorShown = false;
            return true;
        }

		private bool TryAddBendBendAllowance()
		{
			PropertyData bendAllowance = new PropertyData("Bend Allowance",
				Resources.SheetMetalBendAllowance,
				typeof(string),
				Resources.SheetMetalGroup,
				Resources.EmptyHelp,
				GetSheetMetalBendAllowance(),
				SetSheetMetalBendAllowance,
				GetSheetMetalBendAllowance,
				null,
				Resources.ChangeSheetMetalBendAllowance);
			// Shows the row in bold when the junctions share a non-null override allowance. The
			// delegate ignores its argument and re-reads the live masters on each call.
			bendAllowance.ShowAsBoldDelegate = delegate(object value)
			{
				object overrideBendAllowance = PropertiesHelper.GetCommonValue(
					WalkLiveTargetMasters(), (ISheetMetalJunction bend) => bend.OverrideBendAllowance);
				return overrideBendAllowance != null;
			};
			this.Properties.Add(bendAllowance);
			return true;
		}

		private bool TryAddBendArcAngle()
		{
			PropertyData arcAngle = new PropertyData("Bend Arc Angle",
				Resources.SheetMetalBendAngle,
				typeof(string),
				Resources.SheetMetalGroup,
				Resources.EmptyHelp,
				GetSheetMetalBendArcAngle(),
				SetSheetMetalBendArcAngle,
				GetSheetMetalBendArcAngle,
				null,
				Resources.ChangeSheetMetalBendAngle);
			this.Properties.Add(arcAngle);
			return true;
		}

		private bool TryAddBendDeduction()
		{
			PropertyData deduction = new PropertyData("Bend Deduction",
				Resources.SheetMetalBendDeduction,
				typeof(string),
				Resources.SheetMetalGroup,
				Resources.EmptyHelp,
				GetSheetMetalBendDeduction(),
				SetSheetMetalBendDeduction,
				GetSheetMetalBendDeduction,
				null,
				Resources.ChangeSheetMetalBendDeduction);
 			// Bold marks a common override deduction as reported by the helper. It is recomputed
 			// over the targets on every call.
 			deduction.ShowAsBoldDelegate = delegate(object value)
			{
                return SheetMetalPropertiesHelper.GetCommonOverrideBendDeduction(this, Targets).HasValue;
			};
			this.Properties.Add(deduction);
			return true;
		}

        private bool TryAddOverlapProportion()
        {
            PropertyData deduction = new PropertyData("Overlap Proportion",
                Resources.SheetMetalOverlapProportion,
                typeof(string),
                Resources.SheetMetalGroup,
                Resources.EmptyHelp,
                GetSheetMetalOverlapProportion(),
                SetSheetMetalOverlapProportion,
                GetSheetMetalOverlapProportion,
                null,
                Resources.ChangeSheetMetalOverlapProportion);
            this.Properties.Add(deduction);
            return true;
        }

        private bool TryAddJunctionGap()
        {
            PropertyData deduction = new PropertyData("Junction Gap",
                Resources.SheetMetalJunctionGap,
                typeof(string),
                Resources.SheetMetalGroup,
                Resources.EmptyHelp,
                GetSheetMetalJunctionGap(),
                SetSheetMetalJunctionGap,
                GetSheetMetalJunctionGap,
                null,
                Resources.ChangeSheetMetalJunctionGap);
            this.Properties.Add(deduction);
            return true;
        }

		/// <summary>
		/// Returns null when no live targets remain. Only the first junction's part decides the
		/// branch. For a folding part, the faces of all junctions are gathered into one set and a
		/// face proxy is returned. Otherwise this class is rebuilt from the live targets, so the
		/// chosen rows match their current state.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<ISheetMetalJunction> bends = GetLiveTargets();
			if (bends.Count == 0) return null;
			if (CollectionHelper.GetFirstMember(bends).GetParent<IPart>().Type == PartType.Folding)
            {
                Collections.Set<INominalFace> faces = new Collections.Set<INominalFace>();
                foreach (ISheetMetalJunction b in bends)
                    faces.AddRange(b.Faces);
                return new NominalFacePropertiesProxy(session, faces, ModifiesDocument, false);
            }
            else
			    return new SheetMetalBendPropertiesProxy(session, bends, ModifiesDocument);
		}

        /// <summary>
        /// Each named junction type maps to the matching proxy member. Any other value, including
        /// SheetMetalJunctionType.None, falls to JunctionTypeProxy.None.
        /// </summary>
        private static JunctionTypeProxy JunctionToProxy(SheetMetalJunctionType junctionType)
        {
            switch (junctionType)
            {
                case SheetMetalJunctionType.NoOverlap:
                    return JunctionTypeProxy.NoOverlap;
                case SheetMetalJunctionType.PartialOverlap:
                    return JunctionTypeProxy.PartialOverlap;
                case SheetMetalJunctionType.FullOverlap:
                    return JunctionTypeProxy.FullOverlap;
                case SheetMetalJunctionType.Bend:
                    return JunctionTypeProxy.Bend;
                case SheetMetalJunctionType.Sharp:
                    return JunctionTypeProxy.Sharp;
                case SheetMetalJunctionType.Flange:
                    return JunctionTypeProxy.Flange;
                default:
                    return JunctionTypeProxy.None;
            }
        }

        /// <summary>
        /// Reverses JunctionToProxy. An unlisted value also yields SheetMetalJunctionType.None,
        /// which SetSheetMetalJunctionType never passes here because it handles None first.
        /// </summary>
        private static SheetMetalJunctionType ProxyToJunction(JunctionTypeProxy proxy)
        {
            switch (proxy)
            {
                case JunctionTypeProxy.Bend:
                    return SheetMetalJunctionType.Bend;
                case JunctionTypeProxy.FullOverlap:
                    return SheetMetalJunctionType.FullOverlap;
                case JunctionTypeProxy.PartialOverlap:
                    return SheetMetalJunctionType.PartialOverlap;
                case JunctionTypeProxy.NoOverlap:
                    return SheetMetalJunctionType.NoOverlap;
                case JunctionTypeProxy.Sharp:
                    return SheetMetalJunctionType.Sharp;
                case JunctionTypeProxy.Flange:
                    return SheetMetalJunctionType.Flange;
                case JunctionTypeProxy.None:
                    return SheetMetalJunctionType.None;
                default:
                    return SheetMetalJunctionType.None;
            }
        }

        /// <summary>
        /// Mirrors the junction types shown in the grid. JunctionTypeProxyTypeConverter registers a
        /// display name for each member.
        /// </summary>
        public enum JunctionTypeProxy
        {
            Bend,

            FullOverlap,

            PartialOverlap,

            NoOverlap,

            Sharp,

            Flange,
            None
        }

        /// <summary>
        /// A null common value is passed through unchanged so the grid shows no value. Otherwise
        /// the enum is converted so the row's mapped converter can display it.
        /// </summary>
        private object GetSheetMetalJunctionType()
        {
            object value = PropertiesHelper.GetCommonValue(
                WalkLiveTargetMasters(), (ISheetMetalJunction bend) => bend.Type);
            if (value == null) return value;
            return JunctionToProxy((SheetMetalJunctionType)value);
        }

        /// <summary>
        /// Expects a JunctionTypeProxy and casts without checking. None removes all targets in a
        /// single command. Any other value modifies each junction in its own command, using one
        /// nominal edge of its first edge and the default bend relief type.
        /// </summary>
        private void SetSheetMetalJunctionType(object value)
        {
            JunctionTypeProxy proxyValue = (JunctionTypeProxy)value;
            if (proxyValue == JunctionTypeProxy.None)
            {
                // Selection validation stays suspended only for the duration of the using block,
                // which covers the remove command.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                {
                    session.ExecuteCommand(new RemoveSheetMetalJunctionCommand(InteractionWindow.ActiveWindow, Targets, false));
                }
            }
            else
            {
                SheetMetalJunctionType newType = ProxyToJunction(proxyValue);

                foreach (ISheetMetalJunction junction in Targets)
                {
                    // Options and pull results are created fresh for each junction, so no results
                    // are carried from one command into the next.
                    GeometryCommandOptions options = new GeometryCommandOptions(true, true, true);
                    PullResults pullResults = new PullResults();
                    session.ExecuteCommand(new ModifySheetMetalJunctionCommand(InteractionWindow.ActiveWindow.RootContext, options,
                        CollectionHelper.Create(junction),
                        CollectionHelper.Create(junction.FirstEdge.GetOneNominalEdge()),
                        newType, SheetMetalCommandHelper.DefaultBendReliefType, pullResults));
                }
            }
        }

        #region BendRadius

        /// <summary>
        /// Reads the common radius. The third argument is true only during the constructor's
        /// initial read.
        /// </summary>
        private object GetSheetMetalBendRadius()
        {
            return SheetMetalPropertiesHelper.GetCommonBendRadius(this, Targets, bendRadiusErrorShown);
        }

        private bool AllBendHasRadius()
        {
            return SheetMetalPropertiesHelper.AllBendHasRadius(this, Targets);
        }

        private bool NoBendHasRadius()
        {
            return SheetMetalPropertiesHelper.NoBendHasRadius(this, Targets);
        }

        /// <summary>
        /// A value that fails to parse as a length leaves the junctions unchanged. Otherwise one
        /// command applies the radius to all targets.
        /// </summary>
        private void SetSheetMetalBendRadius(object value)
        {
            double radius;
            if (!ModifySheetMetalBendRadiusCommand.TryParseLengthArgument(this, value as string, out radius))
                return;
            session.ExecuteCommand(new ModifySheetMetalBendRadiusCommand(
                InteractionWindow.ActiveWindow, Targets, radius));
        }

        #endregion

		/// <summary>
		/// Shares a pattern with the other getters. A success clears the flag. The first failure
		/// reports its message, sets the flag and returns null. Later failures stay silent until a
		/// read succeeds again. Example: failure, failure, success, failure reports twice.
		/// </summary>
		private object GetSheetMetalBendAllowance()
		{
			try
			{
				string s = SheetMetalPropertiesHelper.GetCommonBendAllowance(this, Targets);
				bendAllowanceErrorShown = false;
				return s;
			}
			catch (BendTableLoadException bex)
			{
				if (!bendAllowanceErrorShown)
					Session.Current.StatusQueue.ReportStatus(bex.Message);
			}
			catch (CommandException cex)
			{
				if (!bendAllowanceErrorShown)
					Session.Current.StatusQueue.ReportStatus(cex.Message);
			}
			bendAllowanceErrorShown = true;
			return null;
		}

		/// <summary>
		/// An empty or null string passes null, which clears the override. Any other text must
		/// parse as a length, or nothing changes. Each junction then gets its own command.
		/// </summary>
		private void SetSheetMetalBendAllowance(object value)
		{
			string str = value as string;
			double? d;
			if (String.IsNullOrEmpty(str))
				d = null;
			else
			{
				if (!ModifySheetMetalBendAllowanceCommand.TryParseLengthArgument(this, str, out d))
					return;
			}
			foreach (ISheetMetalJunction junction in Targets)
			{
				this.session.ExecuteCommand(new ModifySheetMetalBendAllowanceCommand(
					InteractionWindow.ActiveWindow, CollectionHelper.Create(
					junction), d));
			}
		}

		/// <summary>
		/// Unlike the allowance and deduction getters, only command errors are caught here, not
		/// bend table load errors.
		/// </summary>
		private object GetSheetMetalBendArcAngle()
		{
			try
			{
                string s = SheetMetalPropertiesHelper.GetCommonBendArcAngle(this, Targets);
				bendArcAngleErrorShown = false;
				return s;
			}
			catch (CommandException cex)
			{
				if (!bendArcAngleErrorShown)
					Session.Current.StatusQueue.ReportStatus(cex.Message);
			}
			bendArcAngleErrorShown = true;
			return null;
		}

		private void SetSheetMetalBendArcAngle(object value)
		{
			double angle;
			// The value is cast to string. A string that does not parse as an angle leaves the
			// junctions unchanged.
			if (!Angle.Parse((string)value, out angle))
				return;
			// The command also receives the secondary selection of the active window's root
			// context.
			session.ExecuteCommand(
				new ModifySheetMetalJunctionAngleCommand(InteractionWindow.ActiveWindow, Targets,
				angle, ((IHasSelection)(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext)).SecondarySelection));
		}

        /// <summary>
        /// Catches command errors with the same report-once flag pattern. The helper is called
        /// without this proxy.
        /// </summary>
        private object GetSheetMetalOverlapProportion()
        {
            try
            {
                string s = SheetMetalPropertiesHelper.GetCommonOverlapProportion(Targets);
                overlapProportionErrorShown = false;
                return s;
            }
            catch (CommandException cex)
            {
                if (!overlapProportionErrorShown)
                    Session.Current.StatusQueue.ReportStatus(cex.Message);
            }
            overlapProportionErrorShown = true;
            return null;
        }

        /// <summary>
        /// A value that fails to parse as a proportion is ignored. Otherwise one command covers all
        /// targets.
        /// </summary>
        private void SetSheetMetalOverlapProportion(object value)
        {
            double proportion;
            if (!ModifySheetMetalJunctionOverlapProportionCommand.TryParseProportionArgument(value as string, out proportion))
                return;
            session.ExecuteCommand(
                new ModifySheetMetalJunctionOverlapProportionCommand(InteractionWindow.ActiveWindow, Targets, proportion));
        }

        /// <summary>
        /// Returns null after a command error, reporting it once per run of failures.
        /// </summary>
        private object GetSheetMetalJunctionGap()
        {
            try
            {
                string s = SheetMetalPropertiesHelper.GetCommonJunctionGap(this, Targets);
                junctionGapErrorShown = false;
                return s;
            }
            catch (CommandException cex)
            {
                if (!junctionGapErrorShown)
                    Session.Current.StatusQueue.ReportStatus(cex.Message);
            }
            junctionGapErrorShown = true;
            return null;
        }

        /// <summary>
        /// Parsing also receives the targets. A failed parse returns before any command runs.
        /// </summary>
        private void SetSheetMetalJunctionGap(object value)
        {
			double d;
			if (!ModifySheetMetalJunctionGapCommand.TryParseLengthArgument(Targets, this, value as string, out d))
                return;
			else
				session.ExecuteCommand(new ModifySheetMetalJunctionGapCommand(InteractionWindow.ActiveWindow, 
					Targets, d));
		}

		/// <summary>
		/// Catches both bend table load errors and command errors, sharing one flag between them.
		/// </summary>
		private object GetSheetMetalBendDeduction()
		{
			try
			{
                string s = SheetMetalPropertiesHelper.GetCommonBendDeduction(this, Targets);
				bendDeductionErrorShown = false;
				return s;
			}
			catch (BendTableLoadException bex)
			{
				if (!bendDeductionErrorShown)
					Session.Current.StatusQueue.ReportStatus(bex.Message);
			}
			catch (CommandException cex)
			{
				if (!bendDeductionErrorShown)
					Session.Current.StatusQueue.ReportStatus(cex.Message);
			}
			bendDeductionErrorShown = true;
			return null;
		}

		/// <summary>
		/// Parsing the text and running the command are both left to the helper, which receives the
		/// raw text or null.
		/// </summary>
		private void SetSheetMetalBendDeduction(object value)
		{
            SheetMetalPropertiesHelper.SetBendDeduction(session, this, Targets, value as string);
		}

        /// <summary>
        /// Pairs display text with a numeric width. A default struct has notEmpty false, so IsEmpty
        /// is true and ToString gives an empty string. Equality needs identical text, lengths equal
        /// within Accuracy.EqualLengths, and the same emptiness.
        /// </summary>
        [TypeConverter(typeof(VeeDieWidthWrapperTypeConverter))]
        private struct VeeDieWidthWrapper
        {
            private readonly string stringValue;
            private readonly double value;
            private readonly bool notEmpty;

            public VeeDieWidthWrapper(string stringValue, double value)
            {
                this.notEmpty = true;
                this.stringValue = stringValue;
                this.value = value;
            }

            public string StringValue { get { return stringValue; } }

            public double Value { get { return value; } }

            public bool IsEmpty { get { return !notEmpty; } }

            public override string ToString()
            {
                return stringValue ?? string.Empty;
            }

            public override int GetHashCode()
            {
                return value.GetHashCode() ^ (stringValue ?? string.Empty).GetHashCode() ^ IsEmpty.GetHashCode();
            }

            public static bool operator ==(VeeDieWidthWrapper first, VeeDieWidthWrapper second)
            {
                return first.stringValue == second.stringValue &&
                    Accuracy.EqualLengths(first.value, second.value) && first.IsEmpty == second.IsEmpty;
            }

            public static bool operator !=(VeeDieWidthWrapper first, VeeDieWidthWrapper second)
            {
                return !(first == second);
            }

            public override bool Equals(object obj)
            {
                return (obj is VeeDieWidthWrapper && this == (VeeDieWidthWrapper)obj);
            }
        }

        /// <summary>
        /// Reads plain text as a length in default units. Reads "text;number" as display text plus
        /// an invariant-culture number. Any other string goes to the base converter. Exceptions are
        /// logged and then rethrown.
        /// </summary>
        private class VeeDieWidthWrapperTypeConverter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                    return true;
                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                try
                {
                    string str = value as string;
                    if (str != null)
                    {
                        // One part means typed input. Two parts match the form written by
                        // ConvertTo, so a wrapper ("W", 2.5) written as "W;2.5" reads back as the
                        // same text and value.
                        string[] strings = str.Split(';');
                        if (strings.Length == 1)
                        {
                            double dValue;
                            // If the length fails to parse, control falls through to the base
                            // converter, which handles the failure.
                            if (Length.Parse(strings[0], Numeric.Units.Default, out dValue))
                                return new VeeDieWidthWrapper(strings[0], dValue);
                        }
                        else if (strings.Length == 2)
                        {
                            return new VeeDieWidthWrapper(strings[0],
                                double.Parse(strings[1], CultureInfo.InvariantCulture));
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
                catch (Exception ex)
                {
                    StringHelper.LogSevereConversionError(value, typeof(VeeDieWidthWrapper), culture, ex);
                    throw;
                }
            }

            /// <summary>
            /// Only string output in invariant culture uses the "text;number" form. Other cultures
            /// or target types go to the base converter, which works from the display text.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) &&
                    culture == CultureInfo.InvariantCulture)
                {
                    VeeDieWidthWrapper wrapper = (VeeDieWidthWrapper)value;
                    return String.Format("{0};{1}", wrapper.StringValue,
                        wrapper.Value.ToString(CultureInfo.InvariantCulture));
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        /// <summary>
        /// Gives each proxy member its resource display name, covering all seven enum values.
        /// </summary>
        private class JunctionTypeProxyTypeConverter : MappedEnumConverter
        {
            public JunctionTypeProxyTypeConverter()
            {
                AddMapping(JunctionTypeProxy.Bend, Resources.Bend);
                AddMapping(JunctionTypeProxy.FullOverlap, Resources.FullOverlap);
                AddMapping(JunctionTypeProxy.PartialOverlap, Resources.PartialOverlap);
                AddMapping(JunctionTypeProxy.NoOverlap, Resources.NoOverlap);
                AddMapping(JunctionTypeProxy.Sharp, Resources.Sharp);
                AddMapping(JunctionTypeProxy.Flange, Resources.Flange);
                AddMapping(JunctionTypeProxy.None, Resources.None);
            }
        }
        /// <summary>
        /// Returns null when the junctions disagree, and an empty wrapper when they agree on no
        /// width. Otherwise it returns a wrapper whose text is formatted in this proxy's units.
        /// </summary>
        private object GetSheetMetalVeeDieWidth()
        {
            double? value;
            if (CollectionHelper.TryGetCommonValue(WalkLiveTargetMasters(),
                bend => bend.VeeDieWidth, out value) == false)
                return null;
            if (!value.HasValue)
                return new VeeDieWidthWrapper();
            return new VeeDieWidthWrapper(Length.Format(value.Value, Units), value.Value);
        }

        /// <summary>
        /// Null and non-wrapper values are ignored. For a non-empty wrapper only its numeric value
        /// is applied; the text is not used.
        /// </summary>
        private void SetSheetMetalVeeDieWidth(object value)
        {
            if (value == null)
                return;
            if (!(value is VeeDieWidthWrapper))
                return;
            VeeDieWidthWrapper wrapper = (VeeDieWidthWrapper)value;
            if (wrapper.IsEmpty)
            {
                SheetMetalPropertiesHelper.ClearVeeDieWidth(session, this, Targets);
            }
            else
            {
                SheetMetalPropertiesHelper.SetVeeDieWidth(session, this, Targets, wrapper.Value);
            }
        }

        /// <summary>
        /// The bend steps text comes from the helper over all targets.
        /// </summary>
        private object GetSheetMetalBendSteps()
        {
            return SheetMetalPropertiesHelper.GetCommonBendSteps(this, Targets);
        }

        /// <summary>
        /// The raw text, or null for a non-string value, goes to the helper, which validates it and
        /// issues the change.
        /// </summary>
        private void SetSheetMetalBendSteps(object value)
        {
            SheetMetalPropertiesHelper.SetSheetMetalBendSteps(session, this, Targets, value as string);
        }

        /// <summary>
        /// The session set by the constructor runs this proxy's commands. Status messages go
        /// through Session.Current instead.
        /// </summary>
        private readonly ISession session;
        /// <summary>
        /// Each flag serves one getter and records whether its current run of failures has already
        /// been reported. bendRadiusErrorShown instead marks the constructor's initial read.
        /// </summary>
        private bool bendRadiusErrorShown = false;
        private bool bendAllowanceErrorShown = false;
        private bool bendArcAngleErrorShown = false;
        private bool overlapProportionErrorShown = false;
        private bool junctionGapErrorShown = false;
        private bool bendDeductionErrorShown = false;
	}
}
