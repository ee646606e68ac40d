// Stand-in for the CAD host's parts and designs: a document's design holds its master part and the
// parts made in it (such as beam profiles); each part keeps its material, datums, components and
// analysis-mesh settings in memory.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace OblaLio
{
    public enum PartType
    {
        Standard,
        BeamProfile,
        Folding,
        /// <summary>A beam part: the host names beam profile parts so too.</summary>
        Beam = BeamProfile,
        Unfold,
        LightWeightScan,
        PointCloud
    }

    public interface IDesign
    {
        IEnumerable<IPart> Parts { get; }
    }

    /// <summary>The parts of a document: its master part and the parts made in it.</summary>
    public class Design : IDesign
    {
        private static readonly ConditionalWeakTable<IDocument, Design> designs = new ConditionalWeakTable<IDocument, Design>();
        private readonly List<IPart> parts = new List<IPart>();

        private Design(Document document)
        {
            MasterPart = new Part(document, "Design", PartType.Standard, this);
        }

        /// <summary>The document's root part.</summary>
        public IPart MasterPart { get; private set; }

        public IEnumerable<IPart> Parts
        {
            get { return parts.ToArray(); }
        }

        public static IDesign GetDesign(IDesignContext context)
        {
            return context == null ? null : Of((Document)context.Document);
        }

        public static Design Of(Document document)
        {
            return designs.GetValue(document, d => new Design((Document)d));
        }

        internal void Add(IPart part)
        {
            parts.Add(part);
        }
    }

    /// <summary>A part of a document's design, such as a beam profile with its section.</summary>
    public partial class Part : Evaluation, IPart
    {
        public Part(Document document, string name)
            : this(document, name, PartType.Standard)
        {
        }

        public Part(Document document, string name, PartType type)
            : this(document, name, type, Design.Of(document))
        {
        }

        internal Part(Document document, string name, PartType type, Design design)
            : base(document, name)
        {
            Type = type;
            design.Add(this);
        }

        public PartType Type { get; set; }

        public BeamProfileAspect BeamProfileAspect { get; set; }

        /// <summary>The datums in the part; a datum without a parent is in the master part.</summary>
        public IEnumerable<IDatum> Datums
        {
            get
            {
                IPart master = Design.Of(Document).MasterPart;
                return Document.Objects.OfType<IDatum>().Where(d => !d.IsDeleted && (d.Parent ?? master) == this).ToList();
            }
        }

        public AnalysisMeshSettings MeshSettings { get; } = new AnalysisMeshSettings();

        public List<IComponent> ComponentList { get; } = new List<IComponent>();

        public IEnumerable<IComponent> Components
        {
            get { return ComponentList; }
        }

        /// <summary>The part at the top of the parent chain, when it is a configurable root.</summary>
        public IConfigurableRoot ConfigurableRoot
        {
            get
            {
                IEvaluation root = this;
                while (root.Parent != null)
                    root = root.Parent;
                return root as IConfigurableRoot;
            }
        }

        public IDictionary<INominalEdge, EdgeTreatment> EdgeTreatmentTable { get; } = new Dictionary<INominalEdge, EdgeTreatment>();

        public IMaterial OverrideMaterial { get; set; }

        public IMaterial EffectiveMaterial
        {
            get { return OverrideMaterial; }
        }

        public ShareTopologyType ShareTopology { get; set; }

        public bool HasLegacyShareTopology { get; set; }

        public IEnumerable<IHasBoundingBox> WalkAllBodies
        {
            get { return this.GetChildren<IHasBoundingBox>(); }
        }

        /// <summary>Whether the part is the root part of its document.</summary>
        public static bool IsRootPart(IPart part)
        {
            return part == Design.Of((Document)part.Context.Document).MasterPart;
        }
    }
}
