/*
 * Supplies the display names for the hinge parameter types by mapping each of the five shown
 * values to a hinge-specific resource string through a MappedEnumConverter subclass.
 */
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.Collections;

namespace OblaLio
{
    internal class SheetMetalHingeParameterTypeTypeConverter : MappedEnumConverter
    {
        public SheetMetalHingeParameterTypeTypeConverter()
        {
            // Each mapping uses its own hinge-prefixed resource, not a general label such as the
            // Height or Diameter text the other converters use.
            this.AddMapping(SheetMetalHingeParameterType.PinDiameter, Properties.Resources.SheetMetalHingePinDiameter);
            this.AddMapping(SheetMetalHingeParameterType.Pitch, Properties.Resources.SheetMetalHingePitch);
            this.AddMapping(SheetMetalHingeParameterType.KnuckleLength, Properties.Resources.SheetMetalHingeKnuckleLength);
            this.AddMapping(SheetMetalHingeParameterType.EndPlay, Properties.Resources.SheetMetalHingeEndPlay);
            this.AddMapping(SheetMetalHingeParameterType.PaintClearance, Properties.Resources.SheetMetalHingePaintClearance);
        }
    }
}
