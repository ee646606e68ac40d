using System;
using System.Windows;
using OblaLio.Numeric;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Presents the wrapped descriptor as a bool property of MaterialProxy components, keeping the
    /// name and attributes given at construction.
    /// </summary>
    public class IsFluidEditablePropertyDescriptiorProxy : PropertyDescriptorProxy
    {
        public IsFluidEditablePropertyDescriptiorProxy(PropertyDescriptor original, string name, Attribute[] attributes) : base(original, name, attributes) { }

        /// <summary>
        /// An IsFluidEditablePropertyDescriptorProxy is associated with MaterialProxy components.
        /// </summary>
        public override Type ComponentType { get { return typeof(MaterialProxy); } }

        /// <summary>
        /// The type of the values of IsFluidEditablePropertyDescriptorProxy properties.
        /// </summary>
        public override Type PropertyType { get { return typeof(bool); } }
    }
}
