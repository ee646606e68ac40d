/*
 * Wraps a density property so it is shown and edited as text. GetValue formats the stored double
 * with Density.Format in the given units, or returns the bare double when units is null. SetValue
 * parses text back through Density.Parse before passing it to the base descriptor.
 */
using System;
using System.ComponentModel;
using OblaLio.Parameters;
using OblaLio.Numeric;

namespace OblaLio
{
    public class MeshDensityEditablePropertyDescriptiorProxy : PropertyDescriptorProxy
    {
        /// <summary>
        /// May be null; reads then return the raw number, and parsing uses Units.Default.
        /// </summary>
        private IUnits units;

        public MeshDensityEditablePropertyDescriptiorProxy(PropertyDescriptor original, string name, Attribute[] attributes, IUnits units)
            : base(original, name, attributes)
        {
            this.units = units;
        }

        public override object GetValue(object component)
        {
            // The wrapped property must hold a double, and any other type throws on this cast.
            var newValue = (double)base.GetValue(component);
            return units == null ? (object)newValue : Density.Format(newValue, units);
        }

        public override Type ComponentType
        {
            get { return typeof (MaterialProxy); }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void SetValue(object component, object value)
        {
            var val = value as string;
            if(value == null)
            {
                base.SetValue(component, value);
                return;
            }

            // Input is parsed with the display units, or the default units when none are supplied.
            // Text that cannot be parsed leaves the value unchanged.
            var newValue = Density.Parse(val, units ?? Units.Default);
            if(newValue.HasValue)
            {
                base.SetValue(component, newValue.Value);
            }
        }
    }
}
