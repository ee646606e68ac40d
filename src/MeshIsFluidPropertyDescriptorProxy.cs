/*
 * Keeps the base descriptor's behaviour but makes ShouldSerializeValue always return false, so the
 * value is never treated as one to persist.
 */
using System;
using System.ComponentModel;
using OblaLio.Parameters;

namespace OblaLio
{
    public class MeshIsFluidPropertyDescriptorProxy : PropertyDescriptorProxy
    {
        public MeshIsFluidPropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes)
            : base(original, name, attributes)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
