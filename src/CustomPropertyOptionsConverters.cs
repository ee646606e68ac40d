using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// The converter of a custom property's row: it shows the value as text and passes typed text
    /// on to the row, offers True and False for a yes/no property, and expands the row into the
    /// property's Name, Type and Value rows.
    /// </summary>
    abstract class CustomPropertyOptionsConverterBase : TypeConverter
    {
        protected abstract PropertyDescriptor[] GetFields(PropertyDescriptor row);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>The text goes to the row as it is; the command reads it as the property's type.</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return value;
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType == typeof(bool);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>The texts the row shows a yes/no value as.</summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new[] { Properties.Resources.Boolean_True, Properties.Resources.Boolean_False });
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return context != null && context.PropertyDescriptor != null;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(GetFields(context.PropertyDescriptor));
        }
    }

    /// <summary>The converter of a custom document property's row.</summary>
    class CustomPropertyOptionsConverter : CustomPropertyOptionsConverterBase
    {
        protected override PropertyDescriptor[] GetFields(PropertyDescriptor row)
        {
            var descriptor = (CustomDocumentPropertyDescriptor)row;
            return new PropertyDescriptor[] { new CustomDocumentPropertyNameField(descriptor), new CustomDocumentPropertyTypeField(descriptor), new CustomDocumentPropertyValueField(descriptor) };
        }
    }

    /// <summary>The converter of a custom component property's (a part's user attribute's) row.</summary>
    class CustomPartPropertyOptionsConverter : CustomPropertyOptionsConverterBase
    {
        protected override PropertyDescriptor[] GetFields(PropertyDescriptor row)
        {
            var descriptor = (CustomPartPropertyDescriptor)row;
            return new PropertyDescriptor[] { new CustomPartPropertyNameField(descriptor.UserAttributes, descriptor.Name), new CustomPartPropertyTypeField(descriptor.UserAttributes), new CustomPartPropertyValueField(descriptor.UserAttributes) };
        }
    }
}
