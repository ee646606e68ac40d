using OblaLio.Properties;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Implementation of the value
    /// </summary>
    public class ValuePropertyDescriptor : PropertyDescriptorProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="original"></param>
        /// <param name="name"></param>
        /// <param name="attributes"></param>
        public ValuePropertyDescriptor(PropertyDescriptor original, string name, System.Attribute[] attributes) : base(original, name, attributes)
        {
        }

        /// <summary>
        /// Display Name Translation
        /// </summary>
        public override string DisplayName
        {
            // The label comes from resources, so the name passed to the constructor is never
            // shown.
            get
            {
                return Resources.MaterialValue;
            }
        }
    }
}
