/*
 * Passes everything to the wrapped descriptor except ShouldSerializeValue.
 */
using System;
using System.Windows;
using OblaLio.Numeric;
using System.ComponentModel;

namespace OblaLio
{
    public class IsFluidPropertyDescriptorProxy : PropertyDescriptorProxy
    {
        public IsFluidPropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes) : base(original, name, attributes) { }

        /// <summary>
        /// False for every component, so the value is never reported as differing from its default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
