/*
 * Pairs each of the three CircularTextType values with its display string from Resources,
 * registering every mapping through the base AddMapping when the converter is constructed.
 */
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    class CircularTextTypeConverter : MappedEnumConverter
    {
        public CircularTextTypeConverter()
            : base()
        {
            AddMapping(CircularTextType.None, Resources.CircularTextTypeNone);
            AddMapping(CircularTextType.Clockwise, Resources.CircularTextTypeCW);
            AddMapping(CircularTextType.CounterClockwise, Resources.CircularTextTypeCCW);
        }
    }
}
