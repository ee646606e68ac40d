using System;
using System.Windows;
using OblaLio.Numeric;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Shows a material density as unit-formatted text and parses typed text back to a double for
    /// the wrapped descriptor.
    /// </summary>
    public class DensityEditablePropertyDescriptiorProxy : PropertyDescriptorProxy
    {
        /// <summary>
        /// Units used to format density property values.
        /// </summary>
        private OblaLio.Numeric.IUnits units;
        
        public DensityEditablePropertyDescriptiorProxy(PropertyDescriptor original, string name, Attribute[] attributes, OblaLio.Numeric.IUnits units) : base(original, name, attributes) 
        {
            this.units = units;
        }

        public override object GetValue(object component)
        {
            // The wrapped descriptor must yield a boxed double; any other type throws on this
            // cast.
            double value_From_Parent = (double)(base.GetValue(component));

            // Without units the raw double is returned, even though PropertyType reports string.
            if (this.units == null)
            {
                //Return raw value
                return value_From_Parent;
            }
            else
            {
                //return formated string with units
                return OblaLio.Numeric.Density.Format(value_From_Parent, this.units);
            }
        }

        /// <summary>
        /// An DensityEditablePropertyDescriptorProxy is associated with MaterialProxy components.
        /// </summary>
        public override Type ComponentType { get { return typeof(MaterialProxy); } }

        /// <summary>
        /// The type of the values of the DensityEditablePropertyDescriptorProxy property.
        /// </summary>
        public override Type PropertyType { get { return typeof(string); } }

        /// <summary>
        /// Parses the specified value and passes it to the parent descriptor.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            string str = value as string;
            // A null value passes straight through to the wrapped descriptor without parsing.
            if (value == null)
            {
                base.SetValue(component, value);
            }
            else
            {
                //parse value
                double? val = OblaLio.Numeric.Density.Parse(str, this.units ?? OblaLio.Numeric.Units.Default);
                // Text that fails to parse is dropped and the stored value is left unchanged.
                if (val != null)
                {
                    base.SetValue(component, val.Value);
                }
            }
        }
    }
}
