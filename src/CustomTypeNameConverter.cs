/*
 * Supplies a property grid with the four localized custom-property type names as drop-down
 * choices, building the list anew on each request.
 */
using System.ComponentModel;

namespace OblaLio
{
    class CustomTypeNameConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { Properties.Resources.NumberType, Properties.Resources.BoolType,
                                                               Properties.Resources.TextType, Properties.Resources.DateType });
        }
    }
}
