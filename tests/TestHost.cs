using System;
using System.ComponentModel;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OblaLio.Tests
{
    /// <summary>Opens the example's sample document in a new session, as the example's start does.</summary>
    static class TestHost
    {
        public static Document Open()
        {
            Document document = SampleDocument.Create();
            Session.Current = new Session();
            InteractionWindow.ActiveWindow = new InteractionWindow(document);
            return document;
        }

        public static T Get<T>(Document document, string name) where T : Evaluation
        {
            return (T)document.Objects.Find(o => ((Evaluation)o).Name == name);
        }

        public static PropertyDescriptor Row(object proxy, string name)
        {
            return TypeDescriptor.GetProperties(proxy)[name];
        }

        public static object Value(object proxy, string name)
        {
            return Row(proxy, name).GetValue(proxy);
        }
    }

    /// <summary>A descriptor context for converters called outside the grid.</summary>
    class Context : ITypeDescriptorContext
    {
        public Context(object instance, PropertyDescriptor descriptor = null)
        {
            Instance = instance;
            PropertyDescriptor = descriptor;
        }

        public object Instance { get; private set; }

        public PropertyDescriptor PropertyDescriptor { get; private set; }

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
