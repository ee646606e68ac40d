// Stand-in for the CAD host's sketches: sketch curves and their containers, the curve geometry
// they hold (lines, polygons, splines, trimmed curves), the window's root context with its
// selection buckets, the mirror, construction and constraint-solver (DCubed) helpers, custom text
// attributes such as a curve's feedrate, and the commands that change curves. All in memory; the
// stand-in has no constraint solver, so a DCubed sketch only keeps the constraints it is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Geometry
{
    public interface ICurve
    {
    }

    public interface ILine : ICurve
    {
        Direction Direction { get; }
    }

    public interface ISpline : ICurve
    {
        /// <summary>The same spline, closed smoothly when periodic or open when not.</summary>
        ISpline SetPeriodic(bool periodic);
    }

    public interface IPolygon : ICurve
    {
        int NumSides { get; }

        Point3D Origin { get; }

        Direction DirX { get; }

        Direction DirY { get; }

        double Radius { get; }
    }

    /// <summary>A parameter range of a curve.</summary>
    public struct Interval
    {
        public Interval(double start, double end)
            : this()
        {
            Start = start;
            End = end;
        }

        public double Start { get; private set; }

        public double End { get; private set; }
    }

    public interface ITrimmedCurve
    {
        ICurve Curve { get; }

        Interval Interval { get; }

        bool IsGeometry<T>();

        T GetGeometry<T>() where T : class;

        T GetCurve<T>() where T : class;

        Point3D StartPoint { get; }

        Point3D EndPoint { get; }
    }

    /// <summary>
    /// A curve between two parameters: metres along a line, or 0 to 1 around a polygon or along
    /// a spline.
    /// </summary>
    public class TrimmedCurve : ITrimmedCurve
    {
        private TrimmedCurve(ICurve curve, Interval interval)
        {
            Curve = curve;
            Interval = interval;
        }

        public ICurve Curve { get; private set; }

        public Interval Interval { get; private set; }

        public static ITrimmedCurve Create(ICurve curve, Interval interval)
        {
            return new TrimmedCurve(curve, interval);
        }

        /// <summary>The whole spline.</summary>
        public static ITrimmedCurve Create(ISpline spline)
        {
            return new TrimmedCurve(spline, new Interval(0, 1));
        }

        public bool IsGeometry<T>()
        {
            return Curve is T;
        }

        public T GetGeometry<T>() where T : class
        {
            return Curve as T;
        }

        public T GetCurve<T>() where T : class
        {
            return Curve as T;
        }

        public Point3D StartPoint
        {
            get { return PointAt(Interval.Start); }
        }

        public Point3D EndPoint
        {
            get { return PointAt(Interval.End); }
        }

        internal Point3D PointAt(double t)
        {
            var line = Curve as Line;
            if (line != null)
                return new Point3D(line.Origin.X + t * line.Direction.X, line.Origin.Y + t * line.Direction.Y, line.Origin.Z + t * line.Direction.Z);
            var polygon = Curve as Polygon;
            return polygon != null ? polygon.PointAt(t) : ((Spline)Curve).PointAt(t);
        }
    }

    /// <summary>A regular polygon around its origin, its first corner along DirX.</summary>
    public class Polygon : IPolygon
    {
        public Polygon(Point3D origin, Direction dirX, Direction dirY, double radius, int numSides)
        {
            Origin = origin;
            DirX = dirX;
            DirY = dirY;
            Radius = radius;
            NumSides = numSides;
        }

        public int NumSides { get; private set; }

        public Point3D Origin { get; private set; }

        public Direction DirX { get; private set; }

        public Direction DirY { get; private set; }

        public double Radius { get; private set; }

        private Point3D Corner(int index)
        {
            double angle = 2 * Math.PI * index / NumSides;
            double x = Radius * Math.Cos(angle), y = Radius * Math.Sin(angle);
            return new Point3D(Origin.X + x * DirX.X + y * DirY.X, Origin.Y + x * DirX.Y + y * DirY.Y, Origin.Z + x * DirX.Z + y * DirY.Z);
        }

        internal Point3D PointAt(double t)
        {
            return Spline.Along(Enumerable.Range(0, NumSides + 1).Select(Corner).ToList(), t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Polygon: {0} sides, radius {1} m", NumSides, Radius);
        }
    }

    /// <summary>A spline through its points; the stand-in draws it as straight pieces between them.</summary>
    public class Spline : ISpline
    {
        private readonly Point3D[] points;

        public Spline(IEnumerable<Point3D> points, bool periodic)
        {
            this.points = points.ToArray();
            IsPeriodic = periodic;
        }

        public bool IsPeriodic { get; private set; }

        internal int PointCount
        {
            get { return points.Length; }
        }

        public ISpline SetPeriodic(bool periodic)
        {
            return new Spline(points, periodic);
        }

        internal Point3D PointAt(double t)
        {
            var through = points.ToList();
            if (IsPeriodic)
                through.Add(points[0]);
            return Along(through, t);
        }

        /// <summary>The point a fraction t of the way along the pieces between the points.</summary>
        internal static Point3D Along(IList<Point3D> through, double t)
        {
            int pieces = through.Count - 1;
            double k = Math.Max(0, Math.Min(1, t)) * pieces;
            int i = Math.Min((int)Math.Floor(k), pieces - 1);
            double f = k - i;
            Point3D a = through[i], b = through[i + 1];
            return new Point3D(a.X + f * (b.X - a.X), a.Y + f * (b.Y - a.Y), a.Z + f * (b.Z - a.Z));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Spline: {0} points{1}", points.Length, IsPeriodic ? ", periodic" : string.Empty);
        }
    }
}

namespace OblaLio
{
    public interface ISketchCurveContainer : IEvaluation
    {
        /// <summary>Whether the constraint solver keeps the sketch.</summary>
        bool IsDCubedSketch { get; }

        /// <summary>Whether the sketch is a layout (drafting) sketch rather than a geometry one.</summary>
        bool IsDraftingSketch { get; }
    }

    public interface IPartSketchCurveContainer : ISketchCurveContainer
    {
    }

    public interface ISketchCurve : IEvaluation
    {
        new ISketchCurveContainer Parent { get; set; }

        ITrimmedCurve TrimmedCurve { get; set; }

        /// <summary>Whether another feature made the curve, rather than the user.</summary>
        bool IsGeneratedCurve { get; }

        bool IsConstruction { get; set; }

        Point3D StartPoint { get; }

        Point3D EndPoint { get; }

        bool IsInfinite { get; }

        bool IsPeriodic { get; }
    }

    public class SketchCurve : Evaluation, ISketchCurve
    {
        public SketchCurve(Document document, string name, ISketchCurveContainer sketch, ITrimmedCurve curve)
            : base(document, name)
        {
            Parent = sketch;
            TrimmedCurve = curve;
        }

        public new ISketchCurveContainer Parent
        {
            get { return (ISketchCurveContainer)base.Parent; }
            set { base.Parent = value; }
        }

        public ITrimmedCurve TrimmedCurve { get; set; }

        public bool IsGeneratedCurve { get; set; }

        public bool IsConstruction { get; set; }

        public Point3D StartPoint
        {
            get { return ((TrimmedCurve)TrimmedCurve).PointAt(TrimmedCurve.Interval.Start); }
        }

        public Point3D EndPoint
        {
            get { return ((TrimmedCurve)TrimmedCurve).PointAt(TrimmedCurve.Interval.End); }
        }

        public bool IsInfinite
        {
            get { return double.IsInfinity(TrimmedCurve.Interval.Start) || double.IsInfinity(TrimmedCurve.Interval.End); }
        }

        /// <summary>Closed polygons and periodic splines are periodic.</summary>
        public bool IsPeriodic
        {
            get
            {
                var spline = TrimmedCurve.Curve as Spline;
                return spline != null ? spline.IsPeriodic : TrimmedCurve.Curve is IPolygon;
            }
        }
    }

    public enum ConstraintKind
    {
        Constraint,
        Internal,
        Dimension
    }

    /// <summary>A constraint or dimension that a DCubed sketch keeps on its curves.</summary>
    public class SketchConstraint
    {
        public SketchConstraint(ConstraintType type, ConstraintKind kind, params ISketchCurve[] curves)
        {
            Type = type;
            Kind = kind;
            Curves = curves;
        }

        public ConstraintType Type { get; private set; }

        public ConstraintKind Kind { get; private set; }

        public IList<ISketchCurve> Curves { get; private set; }
    }

    /// <summary>A sketch: the container of sketch curves under a part or a datum plane.</summary>
    public class SketchCurveContainer : IPartSketchCurveContainer
    {
        private static readonly ConditionalWeakTable<IEvaluation, List<SketchCurveContainer>> sketches = new ConditionalWeakTable<IEvaluation, List<SketchCurveContainer>>();
        private readonly Definition definition = new Definition();

        public SketchCurveContainer(IEvaluation parent, SketchCurveContainerType type)
        {
            Parent = parent;
            Type = type;
            sketches.GetOrCreateValue(parent).Add(this);
        }

        public SketchCurveContainerType Type { get; private set; }

        public bool IsDCubedSketch { get; set; }

        public bool IsDraftingSketch
        {
            get { return Type == SketchCurveContainerType.Drafting; }
        }

        public List<SketchConstraint> Constraints { get; } = new List<SketchConstraint>();

        public IEvaluation Parent { get; private set; }

        public bool IsDeleted
        {
            get { return false; }
        }

        public bool IsImplicit
        {
            get { return false; }
        }

        public IDefinition Definition
        {
            get { return definition; }
        }

        public string Moniker
        {
            get { return "Sketch:" + definition.Id.ToString("N"); }
        }

        public IDesignContext Context
        {
            get { return Parent.Context; }
        }

        /// <summary>The sketches made under an object.</summary>
        public static IList<SketchCurveContainer> Under(IEvaluation parent)
        {
            List<SketchCurveContainer> list;
            return sketches.TryGetValue(parent, out list) ? list : new List<SketchCurveContainer>();
        }
    }
}

namespace OblaLio.Sketch
{
    public enum SketchCurveContainerType
    {
        Drafting,
        Geometry
    }

    public enum ConstraintType
    {
        Coincident,
        Horizontal,
        Vertical,
        Distance,
        Radius
    }

    public static class SketchHelper
    {
        /// <summary>Whether every curve is a line, which alone may be a construction line.</summary>
        public static void IsConstructionLine(IEnumerable<ISketchCurve> curves, out bool isConstruction)
        {
            isConstruction = curves.Any() && curves.All(c => c.TrimmedCurve.IsGeometry<ILine>());
        }

        /// <summary>The sketch of that kind under the parent, made when there is none.</summary>
        public static ISketchCurveContainer DemandSketch(IEvaluation parent, string name, SketchCurveContainerType type)
        {
            return SketchCurveContainer.Under(parent).FirstOrDefault(s => s.Type == type && !s.IsDCubedSketch)
                ?? new SketchCurveContainer(parent, type);
        }

        public static string GetConstraintName(ConstraintType type)
        {
            return type.ToString();
        }
    }

    /// <summary>Which curves are mirrored about which mirror lines.</summary>
    public static class SketchMirrorHelper
    {
        internal static readonly ConditionalWeakTable<ISketchCurve, HashSet<IEvaluation>> Mirrors = new ConditionalWeakTable<ISketchCurve, HashSet<IEvaluation>>();

        /// <summary>
        /// canMirror: there is a sketch plane and a mirror selection, and every object is a sketch
        /// curve outside it. mirrored: besides, every curve is mirrored about all of the selection.
        /// </summary>
        public static void CheckMirrorObject(IEnumerable<IEvaluation> objects, ICollection<IEvaluation> mirrorWith, Plane sketchingPlane,
            out bool canMirror, out bool mirrored)
        {
            var curves = objects.ToList();
            canMirror = sketchingPlane != null && mirrorWith.Count > 0 && curves.Count > 0 &&
                        curves.All(o => o is ISketchCurve && !mirrorWith.Contains(o));
            HashSet<IEvaluation> lines;
            mirrored = canMirror && curves.All(o => Mirrors.TryGetValue((ISketchCurve)o, out lines) && mirrorWith.All(lines.Contains));
        }
    }

    public static class SetSketchCurveMirror
    {
        /// <summary>Mirrors the curve about the context's mirror selection, or stops mirroring it.</summary>
        public static void SetCurveMirror(bool mirror, ISketchCurve curve, IInteractionContext context)
        {
            ICollection<IEvaluation> mirrorWith;
            if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorWith))
                return;
            HashSet<IEvaluation> lines = SketchMirrorHelper.Mirrors.GetOrCreateValue(curve);
            foreach (IEvaluation line in mirrorWith)
            {
                if (mirror)
                    lines.Add(line);
                else
                    lines.Remove(line);
            }
        }
    }

    public static class CurveFolder
    {
        /// <summary>The beam along each curve that has one.</summary>
        public static IDictionary<ISketchCurve, IBeam> GetSegmentBeams(IEnumerable<ISketchCurve> curves)
        {
            var beams = new Dictionary<ISketchCurve, IBeam>();
            foreach (ISketchCurve curve in curves)
            {
                var document = (Document)curve.Context.Document;
                Beam beam = document.Objects.OfType<Beam>().FirstOrDefault(b => !b.IsDeleted && b.Path == curve);
                if (beam != null)
                    beams[curve] = beam;
            }
            return beams;
        }
    }

    internal static class DCubedSketch
    {
        public static IEnumerable<SketchConstraint> On(IDatum datum, ISketchCurve curve, ConstraintKind kind)
        {
            return SketchCurveContainer.Under(datum).Where(s => s.IsDCubedSketch).SelectMany(s => s.Constraints)
                .Where(c => c.Kind == kind && c.Curves.Contains(curve));
        }
    }

    public static partial class DCMSketchCurveProxyHelper
    {
        /// <summary>
        /// How many constraints or dimensions the curve still needs to be well defined (its
        /// freedoms: 4 for a line or polygon, 2 a point for a spline), or empty when none.
        /// </summary>
        public static string GetUnderdefinedSketchStatus(ISketchCurve curve, IDatum datum)
        {
            ICurve geometry = curve.TrimmedCurve.Curve;
            var spline = geometry as Spline;
            int freedoms = spline != null ? 2 * spline.PointCount : 4;
            int fixedBy = SketchCurveContainer.Under(datum).Where(s => s.IsDCubedSketch).SelectMany(s => s.Constraints)
                .Count(c => c.Curves.Contains(curve));
            int needed = freedoms - fixedBy;
            return needed > 0 ? string.Format(CultureInfo.CurrentCulture, "{0} constraints needed", needed) : string.Empty;
        }
    }

    public static partial class DCMConstraintHelper
    {
        public static IList<ConstraintType> GetAssociatedConstraintTypes(IDatum datum, ISketchCurve curve)
        {
            return DCubedSketch.On(datum, curve, ConstraintKind.Constraint).Select(c => c.Type).ToList();
        }

        public static IList<ConstraintType> GetAssociatedInternalConstraintTypes(IDatum datum, ISketchCurve curve)
        {
            return DCubedSketch.On(datum, curve, ConstraintKind.Internal).Select(c => c.Type).ToList();
        }
    }

    public static partial class DCMDimensionHelper
    {
        public static IList<ConstraintType> GetAssociatedDimensionTypes(IDatum datum, ISketchCurve curve)
        {
            return DCubedSketch.On(datum, curve, ConstraintKind.Dimension).Select(c => c.Type).ToList();
        }

        public static string GetDimensionName(ConstraintType type)
        {
            return type + " Dimension";
        }
    }

    /// <summary>New trimmed curves for sketch curves.</summary>
    public class ModifiedCurveTable : Dictionary<ISketchCurve, ITrimmedCurve>
    {
    }

    /// <summary>Gives each curve of the table its new trimmed curve.</summary>
    public class SketchCurveModificationCommand : OblaLio.Commands.ICommand
    {
        private readonly ModifiedCurveTable curves;

        private SketchCurveModificationCommand(ModifiedCurveTable curves, string name)
        {
            this.curves = curves;
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public static SketchCurveModificationCommand GetModificationCommand(IInteractionContext context, ModifiedCurveTable curves,
            IInteractionContext rootContext, string name)
        {
            return new SketchCurveModificationCommand(curves, name);
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (var pair in curves)
                pair.Key.TrimmedCurve = pair.Value;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    public static class DCMReplaceSplineCommand
    {
        /// <summary>
        /// Runs the modification on the session. The curves as they were are for the constraint
        /// solver, which the stand-in does not have.
        /// </summary>
        public static void Execute(ModifiedCurveTable initialCurves, IInteractionContext rootContext, SketchCurveModificationCommand command)
        {
            Session.Current.ExecuteCommand(command);
        }
    }
}

namespace OblaLio.UserInterface
{
    public enum SelectionBucket
    {
        SketchMirror
    }

    public interface IInteractionContext
    {
        ICollection<IEvaluation> Selection { get; }

        ICollection<IEvaluation> SecondarySelection { get; }

        /// <summary>The objects picked for a tool's secondary roles, such as a mirror line.</summary>
        IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections { get; }

        /// <summary>The plane being sketched on, or null.</summary>
        Plane SketchingPlane { get; }
    }

    public interface IHasRootContext
    {
        IInteractionContext RootContext { get; }
    }

    public interface IInteractionWindow
    {
        IInteractionContext RootContext { get; }

        void UpdateScenes(UpdateSceneType updateType, bool immediate, bool allViews);

        VisualOverrides VisualOverrides { get; }

        ITool ActiveTool { get; }
    }

    /// <summary>A window's own display colours; the stand-in's windows keep none.</summary>
    public class VisualOverrides : IHasVisualOverride
    {
        public Dictionary<IEvaluation, System.Drawing.Color> Colors { get; } = new Dictionary<IEvaluation, System.Drawing.Color>();
    }

    /// <summary>The root context of a window on a design.</summary>
    public class DesignWindowContext : IInteractionContext, IDesignContext, IHasSelection
    {
        private readonly Document document;

        public DesignWindowContext(Document document)
        {
            this.document = document;
        }

        public IDictionary<SelectionBucket, ICollection<IEvaluation>> BucketSelections { get; } = new Dictionary<SelectionBucket, ICollection<IEvaluation>>();

        public Plane SketchingPlane { get; set; }

        /// <summary>The selected objects; the host sets them when the user selects.</summary>
        public ICollection<IEvaluation> Selection { get; set; } = new List<IEvaluation>();

        public ICollection<IEvaluation> SecondarySelection { get; } = new List<IEvaluation>();

        public IDocument Document
        {
            get { return document; }
        }

        public IConfiguration SourceConfiguration
        {
            get { return null; }
        }

        public IPart MasterPart
        {
            get { return Design.Of(document).MasterPart; }
        }
    }

    public partial class InteractionWindow : IHasRootContext, IInteractionWindow
    {
        private static readonly List<InteractionWindow> windows = new List<InteractionWindow>();
        private DesignWindowContext rootContext;

        public DesignWindowContext RootContext
        {
            get { return rootContext ?? (rootContext = new DesignWindowContext(Document)); }
        }

        IInteractionContext IHasRootContext.RootContext
        {
            get { return RootContext; }
        }

        IInteractionContext IInteractionWindow.RootContext
        {
            get { return RootContext; }
        }

        public VisualOverrides VisualOverrides { get; } = new VisualOverrides();

        /// <summary>The context being edited in the window, when it is a T.</summary>
        public T GetActiveContext<T>() where T : class
        {
            return RootContext as T;
        }

        public static IEnumerable<IInteractionWindow> WalkDocumentWindows(Document document)
        {
            return windows.Where(w => w.Document == document).ToArray();
        }
    }
}

namespace OblaLio.Commands
{
    public static class ModifyCommand
    {
        /// <summary>Runs the task as one command of that name.</summary>
        public static void Execute(Task task, string name)
        {
            Session.Current.ExecuteCommand(name, task);
        }
    }
}

namespace OblaLio.Attributes
{
    public interface ICustomAttribute : IEvaluation
    {
        string Name { get; }
    }

    public interface ICustomTextAttribute : ICustomAttribute
    {
        string Value { get; set; }

        void Delete();
    }

    /// <summary>A named text that the user or an add-in attaches to an object.</summary>
    public class CustomTextAttribute : Evaluation, ICustomTextAttribute
    {
        public CustomTextAttribute(Document document, IEvaluation owner, string name, string value)
            : base(document, name)
        {
            Parent = owner;
            Value = value;
        }

        public string Value { get; set; }
    }

    public static class CustomAttributeHelper
    {
        /// <summary>The object's attribute of that name, or null.</summary>
        public static T GetCustomAttribute<T>(IEvaluation eval, string name) where T : class, ICustomAttribute
        {
            return eval.GetChildren<T>().FirstOrDefault(a => a.Name == name);
        }
    }

    public static class ReservedAttributeName
    {
        /// <summary>The attribute with a curve's machining feed rate.</summary>
        public const string feedrateAttrName = "Feedrate";
    }
}

// Also used by other families (GetChildren, GetParent), drawing views (sheets) and tables.
namespace OblaLio
{
    public static class EvaluationExtensions
    {
        /// <summary>The live objects of the document whose parent is this one, of type T.</summary>
        public static ICollection<T> GetChildren<T>(this IEvaluation eval)
        {
            var document = eval.Context == null ? null : eval.Context.Document as Document;
            if (document == null)
                return new T[0];
            return document.Objects.Where(o => !o.IsDeleted && o.Parent == eval).OfType<T>().ToList();
        }

        /// <summary>The nearest object above this one that is a T, or null.</summary>
        public static T GetParent<T>(this IEvaluation eval) where T : class
        {
            for (IEvaluation parent = eval.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T)
                    return (T)parent;
            }
            return null;
        }
    }
}

namespace OblaLio.Drawing
{
    // IDrawingSheet and DrawingSheet stand in Drawing.cs.
    public interface IDrawingSheetContext
    {
        IDrawingSheet Sheet { get; }
    }
}

namespace OblaLio.Annotations
{
    using OblaLio.Attributes;

    /// <summary>Lists curves with their feedrates.</summary>
    public interface IMfgCurveTable
    {
    }

    public class MfgCurveTable : IMfgCurveTable
    {
        public MfgCurveTable(IEnumerable<ISketchCurve> curves)
        {
            Curves = curves.ToList();
        }

        public IList<ISketchCurve> Curves { get; private set; }

        internal IList<string[]> ReadRows()
        {
            return Curves.Select(c =>
            {
                ICustomTextAttribute feedrate = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(c, ReservedAttributeName.feedrateAttrName);
                return new[] { CaptionHelper.GetName(c, true), feedrate == null ? string.Empty : feedrate.Value };
            }).ToList();
        }
    }
}
