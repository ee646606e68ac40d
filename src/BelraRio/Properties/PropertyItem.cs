/*
 * Abstract base for property editors: Initialize stores the workshop, marks the item initialized
 * and then calls the subclass hook OnInitialize, while DoSupport records the given types and then
 * runs the overridable Update. Subclasses raise Changed through OnChanged; handlers live in a
 * private delegate field updated without locks, and Dispose drops the workshop and content once.
 */
namespace BelraRio.Properties
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using BelraRio.Framework;

    public abstract class PropertyItem : IPropertyItem
    {
        private bool disposed;

        private EventHandler<PropertyEventArgs> changedEvent;

        protected PropertyItem()
        {
        }

        public abstract IEnumerable<string> SupportTypes { get; }

        public IWorkshop Workshop { get; private set; }

        public bool IsInitialized { get; private set; }

        public FrameworkElement Content { get; protected set; }

        public string Name { get; protected set; }

        public string Text { get; protected set; }

        /// <summary>
        /// Holds the array last passed to DoSupport, separate from the SupportTypes that subclasses
        /// declare; null until DoSupport runs.
        /// </summary>
        public IEnumerable<string> SupportingTypes { get; private set; }

        public event EventHandler<PropertyEventArgs> Changed
        {
            add
            {
                EventHandler<PropertyEventArgs> handler = this.changedEvent;
                EventHandler<PropertyEventArgs> o;

                // Compare-and-swap loop: combine onto a snapshot and publish it only if no other
                // thread changed the field meanwhile, otherwise retry with the newer value.
                do
                {
                    o = handler;
                    EventHandler<PropertyEventArgs> n = (EventHandler<PropertyEventArgs>)Delegate.Combine(o, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.changedEvent, n, o);
                }
                while (handler != o);
            }

            remove
            {
                EventHandler<PropertyEventArgs> handler = this.changedEvent;
                EventHandler<PropertyEventArgs> o;

                // Same retry loop as add; removing a handler that was never added leaves the list
                // unchanged.
                do
                {
                    o = handler;
                    EventHandler<PropertyEventArgs> n = (EventHandler<PropertyEventArgs>)Delegate.Remove(o, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.changedEvent, n, o);
                }
                while (handler != o);
            }
        }

        public void Initialize(IWorkshop workshop)
        {
            this.Workshop = workshop;
            // IsInitialized is set before OnInitialize runs, so the hook already sees it as true.
            this.IsInitialized = true;
            this.OnInitialize();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Prepare(object data)
        {
        }

        public void DoSupport(string[] types)
        {
            this.SupportingTypes = types;
            // Update runs after SupportingTypes is assigned so overrides can read the new types.
            this.Update();
        }

        public abstract object GetValue();

        public abstract void SetValue(object prop);

        protected virtual void Update()
        {
        }

        protected abstract void OnInitialize();

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Workshop = null;

                    this.Content = null;
                }

                // Marked disposed on either path, so a second call does nothing.
                this.disposed = true;
            }
        }

        protected void OnChanged(object sender, PropertyEventArgs e)
        {
            // Subclasses call this to raise Changed; with no subscribers nothing happens.
            if (this.changedEvent != null)
            {
                this.changedEvent(sender, e);
            }
        }
    }
}
