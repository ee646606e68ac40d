/*
 * Maps each FlagnoteType value to its display string through the MappedEnumConverter base,
 * registering all twenty mappings in the constructor. The strings are the same Resources entries
 * that FlagnoteTypeCombo shows in its items, so the converter and the combo cover the same set of
 * values.
 */
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    class FlagnoteTypeConverter : MappedEnumConverter
    {
        public FlagnoteTypeConverter()
            : base()
        {
            // The values are registered in the same order as in FlagnoteTypeCombo, and each listed
            // value is registered once, so a change to the enum list needs the same change in both
            // constructors.
            AddMapping(FlagnoteType.None, Resources.FlagnoteTypeNone);
            AddMapping(FlagnoteType.Triangle, Resources.FlagnoteTypeTriangle);
            AddMapping(FlagnoteType.RightTriangle, Resources.FlagnoteTypeRightTriangle);
            AddMapping(FlagnoteType.LeftTriangle, Resources.FlagnoteTypeLeftTriangle);
            AddMapping(FlagnoteType.Rectangle, Resources.FlagnoteTypeRectangle);
            AddMapping(FlagnoteType.Square, Resources.FlagnoteTypeSquare);
            AddMapping(FlagnoteType.Diamond, Resources.FlagnoteTypeDiamond);
            AddMapping(FlagnoteType.Nota, Resources.FlagnoteTypeNota);
            AddMapping(FlagnoteType.RightParallelogram, Resources.FlagnoteTypeRightParallelogram);
            AddMapping(FlagnoteType.LeftParallelogram, Resources.FlagnoteTypeLeftParallelogram);
            AddMapping(FlagnoteType.Pentagon, Resources.FlagnoteTypePentagon);
            AddMapping(FlagnoteType.RightFlag, Resources.FlagnoteTypeRightFlag);
            AddMapping(FlagnoteType.LeftFlag, Resources.FlagnoteTypeLeftFlag);
            AddMapping(FlagnoteType.Hexagon, Resources.FlagnoteTypeHexagon);
            AddMapping(FlagnoteType.BothFlag, Resources.FlagnoteTypeBothFlag);
            AddMapping(FlagnoteType.Octagon, Resources.FlagnoteTypeOctagon);
            AddMapping(FlagnoteType.Circle, Resources.FlagnoteTypeCircle);
            AddMapping(FlagnoteType.Oblong, Resources.FlagnoteTypeOblong);
            AddMapping(FlagnoteType.RightOblong, Resources.FlagnoteTypeRightOblong);
            AddMapping(FlagnoteType.LeftOblong, Resources.FlagnoteTypeLeftOblong);
        }
    }
}
