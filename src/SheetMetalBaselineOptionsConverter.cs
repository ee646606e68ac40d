/*
 * Offers only this-face and other-face baseline choices, leaving out the None and Center options
 * that the general baseline converter maps.
 */
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio
{
    public class SheetMetalBaselineOptionsConverter : MappedEnumConverter
    {
        public SheetMetalBaselineOptionsConverter()
        {
            AddMapping(BaselineOptions.WhereThis, Resources.ThisFace);
            AddMapping(BaselineOptions.OtherFace, Resources.OtherFace);
        }
    }
}
