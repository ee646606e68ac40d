/*
 * Turns the sheet-metal junction settings of a set of evaluations into property-grid rows:
 * junction and relief type, inner radius, relief depth and width, bend allowance, bend deduction,
 * an optional vee die width and bend steps. The proxy reuses its parent proxy's Properties list
 * and targets, so the constructor appends its rows to the parent's list, and every getter and
 * setter reads the parent's Targets. Each accessor converts those targets to IEvaluation and
 * delegates to SheetMetalPropertiesHelper, with setters also passing the session. The vee die
 * width drop-down comes from ValidValues, which reads the targets' bend table. The allowance and
 * deduction getters report a failure once, then stay quiet until a read succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Commands.SheetMetal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Settings;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using System.Collections;

namespace OblaLio {
    public sealed class SheetMetalJunctionSubProxy<TEvaluation> : MultiObjectProxy<TEvaluation>, IStringValidValuesProvider<VeeDieWidthStringConverter>
        where TEvaluation : class, IEvaluation {
        readonly Session session;
        readonly MultiObjectProxy<TEvaluation> parentProxy;
        /// <summary>
        /// Set after an allowance read fails and cleared after one succeeds, so a run of failures
        /// produces a single status message.
        /// </summary>
        bool bendAllowanceErrorShown;
        bool bendDeductionErrorShown;

        public SheetMetalJunctionSubProxy(MultiObjectProxy<TEvaluation> parentProxy, Session session, ICollection<TEvaluation> nomFaces, bool modifiesDocument)
            : base(nomFaces, modifiesDocument, true, true) {
            // This is assigned before any Properties.Add call, because Properties returns the
            // parent's list.
            this.parentProxy = parentProxy;
            this.session = session;
            // Each delegate pair wraps the matching Set and Get method below. The junction-type
            // setter always passes SheetMetalCommandHelper.DefaultBendReliefType along with the
            // new type.
            Properties.Add(new PropertyData("Junction type", Resources.SheetMetalJunctionType, typeof(SheetMetalJunctionType), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(SheetMetalJunctionTypeConverter), GetSheetMetalJunctionType(),
                delegate(object value) { SetSheetMetalJunctionType(value); }, delegate() { return GetSheetMetalJunctionType(); }, null, false, Resources.ChangeSheetMetalJunctionType));
            Properties.Add(new PropertyData("Bend Relief Type", Resources.SheetMetalBendReliefType, typeof(SheetMetalBendReliefType), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(SheetMetalBendReliefTypeConverter), GetSheetMetalBendReliefType(),
            delegate(object value) { SetSheetMetalBendReliefType(value); }, delegate() { return GetSheetMetalBendReliefType(); }, null, false, Resources.ChangeSheetMetalBendReliefType));
            Properties.Add(new PropertyData("Inner Radius", Resources.SheetMetalInnerRadius, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendRadius(),
            delegate(object value) { SetSheetMetalBendRadius(value); }, delegate() { return GetSheetMetalBendRadius(); }, null, Resources.ChangeSheetMetalBendRadius));
            Properties.Add(new PropertyData("Bend Relief Depth", Resources.SheetMetalBendReliefDepth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendReliefDepth(),
            delegate(object value) { SetSheetMetalBendReliefDepth(value); }, delegate() { return GetSheetMetalBendReliefDepth(); }, null, Resources.ChangeSheetMetalBendReliefDepth));
            Properties.Add(new PropertyData("Bend Relief Width", Resources.SheetMetalBendReliefWidth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendReliefWidth(),
            delegate(object value) { SetSheetMetalBendReliefWidth(value); }, delegate() { return GetSheetMetalBendReliefWidth(); }, null, Resources.ChangeSheetMetalBendReliefWidth));
            PropertyData bendAllowance = new PropertyData("Bend Allowance", Resources.SheetMetalBendAllowance, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendAllowance(),
            delegate(object value) { SetSheetMetalBendAllowance(value); }, delegate() { return GetSheetMetalBendAllowance(); }, null, Resources.ChangeSheetMetalBendAllowance);
            // The row is shown bold when the helper finds a common override bend allowance for the
            // targets. The value argument is ignored.
            bendAllowance.ShowAsBoldDelegate = delegate(object value)
            {
                return SheetMetalPropertiesHelper.GetCommonOverrideBendAllowance(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets)) != null;
            };
            Properties.Add(bendAllowance);
            PropertyData bendDeduction = new PropertyData("Bend Deduction", Resources.SheetMetalBendDeduction, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendDeduction(),
            delegate(object value) { SetSheetMetalBendDeduction(value); }, delegate() { return GetSheetMetalBendDeduction(); }, null, Resources.ChangeSheetMetalBendDeduction);
            // Uses the same rule as the allowance row, applied to the override bend deduction.
            bendDeduction.ShowAsBoldDelegate = delegate(object value)
            {
                return SheetMetalPropertiesHelper.GetCommonOverrideBendDeduction(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets)) != null;
            };
            Properties.Add(bendDeduction);

            // The Vee Die Width row is added only when GetCommonSheetMetalBehavior returns a
            // behaviour with a non-empty BendTable name. This is decided once at construction, so
            // a later change to the table shows only on a new proxy.
            ISheetMetalBehavior commonBehavior = SheetMetalPropertiesHelper.GetCommonSheetMetalBehavior(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
            if (commonBehavior != null) {
                if (!string.IsNullOrEmpty(commonBehavior.BendTable)) {
                    Properties.Add(new PropertyData("Vee Die Width", Resources.SheetMetalVeeDieWidth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(VeeDieWidthStringConverter), GetSheetMetalVeeDieWidth(),
                        delegate(object value) { SetSheetMetalVeeDieWidth(value); }, delegate() { return GetSheetMetalVeeDieWidth(); }, null, false, Resources.ChangeSheetMetalVeeDieWidth));
                }
            }
            Properties.Add(new PropertyData("Bend Steps", Resources.SheetMetalBendSteps, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendSteps(),
            delegate(object value) { SetSheetMetalBendSteps(value); }, delegate() { return GetSheetMetalBendSteps(); }, null, Resources.ChangeSheetMetalBendSteps));
        }

        /// <summary>
        /// Properties, Targets and TargetMasters all forward to the parent, so the collection given
        /// to the constructor goes only to the base constructor, and the accessors here read the
        /// parent's targets.
        /// </summary>
        public override IList<PropertyData> Properties {
            get { return parentProxy.Properties; }
        }

        internal override ICollection<TEvaluation> Targets {
            get { return parentProxy.Targets; }
        }

        internal override ICollection<TEvaluation> TargetMasters {
            get { return parentProxy.TargetMasters; }
        }

        /// <summary>
        /// Left empty, so this proxy adds no debug rows of its own.
        /// </summary>
        protected override void AddDebugProperties() {
        }

        /// <summary>
        /// Returns null when GetLiveTargets is empty. In PropertyGridControl.UpdateContext, a null
        /// refreshed copy drops the proxy and triggers a rebuild.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy() {
            ICollection<TEvaluation> evaluations = GetLiveTargets();
            if (evaluations.Count == 0) {
                return null;
            }
            return new SheetMetalJunctionSubProxy<TEvaluation>(parentProxy, session, evaluations, ModifiesDocument);
        }

        ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues {
            get {
                // Lists each non-null width for the behaviour's thickness, formatted with
                // Length.Format in the proxy's Units, and then adds an empty entry so the width
                // can be cleared. Example: widths {12, null, 16} give two formatted entries
                // followed by the empty string. The list is empty when there is no common
                // behaviour, no table name, or no table found.
                try {
                    ISheetMetalBehavior commonBehavior = SheetMetalPropertiesHelper.GetCommonSheetMetalBehavior(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                    if (commonBehavior != null) {
                        if (!string.IsNullOrEmpty(commonBehavior.BendTable)) {
                            BendTable bendTable = BendTableDB.GetBendTable(commonBehavior.BendTable);
                            if (bendTable != null) {
                                IEnumerable<double?> widths = bendTable.GetCompensationVeeDieWidths(commonBehavior.Thickness);

                                List<string> result = new List<string>();
                                foreach (double width in widths.Where(w => w.HasValue)) {
                                    result.Add(Length.Format(width, Units));
                                }
                                // Add an option with empty value
                                result.Add(String.Empty);
                                return result;
                            }
                        }
                    }
                    return new List<string>();
                } catch (BendTableLoadException btlex) {
                    Session.Current.StatusQueue.ReportStatus(btlex.Message, StatusMessageType.Information);
                } catch (CommandException cmdex) {
                    Session.Current.StatusQueue.ReportStatus(cmdex.Message, StatusMessageType.Information);
                }
                return new List<string>();
            }
        }

        object GetSheetMetalJunctionType() {
            return SheetMetalPropertiesHelper.GetCommonJunctionType(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalJunctionType(object value) {
            // The value must be a SheetMetalJunctionType, or the cast throws.
            SheetMetalJunctionType junctionType = (SheetMetalJunctionType)value;
            SheetMetalPropertiesHelper.SetJunctionType(session, new CollectionConverter<TEvaluation, IEvaluation>(Targets), junctionType, SheetMetalCommandHelper.DefaultBendReliefType);
        }

        object GetSheetMetalBendReliefType() {
            return SheetMetalPropertiesHelper.GetCommonBendReliefType(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalBendReliefType(object value) {
            // As with the junction type, the value must already be the enum, or the cast throws.
            SheetMetalBendReliefType reliefType = (SheetMetalBendReliefType)value;
            SheetMetalPropertiesHelper.SetBendReliefType(session, new CollectionConverter<TEvaluation, IEvaluation>(Targets), reliefType);
        }

        object GetSheetMetalBendReliefDepth() {
            return SheetMetalPropertiesHelper.GetCommonBendReliefDepth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalBendReliefDepth(object value) {
            // A value that is not a string reaches the helper as null. This holds for every string
            // setter below.
            SheetMetalPropertiesHelper.SetBendReliefDepth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        object GetSheetMetalBendReliefWidth() {
            return SheetMetalPropertiesHelper.GetCommonBendReliefWidth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalBendReliefWidth(object value) {
            SheetMetalPropertiesHelper.SetBendReliefWidth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        object GetSheetMetalBendSteps() {
            return SheetMetalPropertiesHelper.GetCommonBendSteps(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalBendSteps(object value) {
            SheetMetalPropertiesHelper.SetSheetMetalBendSteps(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        object GetSheetMetalBendAllowance() {
            // If a read fails, the first failure is reported and null is returned. Later failures
            // return null silently, and a successful read re-arms the report. Example: fail, fail,
            // succeed, fail produces two status messages.
            try {
                string bendAllowance = SheetMetalPropertiesHelper.GetCommonBendAllowance(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                bendAllowanceErrorShown = false;
                return bendAllowance;
            } catch (BendTableLoadException btlex) {
                if (!bendAllowanceErrorShown) {
                    Session.Current.StatusQueue.ReportStatus(btlex.Message, StatusMessageType.Information);
                }
                bendAllowanceErrorShown = true;
                return null;
            } catch (CommandException cmdex) {
                if (!bendAllowanceErrorShown) {
                    Session.Current.StatusQueue.ReportStatus(cmdex.Message, StatusMessageType.Information);
                }
                bendAllowanceErrorShown = true;
                return null;
            }
        }

        void SetSheetMetalBendAllowance(object value) {
            SheetMetalPropertiesHelper.SetBendAllowance(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Follows the same report-once rule as the allowance getter, using its own flag.
        /// </summary>
        object GetSheetMetalBendDeduction() {
            try {
                string radiusReduction = SheetMetalPropertiesHelper.GetCommonBendDeduction(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                bendDeductionErrorShown = false;
                return radiusReduction;
            } catch (BendTableLoadException btlex) {
                if (!bendDeductionErrorShown) {
                    Session.Current.StatusQueue.ReportStatus(btlex.Message, StatusMessageType.Information);
                }
                bendDeductionErrorShown = true;
                return null;
            } catch (CommandException cmdex) {
                if (!bendDeductionErrorShown) {
                    Session.Current.StatusQueue.ReportStatus(cmdex.Message, StatusMessageType.Information);
                }
                bendDeductionErrorShown = true;
                return null;
            }
        }

        void SetSheetMetalBendDeduction(object value) {
            SheetMetalPropertiesHelper.SetBendDeduction(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        object GetSheetMetalBendRadius() {
            return SheetMetalPropertiesHelper.GetCommonBendRadius(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalBendRadius(object value) {
            SheetMetalPropertiesHelper.SetBendRadius(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        object GetSheetMetalVeeDieWidth() {
            return SheetMetalPropertiesHelper.GetCommonVeeDieWidth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        void SetSheetMetalVeeDieWidth(object value) {
            // The vee die width is written through the helper's LegacySetVeeDieWidth, unlike the
            // other setters.
            SheetMetalPropertiesHelper.LegacySetVeeDieWidth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }
    }
}
