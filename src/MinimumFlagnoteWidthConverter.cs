/*
 * Maps the seven MinimumFlagnoteWidth values, None through Six, to display strings from Resources
 * through the base AddMapping at construction.
 */
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    class MinimumFlagnoteWidthConverter : MappedEnumConverter
    {
        public MinimumFlagnoteWidthConverter()
            : base()
        {
            // None is registered alongside the six counted widths, so the converter covers seven
            // values rather than six.
            AddMapping(MinimumFlagnoteWidth.None, Resources.MinimumFlagnoteWidthNone);
            AddMapping(MinimumFlagnoteWidth.One, Resources.MinimumFlagnoteWidthOne);
            AddMapping(MinimumFlagnoteWidth.Two, Resources.MinimumFlagnoteWidthTwo);
            AddMapping(MinimumFlagnoteWidth.Three, Resources.MinimumFlagnoteWidthThree);
            AddMapping(MinimumFlagnoteWidth.Four, Resources.MinimumFlagnoteWidthFour);
            AddMapping(MinimumFlagnoteWidth.Five, Resources.MinimumFlagnoteWidthFive);
            AddMapping(MinimumFlagnoteWidth.Six, Resources.MinimumFlagnoteWidthSix);
        }
    }
}
