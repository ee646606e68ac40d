// Stand-in for the CAD host's annotations (OblaLio.Annotations and the annotation types beside it):
// notes with their text, flag notes and circular text, leaders and their end terminators,
// dimensions with tolerances and fits, datum callouts, datum targets (circles and lines) and datum
// reference frames (OblaLio.NominalGeo), as plain in-memory objects that the example and the tests
// build. The host's commands that the panel runs on them change these objects directly.
using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    public enum FlagnoteType
    {
        None,
        Triangle,
        RightTriangle,
        LeftTriangle,
        Rectangle,
        Square,
        Diamond,
        Nota,
        RightParallelogram,
        LeftParallelogram,
        Pentagon,
        RightFlag,
        LeftFlag,
        Hexagon,
        BothFlag,
        Octagon,
        Circle,
        Oblong,
        RightOblong,
        LeftOblong
    }

    public enum MinimumFlagnoteWidth
    {
        None,
        One,
        Two,
        Three,
        Four,
        Five,
        Six
    }

    public enum CircularTextType
    {
        None,
        Clockwise,
        CounterClockwise
    }

    /// <summary>Circular layout of a text: direction, radius (metres) and centre.</summary>
    public class CircularTextProperties
    {
        public CircularTextType Type { get; set; }

        public double Radius { get; set; }

        public Point3D Center { get; set; }
    }

    public class TextProperties
    {
        public CircularTextProperties CircularTextProperties { get; } = new CircularTextProperties();
    }

    public interface IText
    {
        TextProperties Properties { get; }
    }

    public class Text : IText
    {
        public Text(string content)
        {
            Content = content;
        }

        public string Content { get; set; }

        public TextProperties Properties { get; } = new TextProperties();
    }

    public interface INote : IEvaluation
    {
        bool AreViewSpaceValuesIndependent { get; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        FlagnoteType FlagnoteType { get; set; }

        MinimumFlagnoteWidth MinimumFlagnoteWidth { get; set; }

        IText NoteText { get; }

        CircularTextType CircularTextType { get; set; }

        /// <summary>In metres.</summary>
        double CircularTextRadius { get; set; }

        Matrix TransformToModel { get; }

        Matrix TransformFromModel { get; }

        IFrame Frame { get; }

        void SetFrame(IFrame frame, double tolerance);

        /// <summary>Turns the note over, so its frame's normal points the other way.</summary>
        void Mirror();

        bool Stacked { get; set; }

        AnchorPosition AnchorPosition { get; }

        void UpdateAnnotationLayout();
    }

    /// <summary>
    /// A note: its text (which may be absent), frame and placement; the circular text type and
    /// radius are those of its text.
    /// </summary>
    public class Note : Evaluation, INote
    {
        private Frame frame;

        public Note(Document document, string name, Frame frame)
            : base(document, name)
        {
            this.frame = frame;
            NoteText = new Text(name);
            TransformToModel = Matrix.Identity;
            AreViewSpaceValuesIndependent = true;
        }

        public bool AreViewSpaceValuesIndependent { get; set; }

        public CosmeticSpaceType CosmeticSpace { get; set; }

        public FlagnoteType FlagnoteType { get; set; }

        public MinimumFlagnoteWidth MinimumFlagnoteWidth { get; set; }

        public IText NoteText { get; set; }

        public CircularTextType CircularTextType
        {
            get { return NoteText.Properties.CircularTextProperties.Type; }
            set { NoteText.Properties.CircularTextProperties.Type = value; }
        }

        public double CircularTextRadius
        {
            get { return NoteText.Properties.CircularTextProperties.Radius; }
            set { NoteText.Properties.CircularTextProperties.Radius = value; }
        }

        /// <summary>From the note's view space to model space.</summary>
        public Matrix TransformToModel { get; set; }

        public Matrix TransformFromModel
        {
            get { return TransformToModel.Inverse; }
        }

        public IFrame Frame
        {
            get { return frame; }
        }

        public void SetFrame(IFrame frame, double tolerance)
        {
            this.frame = (Frame)frame;
        }

        public void Mirror()
        {
            frame = new Frame(frame.Origin, new Direction(-frame.DirX.X, -frame.DirX.Y, -frame.DirX.Z), frame.DirY);
        }

        public bool Stacked { get; set; }

        public AnchorPosition AnchorPosition { get; set; }

        /// <summary>How often the layout was recomputed.</summary>
        public int LayoutUpdates { get; private set; }

        public void UpdateAnnotationLayout()
        {
            LayoutUpdates++;
        }
    }

    public static class DimensionHelper
    {
        /// <summary>The plane of the datum plane that an annotation is placed on, if it is on one.</summary>
        public static bool TryGetParentPlane(IEvaluation annotation, out IPlane plane)
        {
            var datum = annotation.Parent as IDatum;
            plane = datum == null ? null : datum.Plane;
            return plane != null;
        }
    }

    public enum LeaderTerminatorShape
    {
        None,
        Pointer,
        Oblique,
        Arrow,
        Circle
    }

    public enum LeaderTerminatorFillStyle
    {
        Unfilled,
        Open,
        Closed,
        Fill,
        Blank
    }

    public struct LeaderTerminatorStyle
    {
        public LeaderTerminatorStyle(LeaderTerminatorShape shape, LeaderTerminatorFillStyle fillStyle)
            : this()
        {
            Shape = shape;
            FillStyle = fillStyle;
        }

        public LeaderTerminatorShape Shape { get; private set; }

        public LeaderTerminatorFillStyle FillStyle { get; private set; }
    }

    /// <summary>The arrow styles the property page offers; each stands for a terminator shape and fill.</summary>
    public enum PropertyPageLeaderArrowStyle
    {
        None,
        Smart,
        Open,
        Oblique,
        DotClosed,
        DotFilled,
        DotBlank,
        ClosedFilled,
        ClosedBlank,
        Closed,
        ArrowOutside
    }

    /// <summary>Translates between the property page's arrow styles and terminator shapes and fills.</summary>
    public static class ImportedLineStyles
    {
        private static readonly Dictionary<PropertyPageLeaderArrowStyle, LeaderTerminatorStyle> styles = new Dictionary<PropertyPageLeaderArrowStyle, LeaderTerminatorStyle>
        {
            { PropertyPageLeaderArrowStyle.None, new LeaderTerminatorStyle(LeaderTerminatorShape.None, LeaderTerminatorFillStyle.Unfilled) },
            { PropertyPageLeaderArrowStyle.Smart, new LeaderTerminatorStyle(LeaderTerminatorShape.Pointer, LeaderTerminatorFillStyle.Unfilled) },
            { PropertyPageLeaderArrowStyle.Oblique, new LeaderTerminatorStyle(LeaderTerminatorShape.Oblique, LeaderTerminatorFillStyle.Unfilled) },
            { PropertyPageLeaderArrowStyle.Open, new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Open) },
            { PropertyPageLeaderArrowStyle.Closed, new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Closed) },
            { PropertyPageLeaderArrowStyle.ClosedFilled, new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Fill) },
            { PropertyPageLeaderArrowStyle.ClosedBlank, new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Blank) },
            { PropertyPageLeaderArrowStyle.DotClosed, new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Closed) },
            { PropertyPageLeaderArrowStyle.DotFilled, new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Fill) },
            { PropertyPageLeaderArrowStyle.DotBlank, new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Blank) }
        };

        public static void GetShapeAndFillStyleFromCompositeStyle(PropertyPageLeaderArrowStyle style, out LeaderTerminatorFillStyle fillStyle, out LeaderTerminatorShape shape)
        {
            LeaderTerminatorStyle terminatorStyle;
            if (!styles.TryGetValue(style, out terminatorStyle))
                throw new ArgumentOutOfRangeException("style", style, "No terminator has this style.");
            fillStyle = terminatorStyle.FillStyle;
            shape = terminatorStyle.Shape;
        }

        public static PropertyPageLeaderArrowStyle GetPropertyStyleFromShapeAndFillStyle(LeaderTerminatorFillStyle fillStyle, LeaderTerminatorShape shape)
        {
            foreach (KeyValuePair<PropertyPageLeaderArrowStyle, LeaderTerminatorStyle> pair in styles)
            {
                if (pair.Value.Shape == shape && pair.Value.FillStyle == fillStyle)
                    return pair.Key;
            }
            throw new ArgumentException("No arrow style has this shape and fill.");
        }
    }

    public interface ILeaderTerminator
    {
        LeaderTerminatorStyle TerminatorStyle { get; set; }

        /// <summary>The style drawn: a pointer resolves to the arrow or dot it is drawn as.</summary>
        LeaderTerminatorStyle EffectiveTerminatorStyle { get; }
    }

    public interface ILeader : IEvaluation
    {
        ILeaderTerminator EndTerminator { get; }

        LeaderTerminatorStyle EndStyle { get; }

        LeaderTerminatorStyle EndStyleAsRendered { get; }

        /// <summary>The dot size of a dot end, in metres; null for the settings' size.</summary>
        double? EndTerminatorOverrideSize { get; set; }

        /// <summary>In metres; null for the settings' length.</summary>
        double? EndArrowOverrideLength { get; set; }

        /// <summary>In metres; null for the settings' width.</summary>
        double? EndArrowOverrideWidth { get; set; }

        bool AllAround { get; set; }
    }

    /// <summary>
    /// A leader. A pointer ("smart") end is drawn as a filled dot when the leader ends inside a
    /// face, and as a filled arrow when it ends on an edge.
    /// </summary>
    public class Leader : Evaluation, ILeader
    {
        public Leader(Document document, string name, LeaderTerminatorStyle endStyle)
            : base(document, name)
        {
            EndTerminator = new Terminator(this) { TerminatorStyle = endStyle };
        }

        public ILeaderTerminator EndTerminator { get; private set; }

        /// <summary>Whether the leader ends inside a face rather than on an edge.</summary>
        public bool EndsOnFace { get; set; }

        public LeaderTerminatorStyle EndStyle
        {
            get { return EndTerminator.TerminatorStyle; }
        }

        public LeaderTerminatorStyle EndStyleAsRendered
        {
            get
            {
                LeaderTerminatorStyle style = EndTerminator.TerminatorStyle;
                if (style.Shape != LeaderTerminatorShape.Pointer)
                    return style;
                return new LeaderTerminatorStyle(EndsOnFace ? LeaderTerminatorShape.Circle : LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Fill);
            }
        }

        public double? EndTerminatorOverrideSize { get; set; }

        public double? EndArrowOverrideLength { get; set; }

        public double? EndArrowOverrideWidth { get; set; }

        public bool AllAround { get; set; }

        private class Terminator : ILeaderTerminator
        {
            private readonly Leader leader;

            public Terminator(Leader leader)
            {
                this.leader = leader;
            }

            public LeaderTerminatorStyle TerminatorStyle { get; set; }

            public LeaderTerminatorStyle EffectiveTerminatorStyle
            {
                get { return leader.EndStyleAsRendered; }
            }
        }
    }

    public enum RectangleSide
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum DatumCalloutTextPosition
    {
        Automatic,
        Inside,
        Outside
    }

    public interface IDatumCallout : IEvaluation
    {
        RectangleSide Layout { get; set; }

        DatumCalloutTextPosition TextPosition { get; set; }

        /// <summary>In metres.</summary>
        double TextHeight { get; set; }

        int NumberOfCallouts { get; set; }

        bool IsTargetHidden { get; set; }
    }

    public class DatumCallout : Evaluation, IDatumCallout
    {
        public DatumCallout(Document document, string name)
            : base(document, name)
        {
            NumberOfCallouts = 1;
        }

        public RectangleSide Layout { get; set; }

        public DatumCalloutTextPosition TextPosition { get; set; }

        public double TextHeight { get; set; }

        public int NumberOfCallouts { get; set; }

        public bool IsTargetHidden { get; set; }
    }

    public interface IDimensionGeometryProvider
    {
    }

    /// <summary>The geometry of a dimension as the model gives it.</summary>
    public sealed class StandardDimensionGeometryProvider : IDimensionGeometryProvider
    {
        public static StandardDimensionGeometryProvider Instance { get; } = new StandardDimensionGeometryProvider();

        private StandardDimensionGeometryProvider()
        {
        }
    }

    public static class DimensionTextReference
    {
        /// <summary>
        /// The texts of a limits-and-fits dimension: the nominal value and the fit (e.g. "20" and
        /// "H7"), the deviations (" +0.021/0"), and the lower and upper limits ("20.000" and
        /// "20.021"). The values come in the given units without their symbol. Other tolerance types give no texts (false).
        /// The five flags choose text variants that the stand-in does not make.
        /// </summary>
        public static bool GetDimensionValueAndToleranceStrings(IDimension dimension, IDimensionTolerance tolerance, DimensionToleranceType type,
            IDimensionGeometryProvider geometryProvider, IUnits units, IDetailSettings settings, bool flag1, bool flag2, bool flag3, bool flag4, bool flag5,
            out string nominal, out string tol, out string limitsAndFits, out string limitsLower, out string limitsUpper, out bool align)
        {
            nominal = tol = limitsAndFits = limitsLower = limitsUpper = null;
            align = false;
            var fit = tolerance as DimensionTolerance;
            var measured = dimension as Dimension;
            if (type != DimensionToleranceType.LimitsAndFits || fit == null || measured == null)
                return false;
            Units plain = units.CreateLocalCopy();
            plain.LengthProperties.SymbolDisplay = false;
            nominal = Length.Format(measured.Value, plain, Length.FormatOptions.Default, false, false, "0.###", true, true, false);
            tol = LimitsAndFitsExtensions.GetFundamentalDeviationName(fit.FundamentalDeviation)
                + LimitsAndFitsExtensions.GetInternationalToleranceGradeName(fit.Grade);
            limitsAndFits = " " + Length.Format(fit.UpperDeviation, plain, Length.FormatOptions.DefaultAllowNegative, true, false, "0.000", true, true, false)
                + "/" + Length.Format(fit.LowerDeviation, plain, Length.FormatOptions.DefaultAllowNegative, true, false, "0.000", true, true, false);
            limitsLower = Length.Format(measured.Value + fit.LowerDeviation, plain, Length.FormatOptions.Default, false, false, "0.000", false, true, false);
            limitsUpper = Length.Format(measured.Value + fit.UpperDeviation, plain, Length.FormatOptions.Default, false, false, "0.000", false, true, false);
            return true;
        }
    }
}

namespace OblaLio
{
    using OblaLio.Annotations;

    public enum ArcLengthDimensionDisplayType
    {
        Automatic,
        Linear,
        Radial
    }

    public enum DimensionStringFormat
    {
        Linear,
        Angular,
        Radial,
        Diameter,
        ArcLength
    }

    public enum DimensionToleranceType
    {
        None,
        Basic,
        Limits,
        PlusMinus,
        PlusMinusSymmetric,
        Min,
        Max,
        LimitsAndFits
    }

    public enum SystemOfFits
    {
        HoleBasis,
        ShaftBasis
    }

    /// <summary>The fundamental deviations of ISO 286: holes A to ZC, then shafts a to zc.</summary>
    public enum FundamentalDeviation
    {
        A, B, C, CD, D, E, EF, F, FG, G, H, JS, J, K, M, N, P, R, S, T, U, V, X, Y, Z, ZA, ZB, ZC,
        a, b, c, cd, d, e, ef, f, fg, g, h, js, j, k, m, n, p, r, s, t, u, v, x, y, z, za, zb, zc
    }

    public enum InternationalToleranceGrade
    {
        IT01, IT0, IT1, IT2, IT3, IT4, IT5, IT6, IT7, IT8, IT9, IT10, IT11, IT12, IT13, IT14, IT15, IT16, IT17, IT18
    }

    /// <summary>How a limits-and-fits dimension is written.</summary>
    public enum MethodOfDesignating
    {
        DimensionToleranceLimitsAndFits,
        DimensionToleranceLimitsAndFitsLowerUpper,
        LimitsLowerUpperAndFitsDimensionTolerance,
        LimitsLowerUpper,
        DimensionAndFits
    }

    public static class LimitsAndFitsExtensions
    {
        /// <summary>The deviation's letters, e.g. "H" or "js".</summary>
        public static string GetFundamentalDeviationName(FundamentalDeviation deviation)
        {
            return deviation.ToString();
        }

        /// <summary>The grade's number without "IT", e.g. "7" or "01".</summary>
        public static string GetInternationalToleranceGradeName(InternationalToleranceGrade grade)
        {
            return grade.ToString().Substring(2);
        }
    }

    public interface IDimensionTolerance
    {
        DimensionToleranceType Type { get; }
    }

    /// <summary>A tolerance; for limits and fits, the fit and its deviations from the nominal value (metres).</summary>
    public class DimensionTolerance : IDimensionTolerance
    {
        public DimensionToleranceType Type { get; set; }

        public FundamentalDeviation FundamentalDeviation { get; set; }

        public InternationalToleranceGrade Grade { get; set; }

        public double UpperDeviation { get; set; }

        public double LowerDeviation { get; set; }
    }

    /// <summary>What a dimension measures between.</summary>
    public interface IDimensionItem
    {
        IEnumerable<IEvaluation> Determinants(IDesignContext context);
    }

    public class DimensionItem : IDimensionItem
    {
        private readonly List<IEvaluation> determinants;

        public DimensionItem(params IEvaluation[] determinants)
        {
            this.determinants = new List<IEvaluation>(determinants);
        }

        public IEnumerable<IEvaluation> Determinants(IDesignContext context)
        {
            return determinants;
        }
    }

    public interface IDimension
    {
        IDimensionTolerance Tolerance { get; }

        IList<IDimensionItem> Items { get; }

        IDesignContext Context { get; }
    }

    /// <summary>A dimension: its measured value (metres), tolerance and items.</summary>
    public class Dimension : IDimension
    {
        public Dimension(IDesignContext context, double value)
        {
            Context = context;
            Value = value;
        }

        public double Value { get; set; }

        public IDimensionTolerance Tolerance { get; set; } = new DimensionTolerance();

        public IList<IDimensionItem> Items { get; } = new List<IDimensionItem>();

        public IDesignContext Context { get; private set; }
    }

    public interface IDimensionPresentation : IEvaluation
    {
        IDimension Dimension { get; }
    }

    public class DimensionPresentation : Evaluation, IDimensionPresentation
    {
        public DimensionPresentation(Document document, string name, Dimension dimension)
            : base(document, name)
        {
            Dimension = dimension;
        }

        public IDimension Dimension { get; private set; }
    }

    public interface IDatumTargetCircle : IDatumTarget
    {
    }

    public interface IDatumTargetLine : IDatumTarget
    {
        /// <summary>Where the line starts, along its direction from its origin (metres).</summary>
        double StartParam { get; set; }

        double EndParam { get; set; }

        bool TryGetLineSegment(out LineSegment segment);
    }

    public class DatumTargetDefinition : Definition, IDatumTargetMaster
    {
        public double? PointSize { get; set; }

        public bool? ShowPoints { get; set; }
    }

    public abstract class DatumTarget : Evaluation, IDatumTarget
    {
        private readonly DatumTargetDefinition definition = new DatumTargetDefinition();

        protected DatumTarget(Document document, string name)
            : base(document, name)
        {
        }

        public new IDatumTargetMaster Definition
        {
            get { return definition; }
        }

        public double PointSize
        {
            get { return definition.PointSize ?? Document.DetailSettings.DatumTargetPointSize; }
        }

        public double Rotation { get; set; }
    }

    public class DatumTargetCircle : DatumTarget, IDatumTargetCircle
    {
        public DatumTargetCircle(Document document, string name, double diameter)
            : base(document, name)
        {
            Diameter = diameter;
        }

        /// <summary>In metres.</summary>
        public double Diameter { get; set; }
    }

    /// <summary>A datum target line: the part of a line between its start and end parameters.</summary>
    public class DatumTargetLine : DatumTarget, IDatumTargetLine
    {
        public DatumTargetLine(Document document, string name, Line line)
            : base(document, name)
        {
            Line = line;
        }

        /// <summary>Null while the line is not placed.</summary>
        public Line Line { get; set; }

        public double StartParam { get; set; }

        public double EndParam { get; set; }

        public bool TryGetLineSegment(out LineSegment segment)
        {
            segment = null;
            if (Line == null)
                return false;
            segment = new LineSegment(Line.Origin + StartParam * Line.Direction, Line.Origin + EndParam * Line.Direction);
            return true;
        }
    }
}

namespace OblaLio.NominalGeo
{
    /// <summary>x, y, z move along, u, v, w turn about the frame's axes.</summary>
    public enum DegreeOfFreedom
    {
        xTranslation,
        yTranslation,
        zTranslation,
        xRotation,
        yRotation,
        zRotation
    }

    public interface IConicalSurfaceFeature
    {
    }

    public class ConicalSurfaceFeature : IConicalSurfaceFeature
    {
    }

    public class PlanarSurfaceFeature
    {
    }

    /// <summary>A datum feature of a frame: its label (such as "A") and the feature it stands on.</summary>
    public interface IDatumFeature
    {
        object Feature { get; }

        string Label { get; }
    }

    public class DatumFeature : IDatumFeature
    {
        public DatumFeature(string label, object feature)
        {
            Label = label;
            Feature = feature;
        }

        public object Feature { get; private set; }

        public string Label { get; private set; }
    }

    public interface IDatumReferenceFrameEval : IEvaluation
    {
        IEnumerable<IDatumFeature> Primary { get; }

        IEnumerable<IDatumFeature> Secondary { get; }

        IEnumerable<IDatumFeature> Tertiary { get; }

        /// <summary>
        /// The degrees of freedom the primary datum constrains, as letters such as "z,u,v": those
        /// designated when some are and allConstrained is false, else all it constrains.
        /// </summary>
        string DegreesOfFreedomConstrainedByPrimary(bool allConstrained);

        string DegreesOfFreedomConstrainedBySecondary(bool allConstrained);

        string DegreesOfFreedomConstrainedByTertiary(bool allConstrained);

        /// <summary>Null designates none, so all constrained ones count.</summary>
        void SetDesignatedDegreesOfFreedomConstrainedByPrimary(IList<DegreeOfFreedom> degrees);

        void SetDesignatedDegreesOfFreedomConstrainedBySecondary(IList<DegreeOfFreedom> degrees);

        void SetDesignatedDegreesOfFreedomConstrainedByTertiary(IList<DegreeOfFreedom> degrees);

        bool PrimaryForOrientationConstraintOnly { get; set; }

        bool SecondaryForOrientationConstraintOnly { get; set; }

        bool TertiaryForOrientationConstraintOnly { get; set; }

        bool OnlyPlaneIsNeededFromPrimary { get; set; }

        bool OnlyPlaneIsNeededFromSecondary { get; set; }

        bool OnlyPlaneIsNeededFromTertiary { get; set; }

        bool OnlyStraightLineIsNeededFromPrimary { get; set; }

        bool OnlyStraightLineIsNeededFromSecondary { get; set; }

        bool OnlyStraightLineIsNeededFromTertiary { get; set; }

        bool OnlyPointIsNeededFromPrimary { get; set; }

        bool OnlyPointIsNeededFromSecondary { get; set; }

        bool OnlyPointIsNeededFromTertiary { get; set; }
    }

    /// <summary>One level (primary, secondary or tertiary) of a datum reference frame.</summary>
    public class DatumLevel
    {
        private const string Letters = "xyzuvw";

        public List<IDatumFeature> Features { get; } = new List<IDatumFeature>();

        public List<DegreeOfFreedom> Constrained { get; } = new List<DegreeOfFreedom>();

        /// <summary>Null when none are designated.</summary>
        public List<DegreeOfFreedom> Designated { get; set; }

        public bool OrientationConstraintOnly { get; set; }

        public bool OnlyPlaneIsNeeded { get; set; }

        public bool OnlyStraightLineIsNeeded { get; set; }

        public bool OnlyPointIsNeeded { get; set; }

        public string Format(bool allConstrained)
        {
            List<DegreeOfFreedom> degrees = allConstrained || Designated == null ? Constrained : Designated;
            var letters = new List<string>();
            foreach (DegreeOfFreedom degree in degrees)
                letters.Add(Letters[(int)degree].ToString());
            return string.Join(",", letters);
        }
    }

    public class DatumReferenceFrame : Evaluation, IDatumReferenceFrameEval
    {
        public DatumReferenceFrame(Document document, string name)
            : base(document, name)
        {
        }

        public DatumLevel PrimaryLevel { get; } = new DatumLevel();

        public DatumLevel SecondaryLevel { get; } = new DatumLevel();

        public DatumLevel TertiaryLevel { get; } = new DatumLevel();

        public IEnumerable<IDatumFeature> Primary
        {
            get { return PrimaryLevel.Features; }
        }

        public IEnumerable<IDatumFeature> Secondary
        {
            get { return SecondaryLevel.Features; }
        }

        public IEnumerable<IDatumFeature> Tertiary
        {
            get { return TertiaryLevel.Features; }
        }

        public string DegreesOfFreedomConstrainedByPrimary(bool allConstrained)
        {
            return PrimaryLevel.Format(allConstrained);
        }

        public string DegreesOfFreedomConstrainedBySecondary(bool allConstrained)
        {
            return SecondaryLevel.Format(allConstrained);
        }

        public string DegreesOfFreedomConstrainedByTertiary(bool allConstrained)
        {
            return TertiaryLevel.Format(allConstrained);
        }

        public void SetDesignatedDegreesOfFreedomConstrainedByPrimary(IList<DegreeOfFreedom> degrees)
        {
            PrimaryLevel.Designated = degrees == null ? null : new List<DegreeOfFreedom>(degrees);
        }

        public void SetDesignatedDegreesOfFreedomConstrainedBySecondary(IList<DegreeOfFreedom> degrees)
        {
            SecondaryLevel.Designated = degrees == null ? null : new List<DegreeOfFreedom>(degrees);
        }

        public void SetDesignatedDegreesOfFreedomConstrainedByTertiary(IList<DegreeOfFreedom> degrees)
        {
            TertiaryLevel.Designated = degrees == null ? null : new List<DegreeOfFreedom>(degrees);
        }

        public bool PrimaryForOrientationConstraintOnly
        {
            get { return PrimaryLevel.OrientationConstraintOnly; }
            set { PrimaryLevel.OrientationConstraintOnly = value; }
        }

        public bool SecondaryForOrientationConstraintOnly
        {
            get { return SecondaryLevel.OrientationConstraintOnly; }
            set { SecondaryLevel.OrientationConstraintOnly = value; }
        }

        public bool TertiaryForOrientationConstraintOnly
        {
            get { return TertiaryLevel.OrientationConstraintOnly; }
            set { TertiaryLevel.OrientationConstraintOnly = value; }
        }

        public bool OnlyPlaneIsNeededFromPrimary
        {
            get { return PrimaryLevel.OnlyPlaneIsNeeded; }
            set { PrimaryLevel.OnlyPlaneIsNeeded = value; }
        }

        public bool OnlyPlaneIsNeededFromSecondary
        {
            get { return SecondaryLevel.OnlyPlaneIsNeeded; }
            set { SecondaryLevel.OnlyPlaneIsNeeded = value; }
        }

        public bool OnlyPlaneIsNeededFromTertiary
        {
            get { return TertiaryLevel.OnlyPlaneIsNeeded; }
            set { TertiaryLevel.OnlyPlaneIsNeeded = value; }
        }

        public bool OnlyStraightLineIsNeededFromPrimary
        {
            get { return PrimaryLevel.OnlyStraightLineIsNeeded; }
            set { PrimaryLevel.OnlyStraightLineIsNeeded = value; }
        }

        public bool OnlyStraightLineIsNeededFromSecondary
        {
            get { return SecondaryLevel.OnlyStraightLineIsNeeded; }
            set { SecondaryLevel.OnlyStraightLineIsNeeded = value; }
        }

        public bool OnlyStraightLineIsNeededFromTertiary
        {
            get { return TertiaryLevel.OnlyStraightLineIsNeeded; }
            set { TertiaryLevel.OnlyStraightLineIsNeeded = value; }
        }

        public bool OnlyPointIsNeededFromPrimary
        {
            get { return PrimaryLevel.OnlyPointIsNeeded; }
            set { PrimaryLevel.OnlyPointIsNeeded = value; }
        }

        public bool OnlyPointIsNeededFromSecondary
        {
            get { return SecondaryLevel.OnlyPointIsNeeded; }
            set { SecondaryLevel.OnlyPointIsNeeded = value; }
        }

        public bool OnlyPointIsNeededFromTertiary
        {
            get { return TertiaryLevel.OnlyPointIsNeeded; }
            set { TertiaryLevel.OnlyPointIsNeeded = value; }
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.Annotations;

    public static class AnnotationCommandDispatcher
    {
        public const string ChangeArrowStyleCommandName = "Change Arrow Style";
    }
}

namespace OblaLio.Utilities.ComponentModel
{
    /// <summary>The host's component-model extension methods; the panel calls none of them.</summary>
    public static class ExtensionMethods
    {
    }
}

namespace OblaLio.Geometry
{
    public class LineSegment
    {
        public LineSegment(Point3D start, Point3D end)
        {
            Start = start;
            End = end;
        }

        public Point3D Start { get; private set; }

        public Point3D End { get; private set; }

        public double Length
        {
            get { return (End - Start).Magnitude; }
        }
    }
}

// Also used by faces, edges and chamfers.
namespace OblaLio
{
    /// <summary>How a chamfer dimension measures. The host names each kind twice (Type1 is Linear, Type2 Normal).</summary>
    public enum ChamferDimensionType
    {
        Linear,
        Type1 = Linear,
        Normal,
        Type2 = Normal
    }

    /// <summary>A hole feature (OblaLio.Annotation.NominalHole in Threads.cs).</summary>
    public interface INominalHole : IEvaluation
    {
    }
}
