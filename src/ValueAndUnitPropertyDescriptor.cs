/*
 * Wraps an existing PropertyDescriptor and forwards component type, property type, get and reset
 * to it. Other behaviour is its own. Read-only state comes from attributes, and the display name
 * can be replaced. A set goes through only when the value is a ValueAndUnitsProxy whose Value
 * parses as a number. Serialization is decided by the MaterialProxy component.
 */
using System;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Property descriptor for values
    /// </summary>
    public class ValueAndUnitPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor original;
        private string translatedName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="original"></param>
        /// <param name="name"></param>
        /// <param name="atts"></param>
        public ValueAndUnitPropertyDescriptor(PropertyDescriptor original, string name, Attribute[] atts) : base(original, atts)
        {
            translatedName = name;
            this.original = original;
        }

        public override Type ComponentType
        {
            get { return original.ComponentType; }
        }

        public override bool IsReadOnly
        {
            // Read-only only when the attribute set built by the base constructor from the
            // original and the passed attributes contains ReadOnlyAttribute.Yes.
            get { return Attributes.Matches(ReadOnlyAttribute.Yes); }
        }

        public override Type PropertyType
        {
            get { return original.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return original.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return original.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            original.ResetValue(component);
        }

        /// <summary>
        /// Set the value of the commponmemt
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
            ValueAndUnitsProxy vauProxy = value as ValueAndUnitsProxy;
            double testValue;
            // For example, Value "3.5" is forwarded, but "abc" or any value that is not a proxy is
            // ignored. The whole proxy is passed on, not the parsed number.
            if (vauProxy != null && double.TryParse(vauProxy.Value, out testValue))
            {
                original.SetValue(component, value);
            }
        }

        /// <summary>
        /// Implementation of the DisplayName Translation
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // A null or empty name falls back to the base display name.
                if (!String.IsNullOrEmpty(translatedName))
                {
                    return translatedName;
                }
                else
                {
                    return base.DisplayName;
                }
            }
        }

        public override bool ShouldSerializeValue(object component)
        {

            // The component must be a MaterialProxy, and the result of its IsDefaultValue for this
            // property name is returned as is.
            return ((MaterialProxy)component).IsDefaultValue(Name);
        }
    }
}
