/*
 * Exposes sheet metal hems in a property grid through a proxy built over a collection of hems. The
 * proxy adds a hem-type entry, which is made read-only when any target master is a continuous hem,
 * then one entry per hem parameter, then bend allowance and bend deduction entries. Reads compute
 * a value shared across the targets, looking through each occurrence to its master for allowance
 * and deduction, and writes are parsed and sent as one command per hem through the session. The
 * parameter converter supplies the display names used for the parameter entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Collections;
namespace OblaLio
{
    /// <summary>
    /// Display names for hem parameters; RadialHoleDiameter is shown with the general Diameter
    /// text.
    /// </summary>
    internal class SheetMetalHemParameterTypeTypeConverter : MappedEnumConverter
    {
        public SheetMetalHemParameterTypeTypeConverter()
        {
            this.AddMapping(SheetMetalHemParameterType.Gap, Properties.Resources.Gap);
            this.AddMapping(SheetMetalHemParameterType.Height, Properties.Resources.Height);
            this.AddMapping(SheetMetalHemParameterType.Length, Properties.Resources.Length);
            this.AddMapping(SheetMetalHemParameterType.RadialHoleDiameter, Properties.Resources.Diameter);
        }
    }

    public sealed class SheetMetalHemPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalHem, SheetMetalHemParameterType>
    {
        /// <summary>
        /// Executes every modify command this proxy issues, and is passed on to refreshed copies.
        /// </summary>
        private readonly ISession session;

        public SheetMetalHemPropertiesProxy(ISession session, ICollection<ISheetMetalHem> hems, bool modifiesDocument)
            : base(hems, modifiesDocument)
        {
            this.session= session;

            PropertyData hemTypePropertyData = new PropertyData(
                "Hem Type",
                OblaLio.Properties.Resources.SheetMetalHemType,
                typeof(SheetMetalHemType),
                OblaLio.Properties.Resources.SheetMetalGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                null,
                typeof(SheetMetalHemTypeConverter),
                this.GetHemType(),
                this.SetHemType,
                this.GetHemType,
                null,
                false,
                OblaLio.Properties.Resources.ChangeSheetMetalHemType);

            // The scan stops at the first continuous hem, so a single continuous hem in the
            // selection locks the hem type for every target.
            foreach (ISheetMetalHem hem in TargetMasters)
            {
                if (SheetMetalHem.IsContinuousHem(hem))
                {
                    // Replaces the entry's attributes with ReadOnlyAttribute.Yes alone.
                    hemTypePropertyData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    break;
                }
            }

            // Properties are appended in this order: hem type, parameters, bend allowance, bend
            // deduction.
            this.Properties.Add(hemTypePropertyData);
            // No parameter type is skipped here; every enum value is passed to TryAddProperty.
            foreach (SheetMetalHemParameterType paramType in Enum.GetValues(typeof(SheetMetalHemParameterType)))
                this.TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertHemParameterTypeToString(paramType), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.ChangeHemParameter);

            this.TryAddHemBendAllowance();
            this.TryAddHemBendDeduction();
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ISheetMetalHem> refreshedTargets = this.GetLiveTargets();
            // Returns null rather than an empty proxy when none of the hems are still live.
            if (refreshedTargets.Count == 0)
                return null;
            return new SheetMetalHemPropertiesProxy(session, refreshedTargets, this.ModifiesDocument);
        }

        private static string ConvertHemParameterTypeToString(SheetMetalHemParameterType value)
        {
            SheetMetalHemParameterTypeTypeConverter typeConverter = new SheetMetalHemParameterTypeTypeConverter();
            return typeConverter.ConvertToString(value);
        }

        protected override void SetParameter(SheetMetalHemParameterType paramType, ISheetMetalHem eval, String value)
        {
            double length;
            // Text that Length.Parse cannot read in the proxy's units is dropped silently, and no
            // command is issued.
            if (!Length.Parse(value, this.Units, out length))
                return;

            IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> dictionary= new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue>();
            // The dictionary holds only the edited parameter, and the command gets null in the
            // hem-type slot.
            dictionary.Add(paramType, new SheetMetalObjectLengthParameterValue(length));

            this.session.ExecuteCommand(new ModifySheetMetalHemCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection<ISheetMetalHem>(eval), null, dictionary));
        }

        private void TryAddHemBendAllowance()
        {
            // Typed as string so the setter receives raw text, which lets an empty entry be
            // handled apart from a parsed length.
            PropertyData bendAllowancePropertyData = new PropertyData(
                "Bend Allowance",
                OblaLio.Properties.Resources.SheetMetalBendAllowance,
                typeof(String),
                OblaLio.Properties.Resources.SheetMetalGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                this.GetSheetMetalHemBendAllowance(),
                this.SetSheetMetalHemBendAllowance,
                this.GetSheetMetalHemBendAllowance,
                null,
                OblaLio.Properties.Resources.ChangeSheetMetalHemBendAllowance);

            // Shows the entry in bold when GetCommonValue over the live target masters'
            // BendAllowanceOverride returns a non-null value.
            bendAllowancePropertyData.ShowAsBoldDelegate = delegate(object value)
            {
                return PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(),
                    hem => hem.BendAllowanceOverride) != null;
            };

            this.Properties.Add(bendAllowancePropertyData);
        }

        private void TryAddHemBendDeduction()
        {
            PropertyData bendDeductionPropertyData = new PropertyData(
                "Bend Deduction",
                OblaLio.Properties.Resources.SheetMetalBendDeduction,
                typeof(String),
                OblaLio.Properties.Resources.SheetMetalGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                this.GetSheetMetalHemBendDeduction(),
                this.SetSheetMetalHemBendDeduction,
                this.GetSheetMetalHemBendDeduction,
                null,
                OblaLio.Properties.Resources.ChangeSheetMetalHemBendDeduction);

            bendDeductionPropertyData.ShowAsBoldDelegate = delegate(object value)
            {
                return PropertiesHelper.GetCommonValue(WalkLiveTargetMasters(),
                    hem => hem.BendAllowanceOverride) != null;
            };

            this.Properties.Add(bendDeductionPropertyData);
        }

        /// <summary>
        /// For each occurrence the master's override is used if present, else its computed
        /// BendDeduction, and TryGetDoubleCommonValue compares these within Accuracy.FitTolerance;
        /// failure or a missing value returns null.
        /// </summary>
        private String GetCommonHemBendDeduction(IHasUnits context, ICollection<ISheetMetalHem> hems)
        {
            double ? commonValue;
            if (!PropertiesHelper.TryGetDoubleCommonValue(hems, 
                delegate(ISheetMetalHem hemOcc)
                {
                    ISheetMetalHem hem = Occurrence.GetMaster(hemOcc);
                    if (hem.BendDeductionOverride.HasValue)
                        return hem.BendDeductionOverride.Value;
                    return hem.BendDeduction;
                }, 
                Accuracy.FitTolerance, out commonValue))
                return null;
            if (!commonValue.HasValue)
                return null;
            // DefaultAllowNegative keeps the sign, so a deduction of -0.5 is shown as a negative
            // length.
            return Length.Format(commonValue.Value, this, Length.FormatOptions.DefaultAllowNegative);
        }

        private String GetCommonHemBendAllowance(IHasUnits context, ICollection<ISheetMetalHem> hems)
        {
            double ? commonValue;
            if (!PropertiesHelper.TryGetDoubleCommonValue(hems, 
                delegate(ISheetMetalHem hemOcc)
                {
                    // Allowance uses the same rule as deduction: the master's override if it has
                    // one, else its computed BendAllowance.
                    ISheetMetalHem hem= Occurrence.GetMaster(hemOcc);
                    if (hem.BendAllowanceOverride.HasValue)
                        return hem.BendAllowanceOverride.Value;
                    return hem.BendAllowance;
                }, 
                Accuracy.FitTolerance, out commonValue))
                return null;
            if (!commonValue.HasValue)
                return null;
            // The absolute value is formatted, so allowances of -1.2 and 1.2 both display as the
            // length 1.2.
            return Length.Format(Math.Abs(commonValue.Value), context);
        }

        private object GetSheetMetalHemBendDeduction()
        {
            // Reads always use this.Targets, with the proxy itself as the units context.
            return this.GetCommonHemBendDeduction(this, this.Targets);
        }

        private object GetSheetMetalHemBendAllowance()
        {
            return this.GetCommonHemBendAllowance(this, this.Targets);
        }

        private void SetSheetMetalHemBendAllowance(object value)
        {
            string strAllowance = value as string;

            double? allowance;
            // A null, empty or non-string value becomes a null allowance that is still sent to the
            // commands; text the parser rejects ends the setter with no command issued.
            if (string.IsNullOrEmpty(strAllowance))
                allowance = null;
            else if (!ModifySheetMetalBendAllowanceCommand.TryParseLengthArgument(
                this, strAllowance, out allowance))
                return;

            // One command per hem, each over a single-element collection.
            foreach (ISheetMetalHem hem in this.Targets)
            {
                this.session.ExecuteCommand(new ModifySheetMetalHemBendAllowanceCommand(
                    InteractionWindow.ActiveWindow, 
                    CollectionHelper.Collection(hem), allowance));
            }
        }

        private void SetSheetMetalHemBendDeduction(object value)
        {
            String strDeduction = value as String;

            double? deduction;
            // Same handling as the allowance setter: null or empty text gives null, and
            // unparseable text issues nothing.
            if (String.IsNullOrEmpty(strDeduction))
                deduction = null;
            else if (!ModifySheetMetalBendDeductionCommand.TryParseLengthArgument(
                this, strDeduction, out deduction))
                return;

            // Each target is taken as ISheetMetalBase and gets its own
            // ModifySheetMetalBendDeductionCommand.
            foreach (ISheetMetalBase hem in this.Targets)
                this.session.ExecuteCommand(new ModifySheetMetalBendDeductionCommand(
                    InteractionWindow.ActiveWindow,
                    CollectionHelper.Collection(hem), deduction));
        }

        private object GetHemType()
        {
            SheetMetalHemType ? commonValue;
            // Returns a null SheetMetalHemType? when TryGetCommonValue fails; otherwise returns
            // the common value it produced.
            if (!CollectionHelper.TryGetCommonValue(this.Targets, delegate(ISheetMetalHem hem)
            {
                return hem.Type;
            }, out commonValue))
                return (SheetMetalHemType ?)null;

            return commonValue;
        }

        private void SetHemType(object value)
        {
            SheetMetalHemType hemType = (SheetMetalHemType)value;
            // One command per hem, carrying the new type and a null parameter dictionary.
            foreach (ISheetMetalHem hem in this.Targets)
                this.session.ExecuteCommand(new ModifySheetMetalHemCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(hem), hemType, null));
        }
    }
}
