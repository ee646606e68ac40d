/*
 * Holds a custom property's string value so that the attributes below attach a type converter and
 * a drop-down editor in the property grid.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace OblaLio
{
    [TypeConverter(typeof(CustomPropertyWrapperConverter))]
	[Editor(typeof(CustomPropertyEditor), typeof(UITypeEditor))]
    class CustomPropertyWrapper
    {
        public CustomPropertyWrapper(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
