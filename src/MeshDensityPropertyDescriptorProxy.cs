/*
 * Leaves the wrapped density property as it is, except that a MaterialProxy component shows the
 * None resource text instead of a value, and ShouldSerializeValue always returns false.
 */
using System;
using System.ComponentModel;
using OblaLio.Parameters;

namespace OblaLio
{
    public class MeshDensityPropertyDescriptorProxy : PropertyDescriptorProxy
    {
        public MeshDensityPropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes)
            : base(original, name, attributes)
        {
        }

        public override object GetValue(object component)
        {
            // A null component or any other type falls through to the base descriptor.
            if (component != null && component is MaterialProxy)
            {
                return Properties.Resources.None;
            }
            return base.GetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
