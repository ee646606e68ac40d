using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Enums;
using OblaLio.Geometry;
using OblaLio.InstancingGeometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class VeeDieWidthStringConverter : ValidValuesStringConverter
    {
        #region Constructors

        #endregion
    }

    /// <summary>
    /// [This is a legacy class]
    /// This class manages the properties of junctions for sheet metal properties.
    /// </summary>
    public sealed class LegacySheetMetalJunctionSubProxy<TEvaluation> : MultiObjectProxy<TEvaluation>, IStringValidValuesProvider<VeeDieWidthStringConverter> where TEvaluation : class,IEvaluation
    {
        #region Fields

        private readonly ISession session;
        private readonly MultiObjectProxy<TEvaluation> parentProxy;
        #endregion

        #region Overrides

        /// <summary>
        /// Properties, Targets and TargetMasters all come from the parent proxy, so the rows added
        /// in the constructor end up in the parent's list, and every getter and setter acts on the
        /// parent's targets, not on the faces passed to the base constructor.
        /// </summary>
        public override IList<PropertyData> Properties
        {
            get { return parentProxy.Properties; }
        }

        internal override ICollection<TEvaluation> Targets
        {
            get { return parentProxy.Targets; }
        }

        internal override ICollection<TEvaluation> TargetMasters
        {
            get { return parentProxy.TargetMasters; }
        }

        protected override void AddDebugProperties()
        {
        }

        #endregion

        #region Inits

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacySheetMetalJunctionSubProxy{TEvaluation}"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="nomFaces">A collection of instance and masters faces</param>
        public LegacySheetMetalJunctionSubProxy(MultiObjectProxy<TEvaluation> parentProxy, ISession session, ICollection<TEvaluation> nomFaces, bool modifiesDocument)
            : base(nomFaces, modifiesDocument, true, true)
        {
            // The parent must be assigned before any Properties.Add, because Properties reads
            // parentProxy and would otherwise be null.
            this.parentProxy = parentProxy;
            this.session = session;
            // Each initial value is read when the row is built, so a getter that fails here
            // reports its warning during construction.
            Properties.Add(new PropertyData("Junction type", Resources.SheetMetalJunctionType, typeof(SheetMetalJunctionType), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(SheetMetalJunctionTypeConverter), GetSheetMetalJunctionType(), SetSheetMetalJunctionType, GetSheetMetalJunctionType, null, false, Resources.ChangeSheetMetalJunctionType));
            Properties.Add(new PropertyData("Bend Relief Type", Resources.SheetMetalBendReliefType, typeof(SheetMetalBendReliefType), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(SheetMetalBendReliefTypeConverter), GetSheetMetalBendReliefType(), SetSheetMetalBendReliefType, GetSheetMetalBendReliefType, null, false, Resources.ChangeSheetMetalBendReliefType));
            Properties.Add(new PropertyData("Inner Radius", Resources.SheetMetalInnerRadius, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendRadius(), SetSheetMetalBendRadius, GetSheetMetalBendRadius, null, Resources.ChangeSheetMetalBendRadius));
            Properties.Add(new PropertyData("Bend Relief Depth", Resources.SheetMetalBendReliefDepth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendReliefDepth(), SetSheetMetalBendReliefDepth, GetSheetMetalBendReliefDepth, null, Resources.ChangeSheetMetalBendReliefDepth));
            Properties.Add(new PropertyData("Bend Relief Width", Resources.SheetMetalBendReliefWidth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendReliefWidth(), SetSheetMetalBendReliefWidth, GetSheetMetalBendReliefWidth, null, Resources.ChangeSheetMetalBendReliefWidth));
            PropertyData bendAllowanceProp = new PropertyData("Bend Allowance", Resources.SheetMetalBendAllowance, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendAllowance(), SetSheetMetalBendAllowance, GetSheetMetalBendAllowance, null, Resources.ChangeSheetMetalBendAllowance);
            // Bold marks that all targets share an explicit bend allowance override rather than a
            // derived value.
            bendAllowanceProp.ShowAsBoldDelegate = delegate (object value) { return SheetMetalPropertiesHelper.GetCommonOverrideBendAllowance(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets)).HasValue; };
            Properties.Add(bendAllowanceProp);
            PropertyData bendDeductionProp = new PropertyData("Bend Deduction", Resources.SheetMetalBendDeduction, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendDeduction(), SetSheetMetalBendDeduction, GetSheetMetalBendDeduction, null, Resources.ChangeSheetMetalBendDeduction);
            bendDeductionProp.ShowAsBoldDelegate = delegate (object value) { return SheetMetalPropertiesHelper.GetCommonOverrideBendDeduction(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets)).HasValue; };
            Properties.Add(bendDeductionProp);
            // Check if the bend allowance behavior is a bend table behavior
            ISheetMetalBehavior behavior = SheetMetalPropertiesHelper.GetCommonSheetMetalBehavior(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
            // Vee Die Width only makes sense when the shared behavior names a bend table, so the
            // row is added only then; the set of rows is fixed for this instance, and a behavior
            // change shows up only in a refreshed copy.
            if (behavior != null && !string.IsNullOrEmpty(behavior.BendTable))
            {
                // If it is, show the Vee Die Width property
                Properties.Add(new PropertyData("Vee Die Width", Resources.SheetMetalVeeDieWidth, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, null, typeof(VeeDieWidthStringConverter), GetSheetMetalVeeDieWidth(), SetSheetMetalVeeDieWidth, GetSheetMetalVeeDieWidth, null, false, Resources.ChangeSheetMetalVeeDieWidth));
            }
            Properties.Add(new PropertyData("Bend Steps", Resources.SheetMetalBendSteps, typeof(string), Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalBendSteps(), SetSheetMetalBendSteps, GetSheetMetalBendSteps, null, Resources.ChangeSheetMetalBendSteps));
        }

        /// <summary>
        /// Creates the refreshed copy.
        /// </summary>
        /// <returns></returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // Returns null when no target is still live, so the caller can drop the proxy rather
            // than show an empty one.
            ICollection<TEvaluation> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;

            // The copy shares the same parent, so it adds a second set of rows to the parent's
            // list.
            return new LegacySheetMetalJunctionSubProxy<TEvaluation>(parentProxy, session, liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// The Vee Die Width dropdown is filled from the bend table named by the behavior common to
        /// all targets, filtered by that behavior's thickness.
        /// </summary>
        System.Collections.ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues
        {
            get
            {
                try
                {
                    ISheetMetalBehavior behavior = SheetMetalPropertiesHelper.GetCommonSheetMetalBehavior(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                    if (behavior != null && !string.IsNullOrEmpty(behavior.BendTable))
                    {
                        BendTable bendTable = BendTableDB.GetBendTable(behavior.BendTable);
                        if (bendTable != null)
                        {
                            List<string> veeDieWidths = new List<string>();
                            foreach (double? compensation in bendTable.GetCompensationVeeDieWidths(behavior.Thickness))
                            {
                                // Entries without a value are skipped, so the list holds only
                                // widths that can be formatted in the current units.
                                if (compensation.HasValue)
                                {
                                    veeDieWidths.Add(Numeric.Length.Format(compensation.Value, Units, false));
                                }
                            }

                            // An empty entry is always appended last so the user can clear the vee
                            // die width rather than only pick a table value.
                            veeDieWidths.Add(string.Empty);

                            return veeDieWidths;
                        }
                    }
                }
                catch (BendTableLoadException ex)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }
                catch (CommandException ex)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }

                // Reached when targets share no behavior, the behavior has no bend table, the
                // table is missing or loading failed; the dropdown is then empty, without even the
                // blank entry.
                return new List<string>();
            }
        }

        #endregion

        #region Private Methds
        /// <summary>
        /// Gets the sheet metal junction type.
        /// </summary>
        /// <returns>The sheet metal junction type, or null if there are multiple junction types</returns>
        private object GetSheetMetalJunctionType()
        {
            return SheetMetalPropertiesHelper.GetCommonJunctionType(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the type of the sheet metal junction.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalJunctionType(object value)
        {
            // The value must be a SheetMetalJunctionType; a null or mixed value from the grid
            // would make this unboxing throw.
            SheetMetalJunctionType junctionType = (SheetMetalJunctionType)value;
            // Changing the junction type also resets the relief to the default bend relief type.
            SheetMetalPropertiesHelper.SetJunctionType(session, new CollectionConverter<TEvaluation, IEvaluation>(Targets), junctionType, SheetMetalCommandHelper.DefaultBendReliefType);
        }

        /// <summary>
        /// Gets the type of the sheet metal bend relief.
        /// </summary>
        /// <returns>The junction relief type or null if there are multiple choices</returns>
        private object GetSheetMetalBendReliefType()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefType(new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the type of the sheet metal bend relief.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendReliefType(object value)
        {
            SheetMetalBendReliefType reliefType = (SheetMetalBendReliefType)value;
            SheetMetalPropertiesHelper.SetBendReliefType(session, new CollectionConverter<TEvaluation, IEvaluation>(Targets), reliefType);
        }

        /// <summary>
        /// Gets the sheet metal bend relief depth.
        /// </summary>
        /// <returns></returns>
        private object GetSheetMetalBendReliefDepth()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefDepth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the sheet metal bend relief depth.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendReliefDepth(object value)
        {
            // A value that is not a string becomes null before it reaches the helper.
            SheetMetalPropertiesHelper.SetBendReliefDepth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Gets the sheet metal bend relief width.
        /// </summary>
        /// <returns></returns>
        private object GetSheetMetalBendReliefWidth()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefWidth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the sheet metal bend relief width.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendReliefWidth(object value)
        {
            SheetMetalPropertiesHelper.SetBendReliefWidth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Gets the sheet metal bend steps.
        /// </summary>
        /// <returns>The sheet metal bend steps</returns>
        private object GetSheetMetalBendSteps()
        {
            return SheetMetalPropertiesHelper.GetCommonBendSteps(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the sheet metal bend steps.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendSteps(object value)
        {
            SheetMetalPropertiesHelper.SetSheetMetalBendSteps(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Set after the first failed read and cleared after the next good one, so a failing bend
        /// table gives one warning rather than one on every grid refresh.
        /// </summary>
        private bool bendAllowanceErrorShown = false;
        /// <summary>
        /// Gets the sheet metal bend allowance.
        /// </summary>
        /// <returns>The sheet metal bend allowance</returns>
        private object GetSheetMetalBendAllowance()
        {
            try
            {
                object result = SheetMetalPropertiesHelper.GetCommonBendAllowance(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                bendAllowanceErrorShown = false;
                return result;
            }
            catch (BendTableLoadException ex)
            {
                // Only the first failure in a run is reported; a later success re-arms the
                // warning.
                if (!bendAllowanceErrorShown)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }
                bendAllowanceErrorShown = true;
            }
            catch (CommandException ex)
            {
                if (!bendAllowanceErrorShown)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }
                bendAllowanceErrorShown = true;
            }

            // Null is shown as a blank value when the allowance could not be read.
            return null;
        }

        /// <summary>
        /// Sets the sheet metal bend allowance.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendAllowance(object value)
        {
            SheetMetalPropertiesHelper.SetBendAllowance(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Works like bendAllowanceErrorShown but is kept separately, so an allowance failure does
        /// not hide a deduction warning.
        /// </summary>
        private bool bendDeductionErrorShown = false;
        /// <summary>
        /// Gets the sheet metal bend deduction.
        /// </summary>
        /// <returns>The sheet metal bend deduction</returns>
        private object GetSheetMetalBendDeduction()
        {
            try
            {
                object result = SheetMetalPropertiesHelper.GetCommonBendDeduction(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
                bendDeductionErrorShown = false;
                return result;
            }
            catch (BendTableLoadException ex)
            {
                if (!bendDeductionErrorShown)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }
                bendDeductionErrorShown = true;
            }
            catch (CommandException ex)
            {
                if (!bendDeductionErrorShown)
                {
                    Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Warning);
                }
                bendDeductionErrorShown = true;
            }

            return null;
        }

        /// <summary>
        /// Sets the sheet metal bend deduction.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendDeduction(object value)
        {
            SheetMetalPropertiesHelper.SetBendDeduction(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Gets the sheet metal bend radius
        /// </summary>
        /// <returns>The sheet metal bend radius</returns>
        private object GetSheetMetalBendRadius()
        {
            return SheetMetalPropertiesHelper.GetCommonBendRadius(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the sheet metal bend radius.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalBendRadius(object value)
        {
            SheetMetalPropertiesHelper.SetBendRadius(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }

        /// <summary>
        /// Gets the sheet metal vee die width
        /// </summary>
        /// <returns>The junction Vee Die Width</returns>
        private object GetSheetMetalVeeDieWidth()
        {
            return SheetMetalPropertiesHelper.GetCommonVeeDieWidth(this, new CollectionConverter<TEvaluation, IEvaluation>(Targets));
        }

        /// <summary>
        /// Sets the sheet metal vee die width.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSheetMetalVeeDieWidth(object value)
        {
            // Goes through the legacy setter, unlike the other setters here.
            SheetMetalPropertiesHelper.LegacySetVeeDieWidth(session, this, new CollectionConverter<TEvaluation, IEvaluation>(Targets), value as string);
        }
        #endregion
    }
}
