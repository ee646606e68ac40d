using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Shows a parts list column category by its title and turns a title back into the category
    /// among the standard values; offers the categories every parts list has.
    /// </summary>
    public class BomColumnCategoryProxyConverter : TypeConverter
    {
        /// <summary>A new list of the standard categories on each read, so callers may add to it.</summary>
        public static List<BomColumnCategoryProxy> StandardCategories
        {
            get
            {
                var result = new List<BomColumnCategoryProxy>();
                foreach (BomColumnCategory category in BomColumnCategory.StandardCategories)
                    result.Add(new BomColumnCategoryProxy(category));
                return result;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>No category (as for columns whose categories differ) shows as empty text.</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value == null)
                    return string.Empty;
                var proxy = value as BomColumnCategoryProxy;
                if (proxy != null)
                    return proxy.Category.Title;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>The standard value with that title; any other text cannot be converted.</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object standard in GetStandardValues(context))
                {
                    var proxy = standard as BomColumnCategoryProxy;
                    if (proxy != null && proxy.Category.Title == text.Trim())
                        return proxy;
                }
            }
            return base.ConvertFrom(context, culture, value);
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
            return new StandardValuesCollection(StandardCategories);
        }
    }

    /// <summary>
    /// Shows the property of a parts list column by its user-visible title. Text that names one of
    /// the standard values becomes that value; other text stays text, for the setter to resolve
    /// through the column's category (where values may be typed). Without a provider of valid
    /// values there is nothing to offer.
    /// </summary>
    public class BomColumnPropertyProxyConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value == null)
                    return string.Empty;
                var proxy = value as BomColumnPropertyProxy;
                if (proxy != null)
                    return proxy.UserVisibleTitle;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object standard in GetStandardValues(context))
                {
                    var proxy = standard as BomColumnPropertyProxy;
                    if (proxy != null && proxy.UserVisibleTitle == text)
                        return proxy;
                }
                return text;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new BomColumnPropertyProxy[0]);
        }
    }
}
