// Stand-in for the CAD host's bodies as the body panel reads them: their form and layer, their
// display in the graphics scene with its tessellation, midsurface bodies and their commands,
// enclosures and their cushions with the command that regenerates them, Icepak bodies, the
// selection seen from a part and the modeling-integration lookup. Colours, fills, layers, drawing
// views and the UI commands are the shared stand-in's (Datums.cs, Patterns.cs, Drawing.cs,
// SurfaceFinishes.cs). Plain in-memory objects; each command writes what it is given into them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.GraphicsInterface;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>An object with geometry: bodies, faces, edges.</summary>
    public interface IGeometric : IEvaluation
    {
    }

    /// <summary>The form of a body: the modeler body it is made of.</summary>
    public interface IBodyForm
    {
        OblaLio.Modeler.ModelerBody Body { get; }
    }

    public class BodyForm : IBodyForm
    {
        public OblaLio.Modeler.ModelerBody Body { get; set; } = new OblaLio.Modeler.ModelerBody();
    }

    public enum DesignBodyType
    {
    }

    public interface IDesignBody
    {
        DesignBodyType Type { get; }
    }

    public partial interface INominalBody : IGeometric
    {
        IBodyForm Form { get; }

        ILayer Layer { get; }

        ICollection<INominalFace> Faces { get; }

        ICollection<INominalEdge> Edges { get; }

        bool TryGetVolume(out double volume);
    }

    public partial class NominalBody : IDesignBody
    {
        public IBodyForm Form { get; set; } = new BodyForm();

        public ILayer Layer { get; set; } = new Layer("Layer0", System.Drawing.Color.DarkGray);

        /// <summary>The body's display in the graphics scene; null while it is shown in none.</summary>
        public BodyDisplay Display { get; set; }

        /// <summary>The drawing view that shows the body, or null.</summary>
        public OblaLio.Drawing.IDrawingView View { get; set; }

        public IEnclosureBodyAspect EnclosureAspect { get; set; }

        public IIcepakBodyAspect IcepakAspect { get; set; }

        public DesignBodyType Type { get; set; }

        /// <summary>In cubic metres; null when it was not computed.</summary>
        public double? Volume { get; set; }

        public ICollection<INominalFace> Faces { get; } = new List<INominalFace>();

        public ICollection<INominalEdge> Edges { get; } = new List<INominalEdge>();

        public bool TryGetVolume(out double volume)
        {
            volume = Volume ?? 0;
            return Volume.HasValue;
        }

        /// <summary>A sheet (open) body, as opposed to a solid.</summary>
        public static bool IsSurface(INominalBody body)
        {
            var nominalBody = body as NominalBody;
            return nominalBody != null && !nominalBody.IsSolid;
        }
    }

    public enum MidSurfaceOffsetType
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>A sheet body that stands for a thin solid: a thickness and how the sheet sits in it.</summary>
    public interface INominalMidsurfaceBody : INominalBody
    {
        MidSurfaceOffsetType BodyOffsetType { get; }

        bool TryGetCommonThickness(out double thickness);

        bool TryGetFaceThickness(INominalFace face, out double thickness);
    }

    public class MidsurfaceBody : NominalBody, INominalMidsurfaceBody
    {
        public MidsurfaceBody(Document document, string name)
            : base(document, name)
        {
        }

        /// <summary>In metres; null when the faces have no single thickness.</summary>
        public double? Thickness { get; set; }

        public MidSurfaceOffsetType BodyOffsetType { get; set; }

        public bool TryGetCommonThickness(out double thickness)
        {
            thickness = Thickness ?? 0;
            return Thickness.HasValue;
        }

        /// <summary>The thickness at the face: the body's one thickness.</summary>
        public bool TryGetFaceThickness(INominalFace face, out double thickness)
        {
            return TryGetCommonThickness(out thickness);
        }

        /// <summary>The midsurface bodies given, and those of the faces given.</summary>
        internal static IEnumerable<MidsurfaceBody> Of(IEnumerable<IEvaluation> evals)
        {
            return evals.Select(eval => eval as MidsurfaceBody ?? (eval as INominalFace)?.Parent as MidsurfaceBody).Where(body => body != null).Distinct().ToList();
        }
    }

    public static class TryGetHelper
    {
        /// <summary>Sets the out value to its default and returns false.</summary>
        public static bool Failed<T>(out T value)
        {
            value = default(T);
            return false;
        }
    }

    public enum EnclosureType
    {
        Box,
        Cylinder,
        Sphere,
        Custom
    }

    /// <summary>How far an enclosure reaches beyond the bodies it encloses.</summary>
    public interface IEnclosureCushion
    {
    }

    /// <summary>A cushion's extent below and above along one direction, in metres.</summary>
    public struct CushionRange
    {
        public CushionRange(double low, double high)
            : this()
        {
            Low = low;
            High = high;
        }

        public double Low { get; private set; }

        public double High { get; private set; }
    }

    public class BoxEnclosureCushion : IEnclosureCushion
    {
        public enum Axis
        {
            X,
            Y,
            Z
        }

        public enum End
        {
            Low,
            High
        }

        public BoxEnclosureCushion(CushionRange x, CushionRange y, CushionRange z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public CushionRange X { get; private set; }

        public CushionRange Y { get; private set; }

        public CushionRange Z { get; private set; }

        /// <summary>A copy of the cushion with one end of one axis set to the value.</summary>
        public static BoxEnclosureCushion CreateModified(BoxEnclosureCushion cushion, Axis axis, End end, double value)
        {
            var ranges = new[] { cushion.X, cushion.Y, cushion.Z };
            CushionRange old = ranges[(int)axis];
            ranges[(int)axis] = end == End.Low ? new CushionRange(value, old.High) : new CushionRange(old.Low, value);
            return new BoxEnclosureCushion(ranges[0], ranges[1], ranges[2]);
        }
    }

    public class CylinderEnclosureCushion : IEnclosureCushion
    {
        public CylinderEnclosureCushion(double axisLow, double axisHigh, double radius)
        {
            Axis = new CushionRange(axisLow, axisHigh);
            Radius = radius;
        }

        public CushionRange Axis { get; private set; }

        public double Radius { get; private set; }
    }

    public class SphereEnclosureCushion : IEnclosureCushion
    {
        public SphereEnclosureCushion(double radius)
        {
            Radius = radius;
        }

        public double Radius { get; private set; }
    }

    /// <summary>Makes a body an enclosure of others: its shape and its cushion.</summary>
    public interface IEnclosureBodyAspect
    {
        EnclosureType EnclosureType { get; set; }

        IEnclosureCushion Cushion { get; set; }
    }

    public class EnclosureBodyAspect : IEnclosureBodyAspect
    {
        public EnclosureType EnclosureType { get; set; }

        public IEnclosureCushion Cushion { get; set; }
    }

    public static class EnclosureBodyHelper
    {
        public static bool TryGetEnclosureAspect(INominalBody body, out IEnclosureBodyAspect aspect)
        {
            var nominalBody = body as NominalBody;
            aspect = nominalBody == null ? null : nominalBody.EnclosureAspect;
            return aspect != null;
        }
    }

    public enum IcepakObjectType
    {
        Opening,
        InverseOpening,
        Grille,
        InverseGrille,
        Source,
        InverseSource,
        PCB,
        Enclosure,
        Plate,
        Wall,
        ThermalWall,
        Block,
        BlockInternal,
        Fan,
        Conductivity,
        InverseConductivity,
        HeterogeneousSolid
    }

    public enum IcepakGeometryType
    {
        AxisAlignedRectangle,
        Circle,
        InclinedRectangle,
        TwoDimensionalPolygon,
        AxisAlignedBox,
        Cylinder,
        Ellipsoid,
        EllipticalCylinder,
        ThreeDimensionalPolygon,
        FacetedMedium,
        FacetedVeryCoarse,
        FacetedCoarse,
        FacetedFine,
        FacetedVeryFine,
        AnnularCylinder,
        Frustum,
        AnnularFrustum,
        Fan,
        Enclosure
    }

    /// <summary>What an Icepak (thermal analysis) body is and its shape.</summary>
    public interface IIcepakBodyAspect
    {
        IcepakObjectType ObjectType { get; }

        IcepakGeometryType GeometryType { get; }

        /// <summary>A grille's free area ratio; negative while it is not set.</summary>
        double FreeAreaRatio { get; }
    }

    public class IcepakBodyAspect : IIcepakBodyAspect
    {
        public IcepakObjectType ObjectType { get; set; }

        public IcepakGeometryType GeometryType { get; set; }

        public double FreeAreaRatio { get; set; } = -1;

        /// <summary>A fan's hub and shroud radii and case height, in metres.</summary>
        public double HubRadius { get; set; }

        public double ShroudRadius { get; set; }

        public double CaseHeight { get; set; }

        /// <summary>An enclosure's corners, in metres.</summary>
        public Point3D Min { get; set; }

        public Point3D Max { get; set; }
    }

    public static class IcepakBodyHelper
    {
        public static bool TryGetIcepakBodyAspect(INominalBody body, out IIcepakBodyAspect aspect)
        {
            var nominalBody = body as NominalBody;
            aspect = nominalBody == null ? null : nominalBody.IcepakAspect;
            return aspect != null;
        }
    }

    /// <summary>Reads the modeling integration's references of a document's objects.</summary>
    public class MelmedexSessionModelManager
    {
        private readonly Dictionary<Document, MelmedexDocModelManager> managers = new Dictionary<Document, MelmedexDocModelManager>();

        public static MelmedexSessionModelManager Instance { get; } = new MelmedexSessionModelManager();

        /// <summary>The document's model manager; null while the document has no model.</summary>
        public MelmedexDocModelManager GetDocModelManager(Document document)
        {
            MelmedexDocModelManager manager;
            return managers.TryGetValue(document, out manager) ? manager : null;
        }

        public void SetDocModelManager(Document document, MelmedexDocModelManager manager)
        {
            managers[document] = manager;
        }
    }

    public class MelmedexDocModelManager
    {
        public MelmedexQueryHelper QueryHelper { get; } = new MelmedexQueryHelper();
    }

    public class MelmedexQueryHelper
    {
        public Dictionary<IEvaluation, MelmedexTopologyReference> References { get; } = new Dictionary<IEvaluation, MelmedexTopologyReference>();

        public MelmedexTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation eval)
        {
            MelmedexTopologyReference reference;
            return References.TryGetValue(eval, out reference) ? reference : null;
        }

        public int? GetTopoIdFromTopologyReference(MelmedexTopologyReference reference)
        {
            return reference.TopoId;
        }
    }

    public class MelmedexTopologyReference
    {
        public int ReferenceId { get; set; }

        public int PartId { get; set; }

        public int? TopoId { get; set; }
    }

    /// <summary>A named selection group of the primary and secondary selection.</summary>
    public class NamedSelectionGroup : Evaluation
    {
        public NamedSelectionGroup(Document document, string name, IEnumerable<IEvaluation> members)
            : base(document, name)
        {
            Members = members.ToList();
        }

        public IList<IEvaluation> Members { get; private set; }

        public bool HasDrivingDimension { get; set; }
    }
}

namespace OblaLio.Modeler
{
    /// <summary>The modeler's body behind a design body.</summary>
    public interface IBodyWithFacesInternal
    {
        bool IsClosedBody { get; }
    }

    public class ModelerBody : IBodyWithFacesInternal
    {
        public bool IsClosedBody { get; set; }
    }

    public interface ISubDivBody
    {
    }

    public interface ISubDivBodyInternal
    {
        object GetDisplayStyle();
    }

    /// <summary>A subdivision body; its display style is the host's value.</summary>
    public class SubDivBody : ModelerBody, ISubDivBody, ISubDivBodyInternal
    {
        public object DisplayStyle { get; set; }

        public object GetDisplayStyle()
        {
            return DisplayStyle;
        }
    }
}

namespace OblaLio.GraphicsInterface
{
    /// <summary>A body's display in a graphics scene.</summary>
    public interface IBodyDisplay
    {
        int TessellationQuality { get; }

        TessellationInfo TessellationInfo { get; }
    }

    public class BodyDisplay : IBodyDisplay
    {
        public int TessellationQuality { get; set; }

        /// <summary>The tolerances of the custom quality; the defaults until custom ones are set.</summary>
        public TessellationInfo TessellationInfo { get; set; } = new TessellationInfo(TessellationInfo.CustomSurfaceDeviation,
            TessellationInfo.CustomNormalDeviation, TessellationInfo.CustomMaxEdgeLength);
    }
}

namespace OblaLio.Geometry
{
    /// <summary>
    /// How finely a body is tessellated for display: a preset level, or the custom level with its
    /// own tolerances.
    /// </summary>
    public class TessellationInfo
    {
        public const int MinimumTessellationQuality = 1;
        public const int MaximumTessellationQuality = 10;
        /// <summary>One past the presets.</summary>
        public const int CustomTessellationQuality = MaximumTessellationQuality + 1;

        /// <summary>The custom tolerances' defaults: 0.1 mm, 15°, and no edge length limit.</summary>
        public const double CustomSurfaceDeviation = 0.0001;
        public const double CustomNormalDeviation = 15;
        public const double CustomMaxEdgeLength = 0;

        public TessellationInfo(double surfaceDeviation, double surfaceAngleDeviationDegrees, double maximumEdgeLength)
        {
            SurfaceDeviation = surfaceDeviation;
            SurfaceAngleDeviationDegrees = surfaceAngleDeviationDegrees;
            MaximumEdgeLength = maximumEdgeLength;
        }

        /// <summary>In metres.</summary>
        public double SurfaceDeviation { get; private set; }

        public double SurfaceAngleDeviationDegrees { get; private set; }

        /// <summary>In metres; 0 for no limit.</summary>
        public double MaximumEdgeLength { get; private set; }
    }
}

namespace OblaLio.UserInterface
{
    public interface ISelectionTool : ITool
    {
    }

    /// <summary>A tool that offers actions in the panel.</summary>
    public interface IHasToolProxy
    {
        bool EnableDimensionActionButton { get; }
    }

    /// <summary>A context's selection as seen from a part; the stand-in has no placements, so it is the same.</summary>
    public class ConvertingContext : IInteractionContext
    {
        private readonly IInteractionContext context;

        public ConvertingContext(IInteractionContext context, IPart part)
        {
            this.context = context;
            Part = part;
        }

        public IPart Part { get; private set; }

        public ICollection<IEvaluation> Selection
        {
            get { return context.Selection; }
        }

        public ICollection<IEvaluation> SecondarySelection
        {
            get { return context.SecondarySelection; }
        }

        public IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections
        {
            get { return context.BucketSelections; }
        }

        public Plane SketchingPlane
        {
            get { return context.SketchingPlane; }
        }
    }

    public static class CurrentPartHelper
    {
        /// <summary>The part being edited in the window: its document's root part, or null.</summary>
        public static IPart GetCurrentPart(this IInteractionWindow window)
        {
            var interactionWindow = window as InteractionWindow;
            return interactionWindow == null ? null : Design.Of(interactionWindow.Document).MasterPart;
        }

        /// <summary>The root part of the window's document, or null without a window.</summary>
        public static IPart GetRootPart(InteractionWindow window)
        {
            return GetCurrentPart(window);
        }
    }

    /// <summary>What the tessellation command asks of the scene, and what the scene reports back.</summary>
    public class SetBodyTessellationQualityInfo
    {
        public bool GetUndoInfo { get; set; }

        public int Quality { get; set; }

        public double SurfaceTol { get; set; }

        public double NormalTol { get; set; }

        public double MaxEdgeLength { get; set; }

        /// <summary>The documents whose bodies changed; null when none did.</summary>
        public ICollection<Document> AffectedDocuments { get; set; }

        /// <summary>The displays that changed, with their quality and tolerances before, when GetUndoInfo is set.</summary>
        public IList<KeyValuePair<BodyDisplay, Tuple<int, TessellationInfo>>> OldValues { get; } = new List<KeyValuePair<BodyDisplay, Tuple<int, TessellationInfo>>>();
    }

}

namespace OblaLio.Commands
{
    /// <summary>The undo record of a tessellation change; the stand-in keeps it without undoing.</summary>
    public class UndoSetBodyTessellationQuality
    {
        public UndoSetBodyTessellationQuality(SetBodyTessellationQualityInfo info, bool isUndo)
        {
            Info = info;
            IsUndo = isUndo;
        }

        public SetBodyTessellationQualityInfo Info { get; private set; }

        public bool IsUndo { get; private set; }
    }

    public enum UndoActionType
    {
        Any
    }

    public class UndoManagerBase
    {
        public static UndoManagerBase Instance { get; } = new UndoManagerBase();

        /// <summary>The undo actions recorded, oldest first.</summary>
        public IList<object> Actions { get; } = new List<object>();

        public void AddUndoAction(object action, UndoActionType type)
        {
            Actions.Add(action);
        }
    }

    /// <summary>Gives the selected midsurface bodies (or the bodies of the selected faces) a thickness; null leaves them with none.</summary>
    public class ConvertMidsurfaceBodiesCommand : ICommand
    {
        private readonly ICollection<IEvaluation> bodies;
        private readonly double? thickness;

        public ConvertMidsurfaceBodiesCommand(InteractionWindow window, ICollection<IEvaluation> bodies, double? thickness, bool keepSelection)
        {
            this.bodies = bodies;
            this.thickness = thickness;
        }

        public string Name
        {
            get { return "Convert Midsurface Bodies"; }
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
            foreach (MidsurfaceBody body in MidsurfaceBody.Of(bodies))
                body.Thickness = thickness;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    public class ChangeMidsurfaceOffsetTypeCommand : ICommand
    {
        private readonly ICollection<IEvaluation> bodies;
        private readonly MidSurfaceOffsetType offsetType;

        public ChangeMidsurfaceOffsetTypeCommand(InteractionWindow window, ICollection<IEvaluation> bodies, MidSurfaceOffsetType offsetType, bool keepSelection)
        {
            this.bodies = bodies;
            this.offsetType = offsetType;
        }

        public string Name
        {
            get { return "Change Midsurface Offset"; }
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
            foreach (MidsurfaceBody body in MidsurfaceBody.Of(bodies))
                body.BodyOffsetType = offsetType;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Creates a named selection group of a context's selection.</summary>
    public class CreateNamedSelectionGroupCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IInteractionContext context;
        private readonly bool createDrivingDimension;

        public CreateNamedSelectionGroupCommand(IInteractionWindow window, IInteractionContext context, bool includeSecondarySelection, bool createDrivingDimension)
        {
            this.window = window;
            this.context = context;
            this.createDrivingDimension = createDrivingDimension;
        }

        public string Name
        {
            get { return "Create Named Selection"; }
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
            new NamedSelectionGroup(((InteractionWindow)window).Document, "Group", context.Selection.Concat(context.SecondarySelection)) { HasDrivingDimension = createDrivingDimension };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Gives an enclosure another shape (a cushion of the new shape as large as the old one's largest value), or another cushion.</summary>
    public class RegenerateEnclosureCommand : ICommand
    {
        private readonly IEnclosureBodyAspect aspect;
        private readonly EnclosureType? enclosureType;
        private readonly IEnclosureCushion cushion;

        public RegenerateEnclosureCommand(InteractionWindow window, IEnclosureBodyAspect aspect, EnclosureType? enclosureType, IEnclosureCushion cushion)
        {
            this.aspect = aspect;
            this.enclosureType = enclosureType;
            this.cushion = cushion;
        }

        public string Name
        {
            get { return "Regenerate Enclosure"; }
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
            if (enclosureType.HasValue && enclosureType.Value != aspect.EnclosureType)
            {
                double size = Largest(aspect.Cushion);
                var range = new CushionRange(size, size);
                aspect.EnclosureType = enclosureType.Value;
                switch (enclosureType.Value)
                {
                    case EnclosureType.Box:
                        aspect.Cushion = new BoxEnclosureCushion(range, range, range);
                        break;
                    case EnclosureType.Cylinder:
                        aspect.Cushion = new CylinderEnclosureCushion(size, size, size);
                        break;
                    case EnclosureType.Sphere:
                        aspect.Cushion = new SphereEnclosureCushion(size);
                        break;
                }
            }
            if (cushion != null)
                aspect.Cushion = cushion;
        }

        private static double Largest(IEnclosureCushion cushion)
        {
            var box = cushion as BoxEnclosureCushion;
            if (box != null)
                return new[] { box.X.Low, box.X.High, box.Y.Low, box.Y.High, box.Z.Low, box.Z.High }.Max();
            var cylinder = cushion as CylinderEnclosureCushion;
            if (cylinder != null)
                return Math.Max(cylinder.Radius, Math.Max(cylinder.Axis.Low, cylinder.Axis.High));
            var sphere = cushion as SphereEnclosureCushion;
            return sphere == null ? 0 : sphere.Radius;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Reads Icepak bodies.</summary>
    public static class FindFixHelper
    {
        public enum EnclosureBoundary
        {
            MinX,
            MaxX,
            MinY,
            MaxY,
            MinZ,
            MaxZ
        }

        private static IcepakBodyAspect AspectOf(INominalBody body)
        {
            IIcepakBodyAspect aspect;
            return IcepakBodyHelper.TryGetIcepakBodyAspect(body, out aspect) ? aspect as IcepakBodyAspect : null;
        }

        private static bool All(IEnumerable<INominalBody> bodies, Func<IcepakBodyAspect, bool> test)
        {
            return bodies.Any() && bodies.All(body => AspectOf(body) != null && test(AspectOf(body)));
        }

        public static bool AllIcepakBodies(IEnumerable<INominalBody> bodies)
        {
            return All(bodies, aspect => true);
        }

        public static bool HasOnlyFanBodies(IEnumerable<INominalBody> bodies)
        {
            return All(bodies, aspect => aspect.ObjectType == IcepakObjectType.Fan);
        }

        public static bool HasOnlyEnclosureBodies(IEnumerable<INominalBody> bodies)
        {
            return All(bodies, aspect => aspect.ObjectType == IcepakObjectType.Enclosure);
        }

        /// <summary>Whether every body is a grille, whose free area ratio is shown.</summary>
        public static bool DisplayGrilleFreeAreaRatioProperty(IEnumerable<INominalBody> bodies)
        {
            return All(bodies, aspect => aspect.ObjectType == IcepakObjectType.Grille || aspect.ObjectType == IcepakObjectType.InverseGrille);
        }

        public static bool IsIcepakFanGeometry(INominalBody body)
        {
            IcepakBodyAspect aspect = AspectOf(body);
            return aspect != null && aspect.GeometryType == IcepakGeometryType.Fan;
        }

        public static double GetHubOrShroudRadius(INominalBody body, bool isHubRadius)
        {
            IcepakBodyAspect aspect = AspectOf(body);
            return isHubRadius ? aspect.HubRadius : aspect.ShroudRadius;
        }

        public static double GetFanCaseHeight(INominalBody body)
        {
            return AspectOf(body).CaseHeight;
        }

        /// <summary>One coordinate of an enclosure's corners, as a length in the units.</summary>
        public static string GetEnclosureProperties(INominalBody body, EnclosureBoundary boundary, IUnits units)
        {
            IcepakBodyAspect aspect = AspectOf(body);
            double[] values = { aspect.Min.X, aspect.Max.X, aspect.Min.Y, aspect.Max.Y, aspect.Min.Z, aspect.Max.Z };
            return Length.Format(values[(int)boundary], units, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
        }
    }
}

// In OblaLio, where the part rows (which import no Api namespace) find it too.
namespace OblaLio
{
    /// <summary>How the bodies of a part share their topology for analysis (the last two: the newer share topology).</summary>
    public enum ShareTopologyType
    {
        None,
        Groups,
        Share,
        Merge,
        SingleBody,
        MultiBodyParts
    }
}

// Host namespaces that the family's files import and from which they call nothing.
namespace OblaLio.AmiNominal { internal static class BodiesNamespaceMarker { } }
namespace OblaLio.Commands.Geometry.SetRadius { internal static class BodiesNamespaceMarker { } }
namespace OblaLio.Commands.Geometry.RenameGeometry { internal static class BodiesNamespaceMarker { } }
namespace OblaLio.Commands.PipingModification.Piping { internal static class BodiesNamespaceMarker { } }

// The scene's bodies: their displays and tessellation.
namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext
    {
        public static bool TryGetPrimaryBodyDisplay(INominalBody body, out IBodyDisplay display)
        {
            var nominalBody = body as NominalBody;
            display = nominalBody == null ? null : nominalBody.Display;
            return display != null;
        }

        /// <summary>
        /// Sets the quality of the displays of the bodies' masters; the custom quality also sets
        /// the tolerances. Each display that changes is reported in the info.
        /// </summary>
        public static void SetBodyTessellationQuality(IEnumerable<INominalBody> bodies, SetBodyTessellationQualityInfo info)
        {
            foreach (INominalBody body in bodies)
            {
                var master = Occurrence.GetMaster(body) as NominalBody;
                BodyDisplay display = master == null ? null : master.Display;
                if (display == null)
                    continue;
                TessellationInfo tolerances = display.TessellationInfo;
                if (info.Quality == TessellationInfo.CustomTessellationQuality)
                    tolerances = new TessellationInfo(info.SurfaceTol, info.NormalTol, info.MaxEdgeLength);
                if (display.TessellationQuality == info.Quality && tolerances.SurfaceDeviation == display.TessellationInfo.SurfaceDeviation
                    && tolerances.SurfaceAngleDeviationDegrees == display.TessellationInfo.SurfaceAngleDeviationDegrees
                    && tolerances.MaximumEdgeLength == display.TessellationInfo.MaximumEdgeLength)
                    continue;
                if (info.GetUndoInfo)
                    info.OldValues.Add(new KeyValuePair<BodyDisplay, Tuple<int, TessellationInfo>>(display, Tuple.Create(display.TessellationQuality, display.TessellationInfo)));
                display.TessellationQuality = info.Quality;
                display.TessellationInfo = tolerances;
                if (info.AffectedDocuments == null)
                    info.AffectedDocuments = new List<Document>();
                if (!info.AffectedDocuments.Contains(master.Document))
                    info.AffectedDocuments.Add(master.Document);
            }
        }
    }
}
