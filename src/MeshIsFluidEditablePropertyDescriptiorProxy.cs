/*
 * Reports the wrapped row as a bool property of MaterialProxy components, while reading and
 * writing are left to the base descriptor.
 */
using System;
using System.ComponentModel;
using OblaLio.Parameters;

namespace OblaLio
{
    public class MeshIsFluidEditablePropertyDescriptiorProxy : PropertyDescriptorProxy
    {
        public MeshIsFluidEditablePropertyDescriptiorProxy(PropertyDescriptor original, string name, Attribute[] attributes)
            : base(original, name, attributes)
        {
        }

        public override Type ComponentType
        {
            get { return typeof(MaterialProxy); }
        }

        public override Type PropertyType
        {
            get { return typeof(bool); }
        }
    }
}
