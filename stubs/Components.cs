// Stand-in for the CAD host's components and configurations: components that place a part of this
// document or of another one, a document's file properties, path, lock and name lock, the
// configurations of a document with the parameters of their operations, the derived documents a
// component of a configuration uses (with the parameters it overrides), the document manager, and
// the part-level settings (share topology) the part rows read. Plain in-memory state; nothing is
// regenerated when a configuration or parameter changes.
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Configurations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>A part placed in another part.</summary>
    public partial interface IComponent
    {
        /// <summary>The part the component places.</summary>
        IPart Source { get; }

        Matrix Transform { get; }
    }

    public class Component : Evaluation, IComponent
    {
        /// <summary>A component in the part that places the source part.</summary>
        public Component(Document document, string name, Part parent, IPart source)
            : base(document, name)
        {
            Parent = parent;
            Source = source;
            parent.ComponentList.Add(this);
        }

        public IPart Source { get; set; }

        /// <summary>The source part as the component places it; the stand-in keeps no occurrences, so this is the source part.</summary>
        public IPart SourceOccurrence
        {
            get { return Source; }
        }

        public Matrix Transform { get; set; } = Matrix.Identity;
    }

    /// <summary>A part drawn over a design for review, which holds no material or sheet metal.</summary>
    public interface IRedlinePart : IPart
    {
    }

    public static class ShareTopologyHelper
    {
        /// <summary>Whether the active window's root part keeps the share topology of older versions.</summary>
        public static bool IsLegacyShareTopology()
        {
            IPart root = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            return root != null && root.HasLegacyShareTopology;
        }
    }

    /// <summary>A body whose extent is known.</summary>
    public interface IHasBoundingBox
    {
        Box GetBoundingBox(Matrix transform);
    }

    public partial interface IPart
    {
        ShareTopologyType ShareTopology { get; set; }

        bool HasLegacyShareTopology { get; set; }

        /// <summary>The bodies of the part and its components.</summary>
        IEnumerable<IHasBoundingBox> WalkAllBodies { get; }
    }

    /// <summary>The file properties of a document.</summary>
    public class DocumentProperties
    {
        public string Category { get; set; }

        public string ContentStatus { get; set; }

        public string ContentType { get; set; }

        public DateTime? Created { get; set; }

        public string Creator { get; set; }

        public string Description { get; set; }

        public string Identifier { get; set; }

        public string Keywords { get; set; }

        public string Language { get; set; }

        public string LastModifiedBy { get; set; }

        public DateTime? LastPrinted { get; set; }

        public DateTime? Modified { get; set; }

        public string Revision { get; set; }

        public string Subject { get; set; }

        public string Title { get; set; }

        public string Version { get; set; }
    }

    public partial interface IDocument
    {
        DocumentProperties Properties { get; }

        bool IsLocked { get; }
    }

    public partial class Document
    {
        private ConfigurationSection configurationSection;

        public DocumentProperties Properties { get; } = new DocumentProperties();

        public bool IsLocked { get; set; }

        /// <summary>Where the document is saved, or null while it is not.</summary>
        public string Path { get; set; }

        /// <summary>Whether the root part is named after the file, so that it cannot be renamed.</summary>
        public RootCaption RootCaption { get; } = new RootCaption();

        /// <summary>The document's configurations, made with the first of them.</summary>
        internal ConfigurationSection ConfigurationSection
        {
            get { return configurationSection ?? (configurationSection = new ConfigurationSection()); }
        }

        /// <summary>The root object of a section of the document, or null when the document has none.</summary>
        public object GetRoot(string section)
        {
            return section == ConfigurationSection.DocSection ? configurationSection : null;
        }
    }

    /// <summary>A document made from another one, such as one configuration of it.</summary>
    public class DerivedDocument : Document
    {
        public DerivedDocument(Document sourceDocument)
        {
            SourceDocument = sourceDocument;
            Path = sourceDocument.Path;
        }

        public Document SourceDocument { get; private set; }
    }

    /// <summary>A configuration of a document, as the components that use it see it: with its own parameter overrides.</summary>
    public class ConfigurationDerivedDocument : DerivedDocument, IDesignContext, IEvalContext
    {
        private static readonly List<ConfigurationDerivedDocument> documents = new List<ConfigurationDerivedDocument>();

        private ConfigurationDerivedDocument(Document sourceDocument, IConfiguration configuration)
            : base(sourceDocument)
        {
            Configuration = configuration;
            ((Evaluation)Design.Of(this).MasterPart).Name = ((Evaluation)Design.Of(sourceDocument).MasterPart).Name;
        }

        /// <summary>The one derived document of the document's configuration.</summary>
        public static ConfigurationDerivedDocument Get(Document sourceDocument, IConfiguration configuration)
        {
            ConfigurationDerivedDocument document = documents.FirstOrDefault(d => d.SourceDocument == sourceDocument && d.Configuration == configuration);
            if (document == null)
            {
                document = new ConfigurationDerivedDocument(sourceDocument, configuration);
                documents.Add(document);
            }
            return document;
        }

        public IConfiguration Configuration { get; private set; }

        IConfiguration IDesignContext.SourceConfiguration
        {
            get { return Configuration; }
        }

        public IList<KeyValuePair<IMoniker<IParameter>, object>> OverrideParameters { get; set; } = new List<KeyValuePair<IMoniker<IParameter>, object>>();

        public object GetOverrideParameter(IParameter parameter)
        {
            foreach (KeyValuePair<IMoniker<IParameter>, object> pair in OverrideParameters)
            {
                if (pair.Key.ResolvesTo(parameter))
                    return pair.Value;
            }
            return null;
        }
    }

    public class DocManager
    {
        public static DocManager Instance { get; } = new DocManager();

        public string GetDocumentPath(IDocument document)
        {
            return ((Document)document).Path;
        }

        /// <summary>The context of the document, whose roots hold its sections.</summary>
        public Document GetContext(IDocument document)
        {
            return (Document)document;
        }
    }

    public static class DocumentHelper
    {
        public static void SetLocked(IDocument document, bool locked)
        {
            ((Document)document).IsLocked = locked;
        }
    }

    public interface ICaption
    {
        string Name { get; }
    }

    public interface IRootCaption : ICaption
    {
        bool IsNameLocked { get; set; }
    }

    public class RootCaption : IRootCaption
    {
        public string Name
        {
            get { return null; }
        }

        public bool IsNameLocked { get; set; }
    }

    public static partial class CaptionHelper
    {
        /// <summary>The caption of a root part: its document's; other objects have none in the stand-in.</summary>
        public static ICaption GetCaption(IEvaluation eval)
        {
            var part = eval as IPart;
            return part != null && Part.IsRootPart(part) ? ((Document)part.Context.Document).RootCaption : null;
        }

        public static void SetName(IEvaluation eval, string name, bool isDefault, bool undoable)
        {
            ((Evaluation)eval).Name = name;
        }
    }

    /// <summary>A reference to an object that finds it again after the document changes.</summary>
    public interface IMoniker<T> where T : class
    {
        T Resolve();

        bool ResolvesTo(T target);
    }

    public class Moniker<T> : IMoniker<T> where T : class
    {
        private readonly T target;
        private readonly string text;

        public Moniker(T target, string text)
        {
            this.target = target;
            this.text = text;
        }

        public T Resolve()
        {
            return target;
        }

        public bool ResolvesTo(T other)
        {
            return ReferenceEquals(target, other);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public partial interface IConfiguration
    {
        IMoniker<IConfiguration> Moniker { get; }
    }
}

namespace OblaLio.Commands
{
    /// <summary>Renames a part.</summary>
    public class RenameCommand : ICommand
    {
        private readonly IEvaluation target;
        private readonly string newName;

        public RenameCommand(IEvaluation target, string currentName, string newName)
        {
            this.target = target;
            this.newName = newName;
        }

        public string Name
        {
            get { return "Rename"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        /// <summary>An empty name fails the command.</summary>
        public void Apply()
        {
            if (string.IsNullOrEmpty(newName))
                throw new CommandException("A name cannot be empty.");
            ((Evaluation)target).Name = newName;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Sets a file property of a part's document.</summary>
    public static class EditDocumentPropertyCommand
    {
        public static void Execute(InteractionWindow window, IPart part, DocumentPropertyName name, object value)
        {
            DocumentProperties properties = ((Document)part.Context.Document).Properties;
            string text = value as string;
            switch (name)
            {
                case DocumentPropertyName.Category: properties.Category = text; break;
                case DocumentPropertyName.ContentStatus: properties.ContentStatus = text; break;
                case DocumentPropertyName.ContentType: properties.ContentType = text; break;
                case DocumentPropertyName.Creator: properties.Creator = text; break;
                case DocumentPropertyName.Description: properties.Description = text; break;
                case DocumentPropertyName.Identifier: properties.Identifier = text; break;
                case DocumentPropertyName.Keywords: properties.Keywords = text; break;
                case DocumentPropertyName.Language: properties.Language = text; break;
                case DocumentPropertyName.LastModifiedBy: properties.LastModifiedBy = text; break;
                case DocumentPropertyName.Revision: properties.Revision = text; break;
                case DocumentPropertyName.Subject: properties.Subject = text; break;
                case DocumentPropertyName.Title: properties.Title = text; break;
                case DocumentPropertyName.Version: properties.Version = text; break;
            }
        }
    }
}

namespace OblaLio.Configurations
{
    /// <summary>The configurations of a document.</summary>
    public interface IConfigurationSection
    {
        IEnumerable<IConfiguration> Configurations { get; }
    }

    public class ConfigurationSection : IConfigurationSection
    {
        /// <summary>The key of the section among a document's roots.</summary>
        public const string DocSection = "Configurations";

        internal List<IConfiguration> List { get; } = new List<IConfiguration>();

        public IEnumerable<IConfiguration> Configurations
        {
            get { return List.Where(c => !c.IsDeleted).ToArray(); }
        }
    }

    /// <summary>A named configuration of a document; the operations in it set the document's parameters.</summary>
    public class Configuration : Evaluation, IConfiguration
    {
        public Configuration(Document document, string name)
            : base(document, name)
        {
            document.ConfigurationSection.List.Add(this);
        }

        IMoniker<IConfiguration> IConfiguration.Moniker
        {
            get { return new Moniker<IConfiguration>(this, Name); }
        }

        /// <summary>
        /// The components grouped by the configuration of the document they are in; components of a
        /// document without configurations are the parts, whose configuration is set directly.
        /// </summary>
        public static Dictionary<IConfiguration, List<IComponent>> GroupByConfiguration(IEnumerable<IComponent> components, out ICollection<IComponent> parts)
        {
            var groups = new Dictionary<IConfiguration, List<IComponent>>();
            parts = new List<IComponent>();
            foreach (IComponent component in components)
            {
                IConfiguration configuration = component.Context.SourceConfiguration;
                if (configuration == null)
                {
                    parts.Add(component);
                    continue;
                }
                List<IComponent> group;
                if (!groups.TryGetValue(configuration, out group))
                    groups.Add(configuration, group = new List<IComponent>());
                group.Add(component);
            }
            return groups;
        }

        /// <summary>The component places its source document in that configuration, or without one for a null moniker.</summary>
        public static void SetConfiguration(IComponent component, IMoniker<IConfiguration> moniker)
        {
            var target = (Component)component;
            var document = (Document)target.Source.Context.Document;
            Document source = document is DerivedDocument ? ((DerivedDocument)document).SourceDocument : document;
            IConfiguration configuration = moniker == null ? null : moniker.Resolve();
            target.Source = configuration == null ? Design.Of(source).MasterPart : Design.Of(ConfigurationDerivedDocument.Get(source, configuration)).MasterPart;
        }
    }

    /// <summary>A value that an operation of a configuration sets.</summary>
    public interface IParameter
    {
        IMoniker<IParameter> Moniker { get; }

        ParameterValueInfo ValueInfo { get; }

        object Value { get; set; }
    }

    public class ParameterValueInfo
    {
        public ParameterValueInfo(string longName)
        {
            LongName = longName;
        }

        /// <summary>The name the user sees.</summary>
        public string LongName { get; private set; }
    }

    public class Parameter : Evaluation, IParameter
    {
        /// <summary>A parameter of the operation, named and valued.</summary>
        public Parameter(Document document, OperationWrapper operation, string name, object value)
            : base(document, name)
        {
            Parent = operation;
            Value = value;
        }

        IMoniker<IParameter> IParameter.Moniker
        {
            get { return new Moniker<IParameter>(this, Name); }
        }

        public ParameterValueInfo ValueInfo
        {
            get { return new ParameterValueInfo(Name); }
        }

        public object Value { get; set; }
    }

    /// <summary>An operation in a configuration, with the parameters it sets and the objects it acts on.</summary>
    public interface IOperationWrapper
    {
        IList<IParameter> Parameters { get; }
    }

    public class OperationWrapper : Evaluation, IOperationWrapper
    {
        public OperationWrapper(Document document, IConfiguration configuration, string name, object operation, IComponent[] targets)
            : base(document, name)
        {
            Parent = (IEvaluation)configuration;
            Operation = operation;
            Targets = targets;
        }

        public object Operation { get; private set; }

        public IComponent[] Targets { get; private set; }

        public IList<IParameter> Parameters
        {
            get { return this.GetChildren<IParameter>().ToList(); }
        }

        /// <summary>An operation in the configuration that acts on the targets, with a parameter per value.</summary>
        public static IOperationWrapper Create<T>(IConfiguration configuration, object operation, IComponent[] targets, T[] values)
        {
            var document = (Document)((IEvaluation)configuration).Context.Document;
            var wrapper = new OperationWrapper(document, configuration, operation.GetType().Name, operation, targets);
            foreach (T value in values)
                new Parameter(document, wrapper, "Value", value);
            return wrapper;
        }
    }

    /// <summary>The operation that picks the configuration its components place.</summary>
    public class SelectConfigurationOperation
    {
        /// <summary>The configuration's select operation on exactly these components, or null.</summary>
        public static IOperationWrapper MatchOperation(IConfiguration configuration, IComponent[] components)
        {
            return ((IEvaluation)configuration).GetChildren<OperationWrapper>()
                .FirstOrDefault(w => w.Operation is SelectConfigurationOperation && w.Targets.SequenceEqual(components));
        }
    }
}

namespace OblaLio.Commands.SheetMetal
{
    using OblaLio.SheetMetal;

    /// <summary>Makes a part a sheet-metal part (1 mm thick, K-factor 0.5, inner radius one thickness), or a plain part again.</summary>
    public class SetPartSheetMetalCommand : ICommand
    {
        private readonly IPart part;
        private readonly bool isSheetMetal;

        public SetPartSheetMetalCommand(IPart part, bool isSheetMetal)
        {
            this.part = part;
            this.isSheetMetal = isSheetMetal;
        }

        public string Name
        {
            get { return "Sheet Metal"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool wasSheetMetal = SheetMetalBehavior.GetBehavior(part) != null;
            if (isSheetMetal && !wasSheetMetal)
                new SheetMetalBehavior(part, 0.001, 0.5, 0.001);
            else if (!isSheetMetal && wasSheetMetal)
                SheetMetalBehavior.Remove(part);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Gives a sheet-metal part a bend table, or none for null.</summary>
    public class ModifySheetMetalBendTableCommand : ICommand
    {
        private readonly IPart part;
        private readonly string table;

        public ModifySheetMetalBendTableCommand(InteractionWindow window, IPart part, string table)
        {
            this.part = part;
            this.table = table;
        }

        public string Name
        {
            get { return "Modify Bend Table"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        /// <summary>A table the host does not know fails the command.</summary>
        public void Apply()
        {
            if (table != null && BendTableDB.GetBendTable(table) == null)
                throw new CommandException("There is no bend table named " + table + ".");
            var behavior = SheetMetalBehavior.GetBehavior(part) as SheetMetalBehavior;
            if (behavior != null)
                behavior.BendTable = table;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

namespace OblaLio.Numeric
{
    /// <summary>Plain numbers, as the user types them.</summary>
    public static class Value
    {
        /// <summary>A number in the current culture.</summary>
        public static bool Parse(string text, out double value)
        {
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value);
        }
    }
}

namespace OblaLio
{
    /// <summary>A material's sheet gauges: each a name and a thickness in metres.</summary>
    public partial class MaterialGaugeTable
    {
        public List<MaterialGaugeTableEntry> Entries { get; } = new List<MaterialGaugeTableEntry>();
    }

    public class MaterialGaugeTableEntry
    {
        public MaterialGaugeTableEntry(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public double Value { get; private set; }
    }

    /// <summary>The display names of a document's file properties.</summary>
    public static partial class DocumentPropertyHelper
    {
        public static string Category { get { return "Category"; } }

        public static string ContentStatus { get { return "Content Status"; } }

        public static string ContentType { get { return "Content Type"; } }

        public static string Created { get { return "Created"; } }

        public static string Creator { get { return "Creator"; } }

        public static string Description { get { return "Description"; } }

        public static string Identifier { get { return "Identifier"; } }

        public static string Keywords { get { return "Keywords"; } }

        public static string Language { get { return "Language"; } }

        public static string LastModifiedBy { get { return "Last Modified By"; } }

        public static string LastPrinted { get { return "Last Printed"; } }

        public static string Modified { get { return "Modified"; } }

        public static string Revision { get { return "Revision"; } }

        public static string Subject { get { return "Subject"; } }

        public static string Title { get { return "Title"; } }

        public static string Version { get { return "Version"; } }
    }
}

// Also used by bodies and faces (boxes).
namespace OblaLio.Geometry
{
    /// <summary>An axis-aligned box.</summary>
    public struct Box
    {
        public Box(Point3D min, Point3D max)
            : this()
        {
            Min = min;
            Max = max;
        }

        public Point3D Min { get; private set; }

        public Point3D Max { get; private set; }

        public Vector Size
        {
            get { return new Vector(Max.X - Min.X, Max.Y - Min.Y, Max.Z - Min.Z); }
        }

        /// <summary>The box around both.</summary>
        public static Box operator +(Box a, Box b)
        {
            return new Box(new Point3D(Math.Min(a.Min.X, b.Min.X), Math.Min(a.Min.Y, b.Min.Y), Math.Min(a.Min.Z, b.Min.Z)),
                new Point3D(Math.Max(a.Max.X, b.Max.X), Math.Max(a.Max.Y, b.Max.Y), Math.Max(a.Max.Z, b.Max.Z)));
        }
    }
}
