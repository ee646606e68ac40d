/*
 * Opens the example's sample document in a fresh session and active window, and reads property
 * rows off a proxy through TypeDescriptor. ExampleWindow puts the real main form over that
 * document and reads and edits rows through whatever proxy the grid holds at the moment of each
 * call. Context is the minimal descriptor context that converters get when tests call them outside
 * the grid. Test parallelism is turned off at assembly level because Open replaces Session.Current
 * and InteractionWindow.ActiveWindow, which every test shares.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OblaLio.Tests
{
    /// <summary>Opens the example's sample document in a new session, as the example's start does.</summary>
    static class TestHost
    {
        /// <summary>
        /// Each call builds a new document, session and active window, so nothing from an earlier
        /// test carries over. Callers keep the returned document to look objects up in it later.
        /// </summary>
        public static Document Open()
        {
            Document document = SampleDocument.Create();
            Session.Current = new Session();
            InteractionWindow.ActiveWindow = new InteractionWindow(document);
            return document;
        }

        public static T Get<T>(Document document, string name) where T : Evaluation
        {
            // Every object is cast to Evaluation to read its name. The first match is cast to T,
            // so asking for the wrong type fails at this cast.
            return (T)document.Objects.Find(o => ((Evaluation)o).Name == name);
        }

        public static PropertyDescriptor Row(object proxy, string name)
        {
            // The collection's indexer gives null for a name the proxy lacks, which is how tests
            // check that a row is hidden.
            return TypeDescriptor.GetProperties(proxy)[name];
        }

        public static object Value(object proxy, string name)
        {
            return Row(proxy, name).GetValue(proxy);
        }
    }

    /// <summary>The example's window on a new sample document; rows are read and edited as the grid does.</summary>
    sealed class ExampleWindow : IDisposable
    {
        private readonly MainForm form;

        public ExampleWindow()
        {
            Document = TestHost.Open();
            form = new MainForm(Session.Current, Document);
            form.Show();
        }

        public Document Document { get; private set; }

        /// <summary>The proxy the grid shows now; the grid makes a new one after each edit.</summary>
        public object Proxy
        {
            // Single throws unless exactly one object is selected in the grid. Selecting several
            // objects in the list still yields one combined proxy.
            get { return form.Grid.SelectedObjects.Single(); }
        }

        public object Select(params string[] names)
        {
            // The list is cleared first so only the named objects end up selected. An unknown name
            // gives index -1, which the list refuses.
            form.ObjectList.ClearSelected();
            foreach (string name in names)
                form.ObjectList.SetSelected(form.ObjectList.Items.Cast<Evaluation>().ToList().FindIndex(o => o.Name == name), true);
            return Proxy;
        }

        public T Get<T>(string name) where T : Evaluation
        {
            return TestHost.Get<T>(Document, name);
        }

        public PropertyDescriptor Row(string name)
        {
            return TestHost.Row(Proxy, name);
        }

        public ITypeDescriptorContext Context(string name)
        {
            return new Context(Proxy, Row(name));
        }

        public object Value(string name)
        {
            return TestHost.Value(Proxy, name);
        }

        public string Text(string name)
        {
            // The row's own context is passed so that converters which look at the instance or
            // descriptor see them.
            return Row(name).Converter.ConvertToString(Context(name), Value(name));
        }

        public string[] StandardTexts(string name)
        {
            TypeConverter converter = Row(name).Converter;
            // Each conversion builds its context again from Proxy, so all values are read against
            // the grid's current proxy.
            return converter.GetStandardValues(Context(name)).Cast<object>().Select(v => converter.ConvertToString(Context(name), v)).ToArray();
        }

        public void Set(string name, object value)
        {
            // The proxy is read once so that the row and the instance it is set on belong to the
            // same proxy, even if the grid swaps proxies.
            object proxy = Proxy;
            TestHost.Row(proxy, name).SetValue(proxy, value);
        }

        /// <summary>Turns the text into a value as the row's converter does, and sets it.</summary>
        public void SetText(string name, string text)
        {
            // The text is parsed in the current culture, as the grid does.
            Set(name, Row(name).Converter.ConvertFrom(Context(name), CultureInfo.CurrentCulture, text));
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }

    /// <summary>A descriptor context for converters called outside the grid.</summary>
    class Context : ITypeDescriptorContext
    {
        /// <summary>
        /// The descriptor is optional for converters that need only the instance.
        /// </summary>
        public Context(object instance, PropertyDescriptor descriptor = null)
        {
            Instance = instance;
            PropertyDescriptor = descriptor;
        }

        public object Instance { get; private set; }

        public PropertyDescriptor PropertyDescriptor { get; private set; }

        /// <summary>
        /// Container and every service are null, change notices do nothing, and OnComponentChanging
        /// always allows the change, so converters run here get no designer services.
        /// </summary>
        public IContainer Container
        {
            get { return null; }
        }

        public object GetService(Type serviceType)
        {
            return null;
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }
    }
}
