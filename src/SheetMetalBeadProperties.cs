/*
 * Exposes sheet metal beads in a property grid: a proxy built over a collection of beads publishes
 * a bead-type entry and one entry per bead parameter, and turns each edit into a
 * ModifySheetMetalBeadCommand run through the session it was given. Two mapped-enum converters
 * supply the display text for the bead type and for the parameter names. Values are read from the
 * current targets, and CreateRefreshedCopy rebuilds the proxy over whichever targets are still
 * live.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Maps SheetMetalBeadType values to display strings; only Circular has a mapping here.
    /// </summary>
    public class SheetMetalBeadTypeConverter : MappedEnumConverter
    {
        public SheetMetalBeadTypeConverter()
        {
            this.AddMapping(SheetMetalBeadType.Circular, Properties.Resources.Circular);
        }
    }

    internal class SheetMetalBeadParameterTypeTypeConverter : MappedEnumConverter
    {
        public SheetMetalBeadParameterTypeTypeConverter()
        {
            this.AddMapping(SheetMetalBeadParameterType.Radius, Properties.Resources.Radius);
            this.AddMapping(SheetMetalBeadParameterType.Height, Properties.Resources.Height);
            this.AddMapping(SheetMetalBeadParameterType.RoundRadius, Properties.Resources.RoundRadius);
        }
    }

    public sealed class SheetMetalBeadPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalBead, SheetMetalBeadParameterType>
    {
        /// <summary>
        /// Executes every modify command this proxy issues, and is handed on unchanged to refreshed
        /// copies.
        /// </summary>
        private readonly ISession session;

        public SheetMetalBeadPropertiesProxy(ISession session, ICollection<ISheetMetalBead> beads, bool modifiesDocument)
            : base(beads, modifiesDocument)
        {
            this.session = session;

            // GetBeadType is called once here for the initial value and is also registered as the
            // getter, so later reads see the targets' current type.
            this.Properties.Add(new PropertyData(
                "Bead Type",
                OblaLio.Properties.Resources.SheetMetalBeadType,
                typeof(SheetMetalBeadType),
                OblaLio.Properties.Resources.SheetMetalGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                null,
                typeof(SheetMetalBeadTypeConverter),
                this.GetBeadType(),
                this.SetBeadType,
                this.GetBeadType,
                null,
                false,
                OblaLio.Properties.Resources.ChangeSheetMetalBeadType));

            // Every parameter type except Height is offered, so of the mapped values Radius,
            // Height and RoundRadius, only Radius and RoundRadius get entries.
            foreach (SheetMetalBeadParameterType paramType in Enum.GetValues(typeof(SheetMetalBeadParameterType)))
                if(paramType != SheetMetalBeadParameterType.Height)
                    this.TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertBeadParameterTypeToString(paramType), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.ChangeBeadParameter);
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ISheetMetalBead> refreshedTargets = this.GetLiveTargets();
            // Returns null rather than an empty proxy when none of the beads are still live.
            if (refreshedTargets.Count == 0)
                return null;
            return new SheetMetalBeadPropertiesProxy(session, refreshedTargets, this.ModifiesDocument);
        }

        private string ConvertBeadParameterTypeToString(SheetMetalBeadParameterType value)
        {
            // A new converter is built on each call; it holds only the fixed mappings set in its
            // constructor.
            SheetMetalBeadParameterTypeTypeConverter typeConverter = new SheetMetalBeadParameterTypeTypeConverter();
            return typeConverter.ConvertToString(value);
        }

        protected override void SetParameter(SheetMetalBeadParameterType paramType, ISheetMetalBead eval, String value)
        {
            double length;
            // Text that Length.Parse cannot read in the proxy's units is dropped silently, and no
            // command is issued.
            if (!Length.Parse(value, this.Units, out length))
                return;

            IDictionary<SheetMetalBeadParameterType, ISheetMetalObjectNumericParameterValue> dictionary = new Dictionary<SheetMetalBeadParameterType, ISheetMetalObjectNumericParameterValue>();
            // The dictionary holds only the edited parameter, and the command gets null in the
            // bead-type slot.
            dictionary.Add(paramType, new SheetMetalObjectLengthParameterValue(length));

            this.session.ExecuteCommand(new ModifySheetMetalBeadCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(eval), null, dictionary));
        }

        private object GetBeadType()
        {
            SheetMetalBeadType ? commonValue;
            // Returns a null SheetMetalBeadType? when TryGetCommonValue fails; otherwise returns
            // the common value it produced.
            if (!CollectionHelper.TryGetCommonValue(this.Targets, delegate(ISheetMetalBead bead)
            {
                return bead.Type;
            }, out commonValue))
                return (SheetMetalBeadType ?)null;

            return commonValue;
        }

        private void SetBeadType(object value)
        {
            SheetMetalBeadType beadType = (SheetMetalBeadType)value;
            // One command per bead, each over a single-element collection, carrying the new type
            // and a null parameter dictionary.
            foreach (ISheetMetalBead bead in this.Targets)
                this.session.ExecuteCommand(new ModifySheetMetalBeadCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(bead), beadType, null));
        }
    }
}
