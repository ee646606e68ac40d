// Stand-in for the CAD host's patterns and for the other objects that the panel's GeomPropProxies.cs
// shows: patterns of a part's geometry (IPattern) and evaluated patterns (IEvaluationPattern), each
// laid out by a linear, circular or fill generator; the pattern commands that the panel runs, which
// give a pattern a new generator or move its seed; datum target points with their hatch and point
// size overrides; and mesh points with the appearance of the mesh they lie on. Plain in-memory
// objects that the example and the tests build. Lengths are in metres, angles in radians.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Geometry
{
    /// <summary>How a pattern lays its members out in two directions.</summary>
    public abstract class PatternGenerator2D
    {
    }

    /// <summary>Rows and columns: CountX members StepX apart, repeated CountY times StepY apart.</summary>
    public class LinearPatternGenerator : PatternGenerator2D
    {
        /// <summary>excludedMembers: the members left out, by index; null for none (the stand-in leaves none out).</summary>
        public LinearPatternGenerator(Vector stepX, int countX, Vector stepY, int countY, ICollection<int> excludedMembers)
        {
            StepX = stepX;
            CountX = countX;
            StepY = stepY;
            CountY = countY;
        }

        public Vector StepX { get; private set; }

        public int CountX { get; private set; }

        public Vector StepY { get; private set; }

        public int CountY { get; private set; }
    }

    /// <summary>CircularCount members StepAngle apart around Axis, repeated LinearCount times StepLinear apart.</summary>
    public class CircularPatternGenerator : PatternGenerator2D
    {
        /// <summary>excludedMembers: the members left out, by index; null for none (the stand-in leaves none out).</summary>
        public CircularPatternGenerator(Line axis, double stepAngle, int circularCount, Vector stepLinear, int linearCount, ICollection<int> excludedMembers)
        {
            Axis = axis;
            StepAngle = stepAngle;
            CircularCount = circularCount;
            StepLinear = stepLinear;
            LinearCount = linearCount;
        }

        public Line Axis { get; private set; }

        /// <summary>In radians.</summary>
        public double StepAngle { get; private set; }

        public int CircularCount { get; private set; }

        public Vector StepLinear { get; private set; }

        public int LinearCount { get; private set; }
    }

    public enum FillPatternType
    {
        Grid,
        Offset,
        Skewed
    }

    /// <summary>
    /// Fills a region with members XSpacing and YSpacing apart, keeping Margin from its edge. A
    /// skewed fill places its rows and columns by their offsets instead (null where not given).
    /// </summary>
    public class FillPatternGenerator : PatternGenerator2D
    {
        public FillPatternGenerator(FillPatternType fillType, double xSpacing, double ySpacing, double? rowXOffset, double? rowYOffset,
            double? columnXOffset, double? columnYOffset, double margin)
        {
            FillType = fillType;
            XSpacing = xSpacing;
            YSpacing = ySpacing;
            RowXOffset = rowXOffset;
            RowYOffset = rowYOffset;
            ColumnXOffset = columnXOffset;
            ColumnYOffset = columnYOffset;
            Margin = margin;
        }

        public FillPatternType FillType { get; private set; }

        public double XSpacing { get; private set; }

        public double YSpacing { get; private set; }

        public double? RowXOffset { get; private set; }

        public double? RowYOffset { get; private set; }

        public double? ColumnXOffset { get; private set; }

        public double? ColumnYOffset { get; private set; }

        public double Margin { get; private set; }
    }
}

namespace OblaLio
{
    /// <summary>A pattern: its members and where it starts.</summary>
    public interface IPatternBase : IEvaluation
    {
        /// <summary>The objects the pattern made.</summary>
        ICollection<IEvaluation> Members { get; }

        /// <summary>
        /// Where the pattern's seed sits, in world space when inWorld is set (else in its part's
        /// space). Returns the index of the member the origin is taken from (the seed's, 0), or -1
        /// when the pattern has no origin.
        /// </summary>
        int TryGetPatternOrigin(bool inWorld, out Point3D origin);
    }

    /// <summary>A pattern of a part's geometry.</summary>
    public interface IPattern : IPatternBase
    {
    }

    /// <summary>A pattern of whole objects, such as components.</summary>
    public interface IEvaluationPattern : IPatternBase
    {
    }

    /// <summary>
    /// The stand-in's pattern: its generator and the point where its seed sits (null when the seed
    /// has no point to measure from). Parts are placed nowhere else, so the origin is the same in
    /// world and part space.
    /// </summary>
    public abstract class PatternBase : Evaluation, IPatternBase
    {
        protected PatternBase(Document document, string name, PatternGenerator2D generator, Point3D? origin)
            : base(document, name)
        {
            Generator = generator;
            Origin = origin;
        }

        public PatternGenerator2D Generator { get; set; }

        public Point3D? Origin { get; set; }

        public List<IEvaluation> Members { get; } = new List<IEvaluation>();

        ICollection<IEvaluation> IPatternBase.Members
        {
            get { return Members; }
        }

        public int TryGetPatternOrigin(bool inWorld, out Point3D origin)
        {
            origin = Origin.GetValueOrDefault();
            return Origin.HasValue ? 0 : -1;
        }
    }

    public class Pattern : PatternBase, IPattern
    {
        public Pattern(Document document, string name, PatternGenerator2D generator, Point3D? origin)
            : base(document, name, generator, origin)
        {
        }
    }

    public class EvaluationPattern : PatternBase, IEvaluationPattern
    {
        public EvaluationPattern(Document document, string name, PatternGenerator2D generator, Point3D? origin)
            : base(document, name, generator, origin)
        {
        }
    }

    public static class PatternBaseHelper
    {
        /// <summary>The generator of the pattern's master when it is a T, else null.</summary>
        public static T GetGenerator<T>(IPatternBase pattern) where T : PatternGenerator2D
        {
            var master = Occurrence.GetMaster(pattern) as PatternBase;
            return master == null ? null : master.Generator as T;
        }
    }
}

namespace OblaLio.Commands
{
    /// <summary>Whether a pattern command adds the pattern's members to the selection.</summary>
    public enum PatternCommandSelection
    {
        Exclude
    }

    /// <summary>The base of the pattern commands: a command of the session that changes one pattern.</summary>
    public abstract class PatternCommand : ICommand
    {
        protected PatternCommand(string name, InteractionWindow window, IPatternBase pattern)
        {
            Name = name;
            Window = window;
            Pattern = pattern;
        }

        public string Name { get; private set; }

        public InteractionWindow Window { get; private set; }

        public IPatternBase Pattern { get; private set; }

        public bool IsAborted { get; private set; }

        public void Prepare()
        {
        }

        /// <summary>Changes the pattern's master; a pattern of no stand-in kind fails the command.</summary>
        public void Apply()
        {
            var master = Occurrence.GetMaster(Pattern) as PatternBase;
            if (master == null)
                throw new CommandException("The pattern cannot be changed.");
            Apply(master);
        }

        protected abstract void Apply(PatternBase master);

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            if (succeeded && Window != null)
                Window.UpdateScenes();
        }
    }

    /// <summary>Gives the pattern a new generator.</summary>
    public class ModifyPatternCommand : PatternCommand
    {
        private readonly PatternGenerator2D generator;

        public ModifyPatternCommand(InteractionWindow window, IPatternBase pattern, PatternGenerator2D generator, PatternCommandSelection selection)
            : base("Modify Pattern", window, pattern)
        {
            this.generator = generator;
        }

        protected override void Apply(PatternBase master)
        {
            master.Generator = generator;
        }
    }

    /// <summary>Changes the settings of a fill pattern that are given; a null keeps that setting.</summary>
    public class ModifyFillPatternCommand : PatternCommand
    {
        private readonly FillPatternType? fillType;
        private readonly double? xSpacing, ySpacing, rowXOffset, rowYOffset, columnXOffset, columnYOffset, margin;

        public ModifyFillPatternCommand(InteractionWindow window, IPatternBase pattern, FillPatternType? fillType, double? xSpacing, double? ySpacing,
            double? rowXOffset, double? rowYOffset, double? columnXOffset, double? columnYOffset, double? margin)
            : base("Modify Fill Pattern", window, pattern)
        {
            this.fillType = fillType;
            this.xSpacing = xSpacing;
            this.ySpacing = ySpacing;
            this.rowXOffset = rowXOffset;
            this.rowYOffset = rowYOffset;
            this.columnXOffset = columnXOffset;
            this.columnYOffset = columnYOffset;
            this.margin = margin;
        }

        protected override void Apply(PatternBase master)
        {
            var fill = master.Generator as FillPatternGenerator;
            if (fill == null)
                throw new CommandException("The pattern is no fill pattern.");
            master.Generator = new FillPatternGenerator(fillType ?? fill.FillType, xSpacing ?? fill.XSpacing, ySpacing ?? fill.YSpacing,
                rowXOffset ?? fill.RowXOffset, rowYOffset ?? fill.RowYOffset, columnXOffset ?? fill.ColumnXOffset,
                columnYOffset ?? fill.ColumnYOffset, margin ?? fill.Margin);
        }
    }

    /// <summary>Moves a circular pattern's seed away from the generator's axis (towards it for a negative change).</summary>
    public class ModifyCircularPatternRadiusCommand : PatternCommand
    {
        private readonly CircularPatternGenerator generator;
        private readonly double radiusChange;

        public ModifyCircularPatternRadiusCommand(InteractionWindow window, IPatternBase pattern, CircularPatternGenerator generator, double radiusChange)
            : base("Modify Circular Pattern Radius", window, pattern)
        {
            this.generator = generator;
            this.radiusChange = radiusChange;
        }

        protected override void Apply(PatternBase master)
        {
            Point3D origin;
            if (master.TryGetPatternOrigin(true, out origin) == -1)
                throw new CommandException("The pattern has no origin.");
            Point3D foot = origin.GetClosestPointOnLine(generator.Axis);
            Vector outwards = origin - foot;
            if (!Accuracy.LengthIsPositive(outwards.Magnitude))
                throw new CommandException("The pattern's seed lies on its axis.");
            if (!Accuracy.LengthIsPositive(outwards.Magnitude + radiusChange))
                throw new CommandException("The radius must be larger than zero.");
            master.Origin = origin + outwards.Direction * radiusChange;
        }
    }
}

namespace OblaLio
{
    /// <summary>A datum target point's own settings; null where the document's settings apply.</summary>
    public interface IDatumTargetPointMaster : IDatumTargetMaster
    {
        /// <summary>In metres.</summary>
        double? HatchSpacing { get; set; }

        /// <summary>In radians.</summary>
        double? HatchAngle { get; set; }
    }

    /// <summary>A datum target at a point, circular (Radius) or rectangular (Width, Height), or a plain point.</summary>
    public interface IDatumTargetPoint : IDatumTarget
    {
        new IDatumTargetPointMaster Definition { get; }

        DatumTargetPointType DatumTargetPointType { get; set; }

        double Radius { get; set; }

        double Width { get; set; }

        double Height { get; set; }

        /// <summary>The hatch spacing drawn: its own, else the document's.</summary>
        double HatchSpacing { get; }

        /// <summary>The hatch angle drawn: its own, else the document's.</summary>
        double HatchAngle { get; }
    }

    public class DatumTargetPointDefinition : Definition, IDatumTargetPointMaster
    {
        public double? PointSize { get; set; }

        public bool? ShowPoints { get; set; }

        public double? HatchSpacing { get; set; }

        public double? HatchAngle { get; set; }
    }

    public class DatumTargetPoint : Evaluation, IDatumTargetPoint
    {
        private readonly DatumTargetPointDefinition definition = new DatumTargetPointDefinition();

        public DatumTargetPoint(Document document, string name, DatumTargetPointType type)
            : base(document, name)
        {
            DatumTargetPointType = type;
        }

        public new IDatumTargetPointMaster Definition
        {
            get { return definition; }
        }

        IDatumTargetMaster IDatumTarget.Definition
        {
            get { return definition; }
        }

        public DatumTargetPointType DatumTargetPointType { get; set; }

        public double Radius { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Rotation { get; set; }

        public double PointSize
        {
            get { return definition.PointSize ?? Document.DetailSettings.DatumTargetPointSize; }
        }

        public double HatchSpacing
        {
            get { return definition.HatchSpacing ?? Document.DetailSettings.DatumTargetHatchSpacing; }
        }

        public double HatchAngle
        {
            get { return definition.HatchAngle ?? Document.DetailSettings.DatumTargetHatchAngle; }
        }
    }

    /// <summary>What a point picked on a mesh stands for.</summary>
    public enum MeshPointCode
    {
        Entire,
        Body
    }

    /// <summary>A point picked on a mesh.</summary>
    public interface IMeshPoint : IEvaluation
    {
        MeshPointCode Code { get; }

        /// <summary>The mesh the point lies on.</summary>
        new IMesh Parent { get; }

        /// <summary>Whether the point has a colour of its own; the override may hold no colour.</summary>
        bool HasColorOverride(out Color? color);
    }

    public class MeshPoint : Evaluation, IMeshPoint
    {
        public MeshPoint(Document document, string name, IMesh parent, MeshPointCode code)
            : base(document, name)
        {
            Parent = parent;
            base.Parent = parent;
            Code = code;
        }

        public MeshPointCode Code { get; set; }

        public new IMesh Parent { get; private set; }

        public bool IsColorOverridden { get; set; }

        /// <summary>The colour of the override; null for an override with no colour.</summary>
        public Color? OverrideColor { get; set; }

        public bool HasColorOverride(out Color? color)
        {
            color = IsColorOverridden ? OverrideColor : null;
            return IsColorOverridden;
        }
    }

    public partial class DetailSettings : IUserDetailSettings
    {
        public double DatumTargetPointSize { get; set; } = 0.002;

        public bool DatumTargetShowLineEndPoints { get; set; } = true;

        public double LeaderArrowLength { get; set; } = 0.003;

        public double LeaderArrowWidth { get; set; } = 0.001;

        public double LeaderCircleSize { get; set; } = 0.0015;

        public double DatumTargetHatchSpacing { get; set; } = 0.001;

        public double DatumTargetHatchAngle { get; set; } = Math.PI / 4;
    }
}

namespace OblaLio.Geometry
{
    public partial struct Point3D
    {
        public Point3D GetClosestPointOnLine(Line line)
        {
            Vector fromOrigin = this - line.Origin;
            return line.Origin + line.Direction * (fromOrigin.X * line.Direction.X + fromOrigin.Y * line.Direction.Y + fromOrigin.Z * line.Direction.Z);
        }

        public double GetDistanceToLine(Line line)
        {
            return (this - GetClosestPointOnLine(line)).Magnitude;
        }
    }
}

// Host namespaces that the family's files import and from which they call nothing.
namespace OblaLio.AnsysNominal { internal static class PatternsNamespaceMarker { } }
namespace OblaLio.Presentation { internal static class PatternsNamespaceMarker { } }
namespace OblaLio.Custom { internal static class PatternsNamespaceMarker { } }

// Also used by notes, leaders, dimensions and datum annotations (datum targets, detail settings).
namespace OblaLio
{
    public enum DatumTargetPointType
    {
        Point,
        Circular,
        Rectangular
    }

    /// <summary>What a datum target and its occurrences share: point size and point display, when set.</summary>
    public interface IDatumTargetMaster : IDefinition
    {
        /// <summary>In metres; null for the document's size.</summary>
        double? PointSize { get; set; }

        /// <summary>Null for the document's choice.</summary>
        bool? ShowPoints { get; set; }
    }

    public interface IDatumTarget : IEvaluation
    {
        new IDatumTargetMaster Definition { get; }

        /// <summary>The point size drawn, in metres.</summary>
        double PointSize { get; }

        /// <summary>In radians.</summary>
        double Rotation { get; set; }
    }

    /// <summary>The document's detail settings for leader ends and datum targets: lengths in metres, angles in radians.</summary>
    public interface IUserDetailSettings : IDetailSettings
    {
        double LeaderArrowLength { get; }

        double LeaderArrowWidth { get; }

        double LeaderCircleSize { get; }

        double DatumTargetHatchSpacing { get; }

        double DatumTargetHatchAngle { get; }
    }
}

// Also used by most areas (vectors, angles).
namespace OblaLio.Geometry
{
    public partial struct Vector
    {
        public Vector(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public double Magnitude
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        /// <summary>The vector's direction; a zero vector has none.</summary>
        public Direction Direction
        {
            get { return new Direction(X, Y, Z); }
        }

        public static Point3D operator +(Point3D point, Vector vector)
        {
            return new Point3D(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);
        }
    }

    public partial struct Direction
    {
        public static Vector operator *(Direction direction, double length)
        {
            return new Vector(direction.X * length, direction.Y * length, direction.Z * length);
        }

        public static Vector operator *(double length, Direction direction)
        {
            return direction * length;
        }

        public bool IsOppositeTo(Direction other)
        {
            return X * other.X + Y * other.Y + Z * other.Z < -1 + 1e-9;
        }
    }

    public partial struct Point3D
    {
        public static Vector operator -(Point3D a, Point3D b)
        {
            return new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }

    public static class AngleHelper
    {
        public static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}

// Also used by bodies, mesh bodies and faces (meshes, layers, colours, appearance).
namespace OblaLio
{
    public interface ILayer
    {
        Color Color { get; }
    }

    public class Layer : ILayer
    {
        public Layer(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; private set; }

        public Color Color { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A mesh body.</summary>
    public partial interface IMesh : IEvaluation
    {
        ILayer Layer { get; }
    }

    /// <summary>A mesh body on a layer, listed in the document.</summary>
    public partial class MeshBody : Evaluation, IMesh
    {
        public MeshBody(Document document, string name, ILayer layer)
            : base(document, name)
        {
            Layer = layer;
        }

        public ILayer Layer { get; set; }
    }

    /// <summary>A colour material: a named colour.</summary>
    public class ColorMaterial : IColorMaterial
    {
        public ColorMaterial(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; private set; }

        public Color Color { get; private set; }
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>How an object is filled: UnChanged as it inherits, None with no fill, Shaded filled.</summary>
    public enum FillStyle
    {
        UnChanged,
        None,
        Shaded
    }

    /// <summary>A plain colour.</summary>
    public struct SimpleColor : IColor
    {
        public SimpleColor(Color color)
            : this()
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public interface ISurfaceColor
    {
        IColorMaterial ColorMaterial { get; }
    }

    /// <summary>The colour material an object's surface is painted with, kept per object.</summary>
    public class SurfaceColor : ISurfaceColor
    {
        private static readonly ConditionalWeakTable<IEvaluation, ISurfaceColor> surfaceColors = new ConditionalWeakTable<IEvaluation, ISurfaceColor>();

        public SurfaceColor(IColorMaterial colorMaterial)
        {
            ColorMaterial = colorMaterial;
        }

        public IColorMaterial ColorMaterial { get; private set; }

        public static bool TryGetSurfaceColor(IEvaluation eval, out ISurfaceColor surfaceColor)
        {
            return surfaceColors.TryGetValue(eval, out surfaceColor);
        }

        public static void SetSurfaceColor(IEvaluation eval, ISurfaceColor surfaceColor)
        {
            surfaceColors.Remove(eval);
            surfaceColors.Add(eval, surfaceColor);
        }
    }

    /// <summary>The colour and fill style objects are drawn with.</summary>
    public static partial class AppearanceHelper
    {
        private static readonly ConditionalWeakTable<IEvaluation, StrongBox<FillStyle>> fillStyles = new ConditionalWeakTable<IEvaluation, StrongBox<FillStyle>>();

        public static FillStyle GetFillStyle(IEvaluation eval, VisualOverrides overrides)
        {
            StrongBox<FillStyle> style;
            return fillStyles.TryGetValue(eval, out style) ? style.Value : FillStyle.UnChanged;
        }

        /// <summary>The fill an object is drawn with: its own, else shaded.</summary>
        public static FillStyle GetFillStyle(IEvaluation eval)
        {
            FillStyle style = GetFillStyle(eval, null);
            return style == FillStyle.UnChanged ? FillStyle.Shaded : style;
        }

        public static void SetFillStyle(IEvaluation eval, FillStyle style)
        {
            fillStyles.GetOrCreateValue(eval).Value = style;
        }
    }
}
