/*
 * Wraps another property descriptor as a read-only property named "Type". Values are read through
 * the wrapped descriptor, while both the component type and the property type report the type
 * passed in. Writes and resets do nothing.
 */
using System;
using System.ComponentModel;

namespace OblaLio
{
    public class InnerRadiusDefinitionTypePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Source of the value; only GetValue reads through it.
        /// </summary>
        PropertyDescriptor original;
        Type overrideType;
        public InnerRadiusDefinitionTypePropertyDescriptor(PropertyDescriptor original, Attribute[] atts, Type overrideType)
            : base("Type", atts)
        {
            this.original = original;
            this.overrideType = overrideType;
        }

        #region PropertyDescriptor overrides

        /// <summary>
        /// Returns the override type, not the wrapped descriptor's component type; PropertyType
        /// returns the same type.
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return overrideType;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        //Retrieves the type of the property
        public override Type PropertyType
        {
            get
            {
                return overrideType;
            }
        }

        //Determine a property can be reset
        public override bool CanResetValue(object component)
        {
            return false;
        }

        //Retrieves the current value of the property on a component
        public override Object GetValue(object component)
        {
            return original.GetValue(component);
        }

        public override void ResetValue(object component) { }

        /// <summary>
        /// Ignores writes, in line with IsReadOnly returning true.
        /// </summary>
        public override void SetValue(Object component, Object value) { }

        public override string DisplayName
        {
            get { return Properties.Resources.TypeProperty; }
        }

        /// <summary>
        /// Always true, so the value is serialized even though it cannot be reset.
        /// </summary>
        public override bool ShouldSerializeValue(Object component)
        {
            return true;
        }
        #endregion
    }
}
