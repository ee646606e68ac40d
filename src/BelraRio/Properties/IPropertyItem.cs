/*
 * Contract for one UI property editor: once initialized with a workshop, it exposes a WPF
 * FrameworkElement as content, lists its supported type strings, gets and sets its value as an
 * untyped object and raises Changed with PropertyEventArgs.
 */
namespace BelraRio.Properties
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using BelraRio.Framework;

    public interface IPropertyItem : IDisposable
    {
        IWorkshop Workshop { get; }

        bool IsInitialized { get; }

        FrameworkElement Content { get; }

        string Name { get; }

        string Text { get; }

        IEnumerable<string> SupportTypes { get; }

        event EventHandler<PropertyEventArgs> Changed;

        void Initialize(IWorkshop workshop);

        void Prepare(object data);

        void DoSupport(string[] types);

        object GetValue();

        void SetValue(object prop);
    }
}
