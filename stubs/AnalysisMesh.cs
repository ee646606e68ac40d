// Stand-in for the CAD host's analysis-mesh model (mesh aspects, edge, face, face-style and
// boundary-layer mesh controls, boundary conditions, blockings, bodies' and parts' mesh settings)
// and for the meshing commands and helpers the panel runs: plain in-memory objects, and commands
// that write the settings they are given into those objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public enum AnsysMeshState
    {
        NoMesh,
        PermanentCornerNodes
    }

    /// <summary>The mesh the mesher made for a body.</summary>
    public interface IAnsysMeshState
    {
        AnsysMeshState MeshState { get; }
    }

    public class AnsysMesh : IAnsysMeshState
    {
        public AnsysMeshState MeshState { get; set; }
    }

    /// <summary>The analysis mesh of a body: its mesh and the counts of its elements and nodes.</summary>
    public interface IAnalysisMeshAspect : IEvaluation
    {
        /// <summary>The mesh, or null while the body has none.</summary>
        object MeshBody { get; }

        int ElementCount { get; }

        int NodeCount { get; }
    }

    public class AnalysisMeshAspect : Evaluation, IAnalysisMeshAspect
    {
        public AnalysisMeshAspect(Document document, string name)
            : base(document, name)
        {
        }

        public object MeshBody { get; set; }

        public int ElementCount { get; set; }

        public int NodeCount { get; set; }
    }

    public interface IAnalysisMeshBoundaryLayersControl : IEvaluation
    {
        InflationOptions InflationOptions { get; }

        int MaxLayers { get; set; }

        int NumLayers { get; set; }
    }

    public class AnalysisMeshBoundaryLayersControl : Evaluation, IAnalysisMeshBoundaryLayersControl
    {
        public AnalysisMeshBoundaryLayersControl(Document document, string name)
            : base(document, name)
        {
        }

        public InflationOptions InflationOptions { get; set; }

        public int MaxLayers { get; set; }

        public int NumLayers { get; set; }
    }

    public interface IAnalysisMeshEdgeControl : IEvaluation
    {
        /// <summary>In metres; null when the control sets no size.</summary>
        double? ElementSize { get; set; }

        int? EdgeDivision { get; set; }
    }

    public class AnalysisMeshEdgeControl : Evaluation, IAnalysisMeshEdgeControl
    {
        public AnalysisMeshEdgeControl(Document document, string name)
            : base(document, name)
        {
        }

        public double? ElementSize { get; set; }

        public int? EdgeDivision { get; set; }

        /// <summary>The edges the control meshes.</summary>
        public List<INominalEdge> Edges { get; } = new List<INominalEdge>();

        /// <summary>The live control that meshes the edge, or null.</summary>
        public static IAnalysisMeshEdgeControl GetControl(INominalEdge edge)
        {
            var document = (Document)edge.Context.Document;
            return document.Objects.OfType<AnalysisMeshEdgeControl>().FirstOrDefault(c => !c.IsDeleted && c.Edges.Contains(edge));
        }
    }

    public interface IAnalysisMeshFaceControl : IEvaluation
    {
        /// <summary>In metres; null when the control sets no size.</summary>
        double? ElementSize { get; set; }
    }

    public class AnalysisMeshFaceControl : Evaluation, IAnalysisMeshFaceControl
    {
        public AnalysisMeshFaceControl(Document document, string name)
            : base(document, name)
        {
        }

        public double? ElementSize { get; set; }

        /// <summary>The faces the control meshes.</summary>
        public List<INominalFace> Faces { get; } = new List<INominalFace>();

        /// <summary>The live control that meshes the face, or null.</summary>
        public static IAnalysisMeshFaceControl GetControl(INominalFace face)
        {
            var document = (Document)face.Context.Document;
            return document.Objects.OfType<AnalysisMeshFaceControl>().FirstOrDefault(c => !c.IsDeleted && c.Faces.Contains(face));
        }
    }

    public interface IAnalysisMeshFaceStyleControl : IEvaluation
    {
        int? NumberDivision { get; set; }

        double? ElementSize { get; set; }
    }

    public class AnalysisMeshFaceStyleControl : Evaluation, IAnalysisMeshFaceStyleControl
    {
        public AnalysisMeshFaceStyleControl(Document document, string name)
            : base(document, name)
        {
        }

        public int? NumberDivision { get; set; }

        public double? ElementSize { get; set; }
    }

    /// <summary>A load or constraint of an analysis: a scalar value, a vector, or no value at all.</summary>
    public interface INominalBoundaryCondition : IEvaluation
    {
        bool IsVectorBC { get; }

        bool IsNoValueBC { get; }

        string TypeString { get; }

        double Value { get; set; }
    }

    public class NominalBoundaryCondition : Evaluation, INominalBoundaryCondition
    {
        public NominalBoundaryCondition(Document document, string name, string typeString)
            : base(document, name)
        {
            TypeString = typeString;
        }

        public bool IsVectorBC { get; set; }

        public bool IsNoValueBC { get; set; }

        public string TypeString { get; set; }

        public double Value { get; set; }
    }

    /// <summary>A blocking of a body into hexahedral blocks, with the mesh aspects made from it as children.</summary>
    public interface IBlocking : IEvaluation
    {
        IEnumerable<T> GetChildren<T>();

        IEnumerable<IBlockVolume> BlockVolumes { get; }

        /// <summary>2 for a blocking of a surface, 3 for one of a solid.</summary>
        int BlockingDimension { get; }

        IHexaBlocking GetHexaBlocking();
    }

    public class Blocking : Evaluation, IBlocking
    {
        public Blocking(Document document, string name)
            : base(document, name)
        {
        }

        public List<IEvaluation> Children { get; } = new List<IEvaluation>();

        public List<BlockVolume> Volumes { get; } = new List<BlockVolume>();

        public int BlockingDimension { get; set; }

        public HexaBlocking HexaBlocking { get; set; }

        public IEnumerable<IBlockVolume> BlockVolumes
        {
            get { return Volumes; }
        }

        public IEnumerable<T> GetChildren<T>()
        {
            return Children.OfType<T>();
        }

        public IHexaBlocking GetHexaBlocking()
        {
            return HexaBlocking;
        }
    }

    /// <summary>A body of a part: solid or sheet, with its own mesh settings.</summary>
    public partial class NominalBody : Evaluation, INominalBody
    {
        public NominalBody(Document document, string name)
            : base(document, name)
        {
        }

        /// <summary>A solid body; any other body is a sheet body.</summary>
        public bool IsSolid { get; set; }

        public AnalysisMeshSettings MeshSettings { get; } = new AnalysisMeshSettings();

        public IMaterial OverrideMaterial { get; set; }

        /// <summary>The body's own material, else its part's.</summary>
        public IMaterial EffectiveMaterial
        {
            get { return OverrideMaterial ?? (Parent is IPart ? ((IPart)Parent).EffectiveMaterial : null); }
        }

        IPart INominalBody.Parent
        {
            get { return Parent as IPart; }
        }
    }

    /// <summary>A body's or part's mesh settings, each kept as the text its command was given.</summary>
    public class AnalysisMeshSettings : Dictionary<AnalysisMeshSettingsParameterType, string>
    {
    }

    public enum AnalysisMeshSettingsParameterType
    {
        Physics,
        RetryOnMeshFailure,
        UseFixedSizeFunctionForSheets,
        UseAllProcessors,
        ProcessorLimit,
        ElementShape,
        SheetMidsideNodes,
        RemoveSmallHoles,
        HoleRemovalTolerance,
        SolidElementShape,
        MidsideNodes,
        SizeFunction,
        AdaptiveResolution,
        AutomaticElementSize,
        ElementSeedSize,
        MaximumFaceSize,
        MaximumSize,
        MinimumSize,
        ProximityMinimumSize,
        ProximitySizeFunctionSources,
        GrowthRate,
        CurvatureNormalAngle,
        NumberOfCellsAcrossGap,
        MeshBasedDefeaturing,
        DefeaturingTolerance,
        Smoothing,
        ShapeChecking,
        ForceStraightEdgeSides,
        PatchConformingTriangleSurfaceMesher
    }

    // The bodies' and the parts' mesh settings name some values by other names; each such name
    // stands for the same value.
    public enum PhysicsType
    {
        Structural = 0,
        Mechanical = Structural,
        FluidDynamics = 1,
        FluidFlow = FluidDynamics,
        CFD = FluidDynamics,
        Explicit = 2,
        Electromagnetic = Explicit
    }

    public enum SizeFunctionType
    {
        Adaptive = 0,
        BodyOfInfluence = Adaptive,
        Curvature = 1,
        Linear = Curvature,
        Proximity = 2,
        Fixed = 3,
        CurvatureAndProximity = 4,
        ProximityCurvature = CurvatureAndProximity,
        LinearProximity = CurvatureAndProximity
    }

    public enum ShapeCheckingType
    {
        CheckedByViolations = 0,
        /// <summary>The check that the physics calls for.</summary>
        Automatic = 1,
        LicensingSpecific = Automatic,
        Error = Automatic,
        Standard = 2,
        Aggressive = 3,
        Fluid = 4,
        FluidFlowStandard = Fluid,
        CFD = Fluid,
        Explicit = 5,
        ExplicitStandard = Explicit,
        Electromagnetic = Explicit
    }

    public enum ElementShapeType
    {
        QuadPref = 0,
        QuadDom = 1,
        AllQuad = 2,
        TriangleOnly = 3,
        TetraOnly = 4
    }

    public enum ProximitySizeFunctionSourcesType
    {
        FacesOnly = 0,
        EdgesOnly = 1,
        FacesAndEdges = 2
    }

    public enum MidsideNodesType
    {
        AutoDetect = 0,
        Dropped = 1,
        Kept = 2
    }

    public enum MeshBasedDefeaturingType
    {
        Program_Controlled = 0,
        Automatic = 1,
        /// <summary>Defeaturing with a tolerance the user gives.</summary>
        User_Defined = 2,
        On = User_Defined,
        CuboidDefeaturing = User_Defined
    }

    public enum PatchConformingTriangleSurfaceMesherType
    {
        Program_Controlled = 0,
        Replace_on_failure = 1
    }

    public enum SmoothingType
    {
    }
}

namespace OblaLio.BlockModeler
{
    public enum HexaBlockType
    {
        Mapped,
        Swept,
        Free
    }

    public interface IBlockVolume
    {
        HexaBlockType HexaBlockType { get; }
    }

    public class BlockVolume : IBlockVolume
    {
        public BlockVolume(HexaBlockType type)
        {
            HexaBlockType = type;
        }

        public HexaBlockType HexaBlockType { get; set; }
    }

    /// <summary>The block mesher's data of a blocking.</summary>
    public interface IHexaBlocking
    {
        /// <summary>Whether a pre-mesh was made, so that its quality is known.</summary>
        bool GetPreMeshInfo();

        /// <summary>The worst element quality of the pre-mesh; -2 when it was not computed.</summary>
        double GetMinElementQuality();
    }

    public class HexaBlocking : IHexaBlocking
    {
        public bool HasPreMesh { get; set; }

        public double MinElementQuality { get; set; }

        public bool GetPreMeshInfo()
        {
            return HasPreMesh;
        }

        public double GetMinElementQuality()
        {
            return MinElementQuality;
        }
    }
}

namespace AnsysInterfaces.MeshModeler
{
    /// <summary>How a boundary-layer control sets its layers; values other than First set a maximum count.</summary>
    public enum InflationOptions
    {
        First = 1
    }
}

namespace OblaLio.Commands
{
    /// <summary>The state of the mesher.</summary>
    public static class AmiMeshHelper
    {
        public static bool MeshingInProgress { get; set; }

        public static bool IsMeshingInProgress()
        {
            return MeshingInProgress;
        }

        /// <summary>The mesh's elements and nodes on the faces, summed.</summary>
        public static void GetMeshStatisticsOnFace(IList<INominalFace> faces, out int elementCount, out int nodeCount)
        {
            var meshed = faces.OfType<NominalFace>().ToList();
            elementCount = meshed.Sum(face => face.MeshElementCount);
            nodeCount = meshed.Sum(face => face.MeshNodeCount);
        }

        /// <summary>The mesh's elements and nodes on the edges, summed.</summary>
        public static void GetMeshStatisticsOnEdge(IList<INominalEdge> edges, out int elementCount, out int nodeCount)
        {
            var meshed = edges.OfType<OblaLio.Modeler.NominalEdge>().ToList();
            elementCount = meshed.Sum(edge => edge.MeshElementCount);
            nodeCount = meshed.Sum(edge => edge.MeshNodeCount);
        }
    }

    /// <summary>Reads bodies' and parts' mesh settings.</summary>
    public static class AmiMeshSettingsHelper
    {
        public static bool IsSolidBody(INominalBody body)
        {
            var nominalBody = body as NominalBody;
            return nominalBody != null && nominalBody.IsSolid;
        }

        public static int? ResolveIntegerProperty(AnalysisMeshSettingsParameterType type, IList<INominalBody> bodies)
        {
            string text = ResolveText(type, bodies);
            return text == null ? (int?)null : int.Parse(text, CultureInfo.CurrentCulture);
        }

        public static double? ResolveDoubleProperty(AnalysisMeshSettingsParameterType type, IList<INominalBody> bodies)
        {
            string text = ResolveText(type, bodies);
            return text == null ? (double?)null : double.Parse(text, CultureInfo.CurrentCulture);
        }

        public static bool? ResolveBooleanProperty(AnalysisMeshSettingsParameterType type, IList<INominalBody> bodies)
        {
            string text = ResolveText(type, bodies);
            return text == null ? (bool?)null : bool.Parse(text);
        }

        /// <summary>The root part's setting of the active window's document.</summary>
        public static int? GetRootIntegerProperty(AnalysisMeshSettingsParameterType type)
        {
            string text = GetRootText(type);
            return text == null ? (int?)null : int.Parse(text, CultureInfo.CurrentCulture);
        }

        public static double? GetRootDoubleProperty(AnalysisMeshSettingsParameterType type)
        {
            string text = GetRootText(type);
            return text == null ? (double?)null : double.Parse(text, CultureInfo.CurrentCulture);
        }

        public static bool? GetRootBooleanProperty(AnalysisMeshSettingsParameterType type)
        {
            string text = GetRootText(type);
            return text == null ? (bool?)null : bool.Parse(text);
        }

        /// <summary>The setting all the bodies share; null when one has none or they differ.</summary>
        private static string ResolveText(AnalysisMeshSettingsParameterType type, IList<INominalBody> bodies)
        {
            string common = null;
            foreach (NominalBody body in bodies.OfType<NominalBody>())
            {
                string text;
                if (!body.MeshSettings.TryGetValue(type, out text) || (common != null && common != text))
                    return null;
                common = text;
            }
            return common;
        }

        private static string GetRootText(AnalysisMeshSettingsParameterType type)
        {
            var window = InteractionWindow.ActiveWindow;
            Part root = window == null ? null : (Part)Design.Of(window.Document).MasterPart;
            string text;
            return root != null && root.MeshSettings.TryGetValue(type, out text) ? text : null;
        }
    }

    /// <summary>Writes settings, named as AnalysisMeshSettingsParameterType names, into each body.</summary>
    public class AmiMeshBodiesSettingsCommand : ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly IDictionary<string, string> settings;
        private readonly string commandName;

        public AmiMeshBodiesSettingsCommand(InteractionWindow window, ICollection<INominalBody> bodies,
            IDictionary<string, string> settings, string commandName)
        {
            this.bodies = bodies;
            this.settings = settings;
            this.commandName = commandName;
        }

        public string Name
        {
            get { return commandName ?? "Body Mesh Settings"; }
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
            foreach (NominalBody body in bodies.OfType<NominalBody>())
                AmiMeshSettingsWriter.Write(body.MeshSettings, settings);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Writes settings, named as AnalysisMeshSettingsParameterType names, into each part.</summary>
    public class AmiMeshPartSettingsCommand : ICommand
    {
        private readonly ICollection<IPart> parts;
        private readonly IDictionary<string, string> settings;

        /// <param name="remesh">Whether the parts are meshed again at once; the stand-in has no mesher.</param>
        public AmiMeshPartSettingsCommand(InteractionWindow window, ICollection<IPart> parts,
            IDictionary<string, string> settings, bool remesh)
        {
            this.parts = parts;
            this.settings = settings;
        }

        public string Name
        {
            get { return "Part Mesh Settings"; }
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
            foreach (Part part in parts.OfType<Part>())
                AmiMeshSettingsWriter.Write(part.MeshSettings, settings);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    internal static class AmiMeshSettingsWriter
    {
        public static void Write(AnalysisMeshSettings target, IDictionary<string, string> settings)
        {
            foreach (KeyValuePair<string, string> setting in settings)
                target[(AnalysisMeshSettingsParameterType)Enum.Parse(typeof(AnalysisMeshSettingsParameterType), setting.Key)] = setting.Value;
        }
    }
}

// Host namespaces that the family's files import and from which they call nothing.
namespace AmiNominal { internal static class AnalysisMeshNamespaceMarker { } }
namespace CAENominal { internal static class AnalysisMeshNamespaceMarker { } }
namespace OblaLio.Foundation { internal static class AnalysisMeshNamespaceMarker { } }
namespace OblaLio.Nominal { internal static class AnalysisMeshNamespaceMarker { } }
namespace OblaLio.Colors { internal static class AnalysisMeshNamespaceMarker { } }
namespace OblaLio.Scene { internal static class AnalysisMeshNamespaceMarker { } }
namespace OblaLio.Utilities { internal static class AnalysisMeshNamespaceMarker { } }
namespace Ansys.Utility.Numerics { internal static class AnalysisMeshNamespaceMarker { } }
namespace ScriptableAspects.MeshModeler { internal static class AnalysisMeshNamespaceMarker { } }
