// Stand-in for the CAD host's custom properties: a document's custom properties (number, yes/no,
// date and text, kept with the document's settings), the custom attributes (user attributes) a
// user adds to a part, the custom objects of add-ins, the journal actions that record and replay
// edits, the commands that add, rename, retype, set and delete custom properties, and the UI
// commands of the properties panel's menu that run them. All of it is plain in-memory state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>A named value of a document, such as a part number or a release date.</summary>
    public abstract class CustomDocumentProperty
    {
        protected CustomDocumentProperty(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Kept in the document but not shown to the user.</summary>
        public bool Hide { get; set; }

        /// <summary>The type of the value: double, bool, DateTime or string.</summary>
        public abstract Type Type { get; }

        /// <summary>The value, read from text in the current culture; false when the text is no value of the type.</summary>
        internal abstract bool TrySetText(string text);
    }

    public class CustomDocumentNumberProperty : CustomDocumentProperty
    {
        public CustomDocumentNumberProperty(string name)
            : base(name)
        {
        }

        public double Value { get; set; }

        public override Type Type
        {
            get { return typeof(double); }
        }

        internal override bool TrySetText(string text)
        {
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return false;
            Value = value;
            return true;
        }
    }

    public class CustomDocumentBoolProperty : CustomDocumentProperty
    {
        public CustomDocumentBoolProperty(string name)
            : base(name)
        {
        }

        public bool Value { get; set; }

        public override Type Type
        {
            get { return typeof(bool); }
        }

        internal override bool TrySetText(string text)
        {
            bool value;
            if (!bool.TryParse(text, out value))
                return false;
            Value = value;
            return true;
        }
    }

    public class CustomDocumentDateProperty : CustomDocumentProperty
    {
        public CustomDocumentDateProperty(string name)
            : base(name)
        {
        }

        public DateTime Value { get; set; }

        public override Type Type
        {
            get { return typeof(DateTime); }
        }

        internal override bool TrySetText(string text)
        {
            DateTime value;
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
                return false;
            Value = value;
            return true;
        }
    }

    public class CustomDocumentTextProperty : CustomDocumentProperty
    {
        public CustomDocumentTextProperty(string name)
            : base(name)
        {
        }

        public string Value { get; set; }

        public override Type Type
        {
            get { return typeof(string); }
        }

        internal override bool TrySetText(string text)
        {
            Value = text;
            return true;
        }
    }

    /// <summary>The custom properties of a document, in the order they were added.</summary>
    public class CustomDocumentProperties
    {
        public List<CustomDocumentProperty> Properties { get; } = new List<CustomDocumentProperty>();
    }

    public partial interface IDocument
    {
        CustomDocumentProperties CustomProperties { get; }
    }

    public partial class Document
    {
        public CustomDocumentProperties CustomProperties
        {
            get { return Materials.CustomProperties; }
        }
    }

    public partial interface IDocumentSettings
    {
        /// <summary>The document's custom property of that name; false when it has none.</summary>
        bool TryFindCustomPropertyByName(string name, out CustomDocumentProperty property);
    }

    public partial class MaterialSettings
    {
        public CustomDocumentProperties CustomProperties { get; } = new CustomDocumentProperties();

        public bool TryFindCustomPropertyByName(string name, out CustomDocumentProperty property)
        {
            property = CustomProperties.Properties.FirstOrDefault(p => p.Name == name);
            return property != null;
        }
    }

    public static partial class DocumentSettings
    {
        /// <summary>The settings of the object's document.</summary>
        public static IDocumentSettings GetDocumentSettings(IEvaluation eval)
        {
            return GetDocumentSettings(eval.Context);
        }
    }

    /// <summary>A custom attribute that the user gives a part: a name and a value of one of four types.</summary>
    public interface ICustomUserAttribute : IEvaluation
    {
        string Name { get; set; }

        /// <summary>double, bool, DateTime or string.</summary>
        Type Type { get; }

        object Value { get; }
    }

    public class CustomUserAttribute : Evaluation, ICustomUserAttribute
    {
        /// <summary>An attribute of the part, of the value's type.</summary>
        public CustomUserAttribute(Document document, IPart part, string name, object value)
            : base(document, name)
        {
            Parent = part;
            Type = value.GetType();
            Value = value;
        }

        public Type Type { get; internal set; }

        public object Value { get; internal set; }

        public override string ToString()
        {
            return Name + " (custom property of " + Parent + ")";
        }
    }

    /// <summary>Changes the type and value of custom user attributes.</summary>
    public static class CustomUserAttributeHelper
    {
        public const string UserAttributeValueCommandName = "Change Custom Component Property";

        /// <summary>The attribute takes the value's type and the value.</summary>
        public static void ChangeType(ICustomUserAttribute attribute, object value)
        {
            var target = (CustomUserAttribute)attribute;
            target.Type = value.GetType();
            target.Value = value;
        }

        /// <summary>The value is converted to the type; one that does not convert becomes the type's empty value (0, false, today, empty text).</summary>
        public static void ChangeType(ICustomUserAttribute attribute, Type type)
        {
            var target = (CustomUserAttribute)attribute;
            object value;
            if (!TryConvert(target.Value, type, out value))
                value = type == typeof(string) ? string.Empty : type == typeof(DateTime) ? DateTime.Today : Activator.CreateInstance(type);
            target.Type = type;
            target.Value = value;
        }

        /// <summary>The value, converted to the attribute's type; false, and the attribute left as it was, when it does not convert.</summary>
        public static bool TryChangeValue(ICustomUserAttribute attribute, object value)
        {
            var target = (CustomUserAttribute)attribute;
            object converted;
            if (!TryConvert(value, target.Type, out converted))
                return false;
            target.Value = converted;
            return true;
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            if (value == null)
                return false;
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            string text = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (type == typeof(string))
                result = text;
            else if (type == typeof(double))
            {
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                    result = number;
            }
            else if (type == typeof(bool))
            {
                bool flag;
                if (bool.TryParse(text, out flag))
                    result = flag;
            }
            else if (type == typeof(DateTime))
            {
                DateTime date;
                if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                    result = date;
            }
            return result != null;
        }
    }

    /// <summary>An object that an add-in makes; its rows come from the add-in's custom properties.</summary>
    public interface ICustomObject : IEvaluation
    {
    }

    public class CustomObject : Evaluation, ICustomObject
    {
        public CustomObject(Document document, string name)
            : base(document, name)
        {
        }

        /// <summary>The values the add-in keeps for the object, by property name.</summary>
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
    }

    /// <summary>A property that an add-in gives its custom objects; other objects do not have it.</summary>
    public class CustomObjectProperty : ICustomProperty
    {
        private CustomObjectProperty(string name, string category)
        {
            Name = name;
            Category = category;
        }

        /// <summary>Adds the property to the application's custom properties, once per name.</summary>
        public static void Register(string name, string category)
        {
            List<ICustomProperty> properties = ApplicationManager.Application.CustomProperties;
            if (!properties.Any(p => p is CustomObjectProperty && p.Name == name))
                properties.Add(new CustomObjectProperty(name, category));
        }

        public string Name { get; private set; }

        public string Category { get; private set; }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool HasEditor
        {
            get { return false; }
        }

        public ICollection<string> ValidValues
        {
            get { return null; }
        }

        public string GetValue(IEvaluation eval)
        {
            var custom = eval as CustomObject;
            string value;
            return custom != null && custom.Values.TryGetValue(Name, out value) ? value : null;
        }

        public void SetValue(IEvaluation eval, string value)
        {
            var custom = eval as CustomObject;
            if (custom != null)
                custom.Values[Name] = value;
        }

        public Control CreateEditor(ICustomPropertyEditorContext context)
        {
            return null;
        }
    }

    /// <summary>Finds the parts that custom properties are edited on: the selected parts and the parts of the selected components.</summary>
    internal static class CustomPropertyTargets
    {
        public static ICollection<IPart> GetParts(IEnumerable<IEvaluation> selection)
        {
            var parts = new List<IPart>();
            foreach (IEvaluation eval in selection)
            {
                IPart part = eval is IComponent ? ((IComponent)eval).Source : eval as IPart;
                if (part != null && !part.IsDeleted && !parts.Contains(part))
                    parts.Add(part);
            }
            return parts;
        }

        public static ICollection<IPart> GetSelectedParts()
        {
            InteractionWindow window = InteractionWindow.ActiveWindow;
            return window == null ? new List<IPart>() : GetParts(Occurrence.GetMasters(window.RootContext.Selection));
        }

        public static ICollection<Document> GetDocuments(IEnumerable<IPart> parts)
        {
            return parts.Select(p => (Document)p.Context.Document).Distinct().ToList();
        }

        /// <summary>"Property 1", "Property 2" ... the first that none of the names is.</summary>
        public static string NewName(IEnumerable<string> names)
        {
            var taken = new HashSet<string>(names);
            int number = 1;
            while (taken.Contains("Property " + number))
                number++;
            return "Property " + number;
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.UserInterface;

    /// <summary>Sets a custom document property of the parts' documents from text.</summary>
    public static class EditCustomPropertyCommand
    {
        /// <summary>A text that is no value of the property's type fails the command, and the property keeps its value.</summary>
        public static void Execute(ICollection<IPart> parts, string name, object value)
        {
            Session.Current.ExecuteCommand("Edit Custom Property", () =>
            {
                string text = Convert.ToString(value, CultureInfo.CurrentCulture);
                foreach (Document document in CustomPropertyTargets.GetDocuments(parts))
                {
                    CustomDocumentProperty property;
                    if (document.Materials.TryFindCustomPropertyByName(name, out property) && !property.TrySetText(text))
                        throw new CommandException(string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid value for {1}.", text, name));
                }
            });
        }
    }

    /// <summary>Renames a custom document property of the parts' documents.</summary>
    public static class RenameCustomPropertyCommand
    {
        /// <summary>An empty name, or one that a document has already, fails the command.</summary>
        public static void Execute(InteractionWindow window, string oldName, string newName, ICollection<IPart> parts)
        {
            Session.Current.ExecuteCommand("Rename Custom Property", () =>
            {
                foreach (Document document in CustomPropertyTargets.GetDocuments(parts))
                {
                    CustomDocumentProperty property, other;
                    if (!document.Materials.TryFindCustomPropertyByName(oldName, out property))
                        continue;
                    if (string.IsNullOrEmpty(newName) || (newName != oldName && document.Materials.TryFindCustomPropertyByName(newName, out other)))
                        throw new CommandException(string.Format(CultureInfo.CurrentCulture, "A custom property cannot be named '{0}'.", newName));
                    property.Name = newName;
                }
            });
        }
    }

    /// <summary>Replaces a custom document property by one of another type.</summary>
    public static class ChangeCustomPropertyTypeCommand
    {
        public static void Execute(IPart part, CustomDocumentProperty oldProperty, CustomDocumentProperty newProperty)
        {
            Session.Current.ExecuteCommand("Change Custom Property Type", () =>
            {
                List<CustomDocumentProperty> properties = ((Document)part.Context.Document).CustomProperties.Properties;
                int index = properties.IndexOf(oldProperty);
                if (index >= 0)
                    properties[index] = newProperty;
            });
        }
    }
}

namespace OblaLio.Journal
{
    public delegate void JournalActionEventHandler(object sender, JournalActionEventArgs e);

    public class JournalActionEventArgs : EventArgs
    {
        public JournalActionEventArgs(string[] parameters)
        {
            Parameters = parameters;
        }

        public string[] Parameters { get; private set; }
    }

    /// <summary>A named action of the journal: running it records it, and a replay runs it again with the same parameters.</summary>
    public class JournalExecutableAction
    {
        public JournalExecutableAction(string name, bool isUndoable)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public event JournalActionEventHandler Execute;

        /// <summary>Records the action with its parameters, then runs it.</summary>
        public void OnExecute(string[] parameters)
        {
            JournalManager.Instance.JournalActionManager.Recorded.Add(new KeyValuePair<string, string[]>(Name, parameters));
            if (Execute != null)
                Execute(this, new JournalActionEventArgs(parameters));
        }
    }

    /// <summary>The journal's actions by name, and the actions recorded so far.</summary>
    public class JournalActionManager
    {
        private readonly List<JournalExecutableAction> actions = new List<JournalExecutableAction>();

        public IList<KeyValuePair<string, string[]>> Recorded { get; } = new List<KeyValuePair<string, string[]>>();

        public object FindName(string name)
        {
            return actions.FirstOrDefault(a => a.Name == name);
        }

        public void Add(JournalExecutableAction action)
        {
            actions.Add(action);
        }
    }

    public partial class JournalManager
    {
        public JournalActionManager JournalActionManager { get; } = new JournalActionManager();
    }
}

namespace OblaLio.UICommands
{
    using OblaLio.Commands;

    /// <summary>The UI commands of the properties panel's menu that add and delete custom properties.</summary>
    internal static class CustomPropertyUICommands
    {
        public static IEnumerable<KeyValuePair<string, UICommand>> Create()
        {
            yield return Command("AddCustomProperty", "Add Custom Property", AddDocumentProperty);
            yield return Command("AddCustomComponentProperty", "Add Custom Component Property", AddUserAttribute);
            yield return Command("DeleteCustomProperty", "Delete Custom Property", DeleteDocumentProperty);
            yield return Command("DeleteCustomComponentProperty", "Delete Custom Component Property", DeleteUserAttribute);
        }

        private static KeyValuePair<string, UICommand> Command(string name, string text, Action<object> execute)
        {
            var command = new UICommand(new System.Drawing.Bitmap(16, 16), text);
            command.Executed += (sender, e) => execute(sender);
            return new KeyValuePair<string, UICommand>(name, command);
        }

        /// <summary>A text property named "Property n" in each document of the selected parts.</summary>
        private static void AddDocumentProperty(object source)
        {
            ICollection<Document> documents = CustomPropertyTargets.GetDocuments(CustomPropertyTargets.GetSelectedParts());
            string name = CustomPropertyTargets.NewName(documents.SelectMany(d => d.CustomProperties.Properties).Select(p => p.Name));
            Session.Current.ExecuteCommand("Add Custom Property", () =>
            {
                foreach (Document document in documents)
                    document.CustomProperties.Properties.Add(new CustomDocumentTextProperty(name) { Value = string.Empty });
            });
        }

        /// <summary>A text attribute named "Property n" on each selected part.</summary>
        private static void AddUserAttribute(object source)
        {
            ICollection<IPart> parts = CustomPropertyTargets.GetSelectedParts();
            string name = CustomPropertyTargets.NewName(parts.SelectMany(p => p.GetChildren<ICustomUserAttribute>()).Select(a => a.Name));
            Session.Current.ExecuteCommand("Add Custom Component Property", () =>
            {
                foreach (IPart part in parts)
                    new CustomUserAttribute((Document)part.Context.Document, part, name, string.Empty);
            });
        }

        /// <summary>The document property of the grid's selected row, from each document of the selected parts.</summary>
        private static void DeleteDocumentProperty(object source)
        {
            string name = SelectedRowName(source);
            ICollection<Document> documents = CustomPropertyTargets.GetDocuments(CustomPropertyTargets.GetSelectedParts());
            Session.Current.ExecuteCommand("Delete Custom Property", () =>
            {
                foreach (Document document in documents)
                    document.CustomProperties.Properties.RemoveAll(p => p.Name == name);
            });
        }

        /// <summary>The attribute of the grid's selected row, from each selected part.</summary>
        private static void DeleteUserAttribute(object source)
        {
            string name = SelectedRowName(source);
            ICollection<IPart> parts = CustomPropertyTargets.GetSelectedParts();
            Session.Current.ExecuteCommand("Delete Custom Component Property", () =>
            {
                foreach (IPart part in parts)
                {
                    foreach (CustomUserAttribute attribute in part.GetChildren<ICustomUserAttribute>().OfType<CustomUserAttribute>().Where(a => a.Name == name))
                        attribute.Delete();
                }
            });
        }

        /// <summary>
        /// The name of the row selected in the grid that the menu of the item was opened on; where
        /// the menu does not tell (Mono keeps no source control), in the properties panel's grid,
        /// the first in an open window.
        /// </summary>
        private static string SelectedRowName(object source)
        {
            var item = source as ToolStripItem;
            var menu = item == null ? null : item.Owner as ContextMenuStrip;
            PropertyGrid grid = menu == null ? null : FindGrid(menu.SourceControl);
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
                grid = grid ?? FindGrid(form);
            GridItem row = grid == null ? null : grid.SelectedGridItem;
            return row == null || row.PropertyDescriptor == null ? null : row.PropertyDescriptor.DisplayName;
        }

        private static PropertyGrid FindGrid(Control control)
        {
            if (control == null || control is PropertyGrid)
                return (PropertyGrid)control;
            foreach (Control child in control.Controls)
            {
                PropertyGrid grid = FindGrid(child);
                if (grid != null)
                    return grid;
            }
            return null;
        }
    }

    public static class UICommandHelper
    {
        /// <summary>Puts the command's item into the menu at the index; the text, when given, replaces the command's. Picking the item runs the command.</summary>
        public static void AddMenuItem(ContextMenuStrip menu, int index, string commandName, string text)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            if (command == null)
                return;
            var item = new ToolStripMenuItem(text ?? command.Text, command.Image);
            item.Click += (sender, e) => command.Execute(sender);
            menu.Items.Insert(Math.Min(index, menu.Items.Count), item);
        }
    }
}

namespace OblaLio.Collections
{
    /// <summary>Values gathered by key, the keys in the order first added.</summary>
    public class MultiValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
    {
        private readonly List<KeyValuePair<TKey, ICollection<TValue>>> entries = new List<KeyValuePair<TKey, ICollection<TValue>>>();

        public void Add(TKey key, TValue value)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> entry in entries)
            {
                if (Equals(entry.Key, key))
                {
                    entry.Value.Add(value);
                    return;
                }
            }
            entries.Add(new KeyValuePair<TKey, ICollection<TValue>>(key, new List<TValue> { value }));
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

// Imported by the custom document property descriptors, which call nothing from it.
namespace OblaLio.Canvas { internal static class CustomPropertiesNamespaceMarker { } }
