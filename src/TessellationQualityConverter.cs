using System;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Shows a tessellation summary by the level the bodies share, with the same texts as the
    /// drop-down's list: the number of a preset level, the custom entry's text for custom
    /// tolerances, and nothing when the bodies differ (-1) or none is displayed (-2). The text is
    /// only shown; the value is edited through the drop-down (TesselationQualityEditor).
    /// </summary>
    public class TessellationQualityConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TessellationQualityProxy)
            {
                int quality = ((TessellationQualityProxy)value).quality;
                if (quality == TessellationInfo.CustomTessellationQuality)
                {
                    return UserInterface.Session.ImageQualityCustom;
                }
                if (quality >= TessellationInfo.MinimumTessellationQuality && quality <= TessellationInfo.MaximumTessellationQuality)
                {
                    return quality.ToString();
                }
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
