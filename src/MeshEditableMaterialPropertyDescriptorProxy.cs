/*
 * Shows a nullable double material property as text with the unit symbol for unitType and takes
 * edited text back as a double. The name is used as a format string, so a {0} in it receives the
 * same symbol.
 */
using System;
using System.ComponentModel;
using OblaLio.Parameters;

namespace OblaLio
{
    public class MeshEditableMaterialPropertyDescriptorProxy : PropertyDescriptorProxy
    {
        private readonly MaterialUnitType unitType;

        public MeshEditableMaterialPropertyDescriptorProxy(PropertyDescriptor original, MaterialUnitType unitType, string name)
            : base(original, String.Format(name, MaterialProperty.UnitSymbols[unitType]), new Attribute[0])
        {
            this.unitType = unitType;
        }

        public override object GetValue(object component)
        {
            // The base value must be a double or null; when the helper's text is null or empty, it
            // is returned without a symbol.
            var value = MaterialPropertiesHelper.FormatPropertyValue((double?)base.GetValue(component));
            if (!string.IsNullOrEmpty(value))
            {
                return value + " " + MaterialProperty.UnitSymbols[unitType];
            }
            return value;
        }

        public override Type ComponentType
        {
            get { return typeof(MaterialProxy); }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void SetValue(object component, object value)
        {
            var str = value as string;

            // Values that are not strings, null included, go straight to the base descriptor.
            if(str == null)
            {
                base.SetValue(component,value);
                return;
            }

            double newValue;
            // The row's own unit symbol, as GetValue appends it, is dropped; text that then does
            // not parse as a number is ignored.
            var symbol = MaterialProperty.UnitSymbols[unitType];
            if(str.EndsWith(symbol))
            {
                str = str.Substring(0, str.Length - symbol.Length);
            }
            // After the symbol is cut off, text such as 2.5 followed by a space remains;
            // double.TryParse with its default styles accepts the trailing space and uses the
            // current culture.
            if(double.TryParse(str, out newValue))
            {
                base.SetValue(component, newValue);
            }
        }
    }
}
