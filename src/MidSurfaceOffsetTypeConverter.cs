/*
 * Gives each offset type a localized display text for the enum converter base.
 */
using System.Windows;
using OblaLio.Properties;

namespace OblaLio
{
    public class MidSurfaceOffsetTypeConverter : MappedEnumConverter
    {
        public MidSurfaceOffsetTypeConverter()
            : base()
        {
            // Only Top, Middle and Bottom get mappings here.
            AddMapping(MidSurfaceOffsetType.Top, Resources.OffsetTypeTop);
            AddMapping(MidSurfaceOffsetType.Middle, Resources.OffsetTypeMiddle);
            AddMapping(MidSurfaceOffsetType.Bottom, Resources.OffsetTypeBottom);
        }
    }
}
