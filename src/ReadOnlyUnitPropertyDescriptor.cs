#region Using directives


using System.ComponentModel;
using OblaLio.Properties;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Descriptor that shows the units of a material and ignores every attempt to change or reset
    /// them.
    /// </summary>
    public class ReadOnlyUnitPropertyDescriptor : PropertyDescriptor
    {

        PropertyDescriptor original;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="original"></param>
        /// <param name="atts"></param>
        public ReadOnlyUnitPropertyDescriptor(PropertyDescriptor original, System.Attribute[] atts) : base("hello", atts)
        {
            this.original = original;
        }

        /// <summary>
        /// Component type
        /// </summary>
        public override System.Type ComponentType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Read only property - we don't want to allow the user to change the units of a material
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public override System.Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            // Reads come from the wrapped descriptor, so the shown units follow the component's
            // real value.
            return original.GetValue(component);
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Left empty so that a write reaching this descriptor leaves the units unchanged.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }

        /// <summary>
        /// Display Named translation override
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.MaterialUnits;
            }
        }

        /// <summary>
        /// Always false, so the units are never reported as a value to persist.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return(false);
        }
    }
}
