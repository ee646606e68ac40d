/*
 * Converts values of T to and from display texts held in a map that derived converters fill
 * through AddMapping. ConvertTo looks up a value's text by key, ConvertFrom searches the texts for
 * an exact match, and GetStandardValues lists the keys, so the grid offers only mapped values and
 * reads back only mapped texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows values of T in the grid as the texts given by AddMapping, turns those texts back into
    /// the values, and offers the mapped values, in the order added, as the drop-down list.
    /// </summary>
    public class MappedItemConverter<T> : TypeConverter
    {
        private readonly Dictionary<T, string> map = new Dictionary<T, string>();

        protected Dictionary<T, string> Map
        {
            get { return map; }
        }

        protected void AddMapping(T value, string text)
        {
            // Dictionary.Add throws on a value that is already mapped. Two values may share a
            // text, but ConvertFrom then returns whichever of them the map enumerates first.
            map.Add(value, text);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (KeyValuePair<T, string> pair in map)
                {
                    // Comparison is ordinal and case-sensitive, so "red" does not match a mapped
                    // "Red"; unmatched text goes to the base converter, which cannot convert a
                    // string and throws.
                    if (pair.Value == text)
                        return pair.Key;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string text;
            // A value that is not a T, or has no mapping, falls to the base converter, which turns
            // it into a string through its ToString.
            if (destinationType == typeof(string) && value is T && map.TryGetValue((T)value, out text))
                return text;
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
            return new StandardValuesCollection(new List<T>(map.Keys));
        }
    }
}
