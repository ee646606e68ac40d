// Stand-in for the CAD host's document model (evaluations, occurrences, documents, custom
// properties, options and licence): plain in-memory objects that the example and the tests build.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    public enum UpdateState
    {
        UpToDate,
        NeedsUpdate
    }

    public interface IDefinition
    {
        Guid Id { get; }

        UpdateState UpdateState { get; }
    }

    public partial interface IConfiguration
    {
        bool IsDeleted { get; }
    }

    public partial interface IDocument
    {
    }

    public interface IDesignContext
    {
        IDocument Document { get; }

        IConfiguration SourceConfiguration { get; }

        IPart MasterPart { get; }
    }

    /// <summary>An object of a document, as the session hands it to the panel.</summary>
    public interface IEvaluation
    {
        bool IsDeleted { get; }

        bool IsImplicit { get; }

        IDefinition Definition { get; }

        string Moniker { get; }

        IEvaluation Parent { get; }

        IDesignContext Context { get; }
    }

    /// <summary>An instance of a master object placed elsewhere.</summary>
    public interface IOccurrence : IEvaluation
    {
        IEvaluation Master { get; }
    }

    public static class Occurrence
    {
        /// <summary>The master of an occurrence, or the object itself.</summary>
        public static T GetMaster<T>(this T eval) where T : class
        {
            var occurrence = eval as IOccurrence;
            return occurrence == null ? eval : (T)occurrence.Master;
        }

        public static ICollection<T> GetMasters<T>(ICollection<T> evals) where T : class
        {
            var masters = new List<T>();
            foreach (T eval in evals)
            {
                T master = GetMaster(eval);
                if (!masters.Contains(master))
                    masters.Add(master);
            }
            return masters;
        }
    }

    public class Definition : IDefinition
    {
        public Guid Id { get; } = Guid.NewGuid();

        public UpdateState UpdateState { get; set; }
    }

    /// <summary>A document of the stand-in: its units and the objects made in it.</summary>
    public partial class Document : IDocument, IDesignContext
    {
        public Document()
        {
            Units = Units.Default;
            UnitsSecondary = new Units("in", 0.0254, 3);
            DetailSettings = new DetailSettings();
        }

        public Units Units { get; set; }

        public Units UnitsSecondary { get; set; }

        public DetailSettings DetailSettings { get; private set; }

        public MaterialSettings Materials { get; } = new MaterialSettings();

        public List<IEvaluation> Objects { get; } = new List<IEvaluation>();

        /// <summary>Whether the document has changes not saved yet.</summary>
        public bool IsModified { get; private set; }

        public void SetModifiedUndoable(bool modified)
        {
            IsModified = modified;
        }

        IDocument IDesignContext.Document
        {
            get { return this; }
        }

        IConfiguration IDesignContext.SourceConfiguration
        {
            get { return null; }
        }

        IPart IDesignContext.MasterPart
        {
            get { return Design.Of(this).MasterPart; }
        }
    }

    /// <summary>The plain base of the stand-in's objects; Delete marks an object deleted.</summary>
    public abstract class Evaluation : IEvaluation
    {
        private readonly Definition definition = new Definition();

        protected Evaluation(Document document, string name)
        {
            Document = document;
            Name = name;
            document.Objects.Add(this);
        }

        /// <summary>An object of the document that is not listed among its objects, such as a face of a body.</summary>
        protected Evaluation(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        public string Name { get; set; }

        public bool IsDeleted { get; private set; }

        public bool IsImplicit { get; set; }

        public IDefinition Definition
        {
            get { return definition; }
        }

        public string Moniker
        {
            get { return GetType().Name + ":" + definition.Id.ToString("N"); }
        }

        public IEvaluation Parent { get; set; }

        public IDesignContext Context
        {
            get { return Document; }
        }

        public void Delete()
        {
            IsDeleted = true;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface IDetailSettings
    {
        /// <summary>The size datum target points are drawn with, in metres.</summary>
        double DatumTargetPointSize { get; }

        bool DatumTargetShowLineEndPoints { get; }
    }

    public partial class DetailSettings : IDetailSettings
    {
    }

    public static class DetailSettingsHelper
    {
        public static IDetailSettings GetSettings(IDesignContext context)
        {
            var document = context == null ? null : context.Document as Document;
            return document == null ? null : document.DetailSettings;
        }

        public static IDetailSettings GetSettings(IEvaluation eval)
        {
            return GetSettings(eval.Context);
        }
    }

    public interface IHasUnits
    {
        IUnits Units { get; }
    }

    /// <summary>A property that an add-in adds to every object it gives a value for.</summary>
    public interface ICustomProperty
    {
        string Name { get; }

        string Category { get; }

        bool IsReadOnly { get; }

        bool HasEditor { get; }

        /// <summary>The values to choose from, or null for free text.</summary>
        ICollection<string> ValidValues { get; }

        /// <summary>The value for an object, or null when the property does not apply to it.</summary>
        string GetValue(IEvaluation eval);

        void SetValue(IEvaluation eval, string value);

        Control CreateEditor(ICustomPropertyEditorContext context);
    }

    public interface ICustomPropertyEditorContext
    {
        string Value { get; set; }

        void CloseEditor();
    }

    public class HostApplication
    {
        public List<ICustomProperty> CustomProperties { get; } = new List<ICustomProperty>();
    }

    public static class ApplicationManager
    {
        public static HostApplication Application { get; } = new HostApplication();
    }

    public static class IncubatorOptions
    {
        public static bool SubdivisionSurfaces { get; set; }

        public static bool AnsysMeshingIntegration { get; set; }

        public static bool IcepakTools { get; set; }

        public static bool MelmedexModelingIntegration { get; set; }

        public static bool MelmedexMeshingIntegration { get; set; }

        public static bool FilletWeldModifications { get; set; }

        /// <summary>The newer share topology of parts (single body or multi-body parts).</summary>
        public static bool ShareTopo { get; set; }

        public static bool AnsysModelingIntegration { get; set; }
    }

    /// <summary>The licence of the host; the stand-in licenses no optional module.</summary>
    public sealed class License
    {
        public static License Instance { get; } = new License();

        private License()
        {
        }

        public bool IsSuperSketcherEnabled
        {
            get { return false; }
        }

        /// <summary>The sheet-metal module, which the stand-in does not license.</summary>
        public bool SheetMetal
        {
            get { return false; }
        }

        /// <summary>Whether the host runs as its reduced mechanical edition; the stand-in is the full product.</summary>
        public bool IsMechSpark
        {
            get { return false; }
        }

        public bool IsMelmedex
        {
            get { return false; }
        }

        public bool IsEngineer
        {
            get { return false; }
        }

        public bool IsAnsys
        {
            get { return false; }
        }
    }

    public static class Argument
    {
        public static void IsNotNull(string name, object value)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}

namespace OblaLio.UndoRedo
{
    /// <summary>Reports whether the document asks for the behaviour of an older version.</summary>
    public static class LegacyBehavior
    {
        /// <summary>The version whose behaviour documents follow; 0 means the current one.</summary>
        public static double Version { get; set; }

        public static bool IsLegacy(double version)
        {
            return Version > 0 && Version <= version;
        }
    }
}

namespace OblaLio.Modeler
{
    public interface ISubDivEdge
    {
    }
}
