/*
 * Fills a CustomImageComboTypeEditor with one IconItem per FlagnoteType value at construction,
 * each pairing a display string with a second resource. The display strings are the same Resources
 * entries that FlagnoteTypeConverter maps, and both classes list the same twenty values in the
 * same order. A flagnote type added to or removed from one list therefore has to be added to or
 * removed from the other as well, or the combo and the converter will cover different values.
 */
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    class FlagnoteTypeCombo : CustomImageComboTypeEditor
    {
        /// <summary>
        /// Each of the twenty FlagnoteType values from None through LeftOblong is added as a key
        /// exactly once.
        /// </summary>
        public FlagnoteTypeCombo()
            : base()
        {
            // None is the only entry whose IconItem gets null as its second argument; every other
            // entry passes a shape resource alongside its name.
            AddItemToDictionary(FlagnoteType.None, new IconItem(Resources.FlagnoteTypeNone, null));
            AddItemToDictionary(FlagnoteType.Triangle, new IconItem(Resources.FlagnoteTypeTriangle, Resources.FlagnoteTriangle));
            AddItemToDictionary(FlagnoteType.RightTriangle, new IconItem(Resources.FlagnoteTypeRightTriangle, Resources.FlagnoteRightTriangle));
            AddItemToDictionary(FlagnoteType.LeftTriangle, new IconItem(Resources.FlagnoteTypeLeftTriangle, Resources.FlagnoteLeftTriangle));
            AddItemToDictionary(FlagnoteType.Rectangle, new IconItem(Resources.FlagnoteTypeRectangle, Resources.FlagnoteRectangle));
            AddItemToDictionary(FlagnoteType.Square, new IconItem(Resources.FlagnoteTypeSquare, Resources.FlagnoteSquare));
            AddItemToDictionary(FlagnoteType.Diamond, new IconItem(Resources.FlagnoteTypeDiamond, Resources.FlagnoteDiamond));
            AddItemToDictionary(FlagnoteType.Nota, new IconItem(Resources.FlagnoteTypeNota, Resources.FlagnoteNota));
            AddItemToDictionary(FlagnoteType.RightParallelogram, new IconItem(Resources.FlagnoteTypeRightParallelogram, Resources.FlagnoteRightParallelogram));
            AddItemToDictionary(FlagnoteType.LeftParallelogram, new IconItem(Resources.FlagnoteTypeLeftParallelogram, Resources.FlagnoteLeftParallelogram));
            AddItemToDictionary(FlagnoteType.Pentagon, new IconItem(Resources.FlagnoteTypePentagon, Resources.FlagnotePentagon));
            AddItemToDictionary(FlagnoteType.RightFlag, new IconItem(Resources.FlagnoteTypeRightFlag, Resources.FlagnoteRightFlag));
            AddItemToDictionary(FlagnoteType.LeftFlag, new IconItem(Resources.FlagnoteTypeLeftFlag, Resources.FlagnoteLeftFlag));
            AddItemToDictionary(FlagnoteType.Hexagon, new IconItem(Resources.FlagnoteTypeHexagon, Resources.FlagnoteHexagon));
            AddItemToDictionary(FlagnoteType.BothFlag, new IconItem(Resources.FlagnoteTypeBothFlag, Resources.FlagnoteBothFlags));
            AddItemToDictionary(FlagnoteType.Octagon, new IconItem(Resources.FlagnoteTypeOctagon, Resources.FlagnoteOctagon));
            AddItemToDictionary(FlagnoteType.Circle, new IconItem(Resources.FlagnoteTypeCircle, Resources.FlagnoteCircle));
            AddItemToDictionary(FlagnoteType.Oblong, new IconItem(Resources.FlagnoteTypeOblong, Resources.FlagnoteOblong));
            AddItemToDictionary(FlagnoteType.RightOblong, new IconItem(Resources.FlagnoteTypeRightOblong, Resources.FlagnoteRightOblong));
            AddItemToDictionary(FlagnoteType.LeftOblong, new IconItem(Resources.FlagnoteTypeLeftOblong, Resources.FlagnoteLeftOblong));
        }
    }
}
