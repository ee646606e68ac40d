/*
 * Hands the original descriptor, a new name and attributes to the proxy base. Only the display
 * name, taken from resources, and serialization, which is always requested, are overridden.
 */
using System;
using System.ComponentModel;

namespace OblaLio
{
    public class InnerRadiusDefinitionValuePropertyDescriptor : PropertyDescriptorProxy
    {
        public InnerRadiusDefinitionValuePropertyDescriptor(PropertyDescriptor original, string name, Attribute[] attributes)
            : base(original, name, attributes)
        { }

        public override string DisplayName
        {
            get { return Properties.Resources.SheetMetalInnerRadiusValue; }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
