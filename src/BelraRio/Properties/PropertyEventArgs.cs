/*
 * Event data carrying a property value as an untyped object together with its type string; in this
 * class only the constructor sets them.
 */
namespace BelraRio.Properties
{
    using System;

    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(object prop, string type)
        {
            this.Property = prop;
            this.PropertyType = type;
        }

        public object Property { get; private set; }

        public string PropertyType { get; private set; }
    }
}
