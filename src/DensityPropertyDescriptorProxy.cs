/*
 * Wraps a density property descriptor so material proxies display a placeholder and the value
 * never reports as needing serialization.
 */
using System;
using System.Windows;
using OblaLio.Numeric;
using OblaLio.Properties;
using System.ComponentModel;

namespace OblaLio
{
    public class DensityPropertyDescriptorProxy : PropertyDescriptorProxy
    {
        public DensityPropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes) : base(original, name, attributes) { }

        /// <summary>
        /// Gets the value of the property for the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>The value.</returns>
        public override object GetValue(object component)
        {
            // MaterialProxy components get the localized None text instead of the wrapped value;
            // null and other components read through the base descriptor.
            if (component != null && component is MaterialProxy)
            {
                return Resources.None;
            }
            return base.GetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
