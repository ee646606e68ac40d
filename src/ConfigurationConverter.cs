/*
 * Converts a configuration to and from the text of its name for a grid row, taking the choices
 * from the edited instance when it implements IValidValuesProvider<IConfiguration>. GetValidValues
 * feeds both the drop-down list and the lookup in ConvertFrom, so the names offered and the names
 * accepted are the same set. ConvertTo writes ToString, which is also what ConvertFrom matches
 * against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Shows a configuration by its name and offers the configurations the proxy allows
    /// (IValidValuesProvider&lt;IConfiguration&gt;); the empty text stands for no configuration.
    /// </summary>
    class ConfigurationConverter : TypeConverter
    {
        static ICollection<IConfiguration> GetValidValues(ITypeDescriptorContext context)
        {
            // With no context, or an instance that is not a provider, the list is empty, so only
            // the empty text converts.
            var provider = context == null ? null : context.Instance as IValidValuesProvider<IConfiguration>;
            return provider == null ? new IConfiguration[0] : provider.ValidValues;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>A name that no valid configuration has is refused.</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            // Empty text is checked before the lookup so that it clears the value instead of
            // throwing.
            if (text.Length == 0)
                return null;
            // Matching is exact and ordinal on ToString, null entries are skipped, and when two
            // configurations share a name the first one in the provider's list wins.
            IConfiguration configuration = GetValidValues(context).FirstOrDefault(c => c != null && c.ToString() == text);
            if (configuration == null)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture, "'{0}' is no configuration of the component.", text));
            return configuration;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value == null ? string.Empty : value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(GetValidValues(context).ToList());
        }
    }
}
