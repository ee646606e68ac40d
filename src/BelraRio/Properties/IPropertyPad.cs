/*
 * Pad contract for property editing: it has editable and tool-support switches, reports the names
 * and count of supported property items, raises Saved and PropertyChanged, and takes type lists,
 * an active property, values for given types and update requests.
 */
namespace BelraRio.Properties
{
    using System;
    using System.Collections.Generic;
    using BelraRio.Framework;

    public interface IPropertyPad : IPad
    {
        bool IsEditable { get; set; }

        bool IsToolSupported { get; set; }

        IEnumerable<string> SupportedPropertyItems { get; }

        int SupportedPropertyItemCount { get; }

        event EventHandler Saved;

        event EventHandler<PropertyEventArgs> PropertyChanged;

        void Support(IEnumerable<string> types);

        void Active(string prop);

        void SetValue(IEnumerable<string> types, object value);

        void Update();
    }
}
