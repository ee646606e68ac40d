/*
 * Converts a CustomPropertyWrapper to and from the text the grid edits. ConvertTo returns the
 * wrapped Value, and ConvertFrom wraps any string, empty text included, in a new wrapper without
 * parsing it.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows a wrapped custom property value as its text, and wraps typed text again.
    /// </summary>
    class CustomPropertyWrapperConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
                return new CustomPropertyWrapper(text);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            CustomPropertyWrapper wrapper = value as CustomPropertyWrapper;
            // Only a wrapper going to string is handled here; null and other values go to the base
            // converter.
            if (destinationType == typeof(string) && wrapper != null)
                return wrapper.Value;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
