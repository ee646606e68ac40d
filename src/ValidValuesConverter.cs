using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Offers the valid values of the custom property behind the row as the only choices.
    /// </summary>
    class ValidValuesConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return context.GetCustomPropertyData() != null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var data = context.GetCustomPropertyData();
            return data == null ? base.GetStandardValues(context) : new StandardValuesCollection(data.ValidValues);
        }
    }
}
