/*
 * Holds a value string and a units string for property-grid editing through ValueAndUnitConverter,
 * and Units is marked read-only in the grid.
 */
using System;
using System.ComponentModel;
using OblaLio.Numeric;
using OblaLio.Annotations;
using Styles = OblaLio.Annotations.TextBoxHelper.Styles;

namespace OblaLio
{
    [Serializable]
    [TypeConverter(typeof(ValueAndUnitConverter))]
    public class ValueAndUnitsProxy
    {
        string value;
        string units = null;

        private ValueAndUnitsProxy()
        {
        }

        public ValueAndUnitsProxy(string value, string units)
        {
            this.value = value;
            this.units = units;
        }

        /// <summary>
        /// Both fields are null. Because Value and Units have public setters, writing through Empty
        /// changes this one shared instance.
        /// </summary>
        public static readonly ValueAndUnitsProxy Empty = new ValueAndUnitsProxy(null, null);

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        [ReadOnly(true)]
        public string Units
        {
            get { return units; }
            set { units = value; }
        }
    }
}
