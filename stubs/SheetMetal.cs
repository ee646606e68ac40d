// Stand-in for the CAD host's sheet-metal model and commands (OblaLio.SheetMetal,
// OblaLio.Commands.SheetMetal and the sheet-metal types beside them): parts with a sheet-metal
// behaviour (thickness, K-factor, inner radius, bend table), junctions between their walls (bends,
// overlaps) with their bend faces, edge and relief, bend tables, and the commands that the panel
// runs on them, as plain in-memory objects. Bend allowance and deduction follow the K-factor rule:
// allowance = angle x (radius + K x thickness), deduction = 2 x outside setback - allowance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The kind of a junction between two walls. The host names each kind twice, once per
    /// generation of its interface (Bend and Curve, Sharp and Crease, FullOverlap, Overlap and
    /// Filled, PartialOverlap and Partial, NoOverlap, Intersection and Cut); the names of one kind
    /// share its value.
    /// </summary>
    public enum SheetMetalJunctionType
    {
        None = 0,
        Bend = 1,
        Curve = Bend,
        Sharp = 2,
        Crease = Sharp,
        FullOverlap = 3,
        Overlap = FullOverlap,
        Filled = FullOverlap,
        PartialOverlap = 4,
        Partial = PartialOverlap,
        NoOverlap = 5,
        Intersection = NoOverlap,
        Cut = NoOverlap,
        Flange = 6
    }

    public enum SheetMetalBendReliefType
    {
        NoRelief,
        Square,
        Rounded,
        Rip,
        Circular,
        Smooth
    }

    public enum SheetMetalCornerReliefType
    {
        Default,
        Filled,
        Smooth,
        Square,
        Circular,
        Triangular,
        Rectangular,
        Oblong,
        Diagonal,
        LaserEdge,
        LaserSymmetric,
        Watertight,
        Punch,
        Custom,
        DatumCorner,
        BendAdjacent
    }

    public enum SheetMetalReliefReferenceType
    {
        Corner,
        Middle
    }

    public enum SheetMetalGussetType
    {
        Basic,
        Flat,
        Cylindrical,
        Unknown
    }

    /// <summary>The sheet-metal settings of a part.</summary>
    public interface ISheetMetalBehavior
    {
        /// <summary>The name of the part's bend table, or null when it has none.</summary>
        string BendTable { get; }

        double Thickness { get; }

        double KFactor { get; }

        OblaLio.SheetMetal.KFactorType KFactorType { get; }

        OblaLio.SheetMetal.FlattenFormType FlattenFormType { get; }

        /// <summary>The inner radius of a new bend, as a length or as a ratio of the thickness.</summary>
        OblaLio.SheetMetal.ValueDefinition InnerRadiusDefinition { get; }
    }

    /// <summary>A junction between two walls of a sheet-metal part: a bend, or a corner where they overlap.</summary>
    public interface ISheetMetalJunction : IEvaluation
    {
        SheetMetalJunctionType Type { get; }

        /// <summary>The bend's inner and outer faces.</summary>
        ICollection<INominalFace> Faces { get; }

        Edge FirstEdge { get; }

        /// <summary>The bend allowance the user entered, or null when it is computed.</summary>
        double? OverrideBendAllowance { get; }

        double? VeeDieWidth { get; }

        /// <summary>The steps of a bend made in several strokes; empty for a bend made in one.</summary>
        IList<double> BendSteps { get; }

        /// <summary>How far a partial overlap reaches, from 0 to 1.</summary>
        double OverlapProportion { get; }

        /// <summary>The gap between the walls of an overlap, or null for the default clearance.</summary>
        double? JunctionGap { get; }
    }

    /// <summary>The relief cut at the ends of a bend.</summary>
    public interface ISheetMetalBendRelief : ISheetMetalObjectWithParameters<SheetMetalBendReliefParameterType>
    {
        SheetMetalBendReliefType Type { get; }

        double Radius { get; }

        double ReliefDepth { get; }

        double Width { get; }
    }

    /// <summary>A formed feature of a sheet-metal part, whose values are kept as parameters.</summary>
    public interface ISheetMetalForm : ISheetMetalObjectWithParameters<SheetMetalFormParameterType>
    {
        SheetMetalFormType Type { get; }

        SheetMetalFormShape Shape { get; }

        new IPart Parent { get; }

        bool TryGetParameter(SheetMetalFormParameterType type, out ISheetMetalObjectParameterValue value);
    }

    /// <summary>A junction of a sheet-metal part, with its bend faces, first edge and relief.</summary>
    public class SheetMetalJunction : Evaluation, ISheetMetalJunction
    {
        private readonly NominalFace innerFace;
        private readonly NominalFace outerFace;

        /// <summary>A junction of the part; the bend angle is in radians, lengths in metres.</summary>
        public SheetMetalJunction(Document document, string name, IPart part, SheetMetalJunctionType type, double innerRadius, double bendAngle)
            : base(document, name)
        {
            Parent = part;
            Type = type;
            BendAngle = bendAngle;
            innerFace = new NominalFace(this, new Cylinder(innerRadius));
            outerFace = new NominalFace(this, new Cylinder(innerRadius + Thickness));
            FirstEdge = new Edge();
            FirstEdge.NominalEdge = new NominalEdge(this, FirstEdge);
            Relief = new SheetMetalBendRelief(document, name + " Relief", this);
        }

        public SheetMetalJunctionType Type { get; set; }

        /// <summary>The angle the bend turns through, in radians.</summary>
        public double BendAngle { get; set; }

        public ICollection<INominalFace> Faces
        {
            get { return new INominalFace[] { innerFace, outerFace }; }
        }

        public Edge FirstEdge { get; private set; }

        public double? OverrideBendAllowance { get; set; }

        public double? VeeDieWidth { get; set; }

        public IList<double> BendSteps { get; } = new List<double>();

        public double OverlapProportion { get; set; }

        public double? JunctionGap { get; set; }

        public SheetMetalBendRelief Relief { get; private set; }

        /// <summary>Whether the junction is a bend, so that it has bend faces.</summary>
        public bool IsBend
        {
            get { return Type == SheetMetalJunctionType.Bend || Type == SheetMetalJunctionType.Sharp; }
        }

        internal INominalFace InnerFace
        {
            get { return innerFace; }
        }

        internal INominalFace OuterFace
        {
            get { return outerFace; }
        }

        public double InnerRadius
        {
            get { return innerFace.ModelerFace.GetGeometry<Cylinder>().Radius; }
            set
            {
                innerFace.ModelerFace.GetGeometry<Cylinder>().Radius = value;
                outerFace.ModelerFace.GetGeometry<Cylinder>().Radius = value + Thickness;
            }
        }

        private double Thickness
        {
            get
            {
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(this);
                return behavior == null ? 0 : behavior.Thickness;
            }
        }
    }

    /// <summary>
    /// Base of the stand-in's objects that belong to another one and are not listed in the
    /// document by themselves (bend faces, edges): they go when their owner goes.
    /// </summary>
    public abstract class OwnedEvaluation : IEvaluation
    {
        private readonly Definition definition = new Definition();

        protected OwnedEvaluation(IEvaluation owner)
        {
            Parent = owner;
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public bool IsImplicit { get; set; }

        public IDefinition Definition
        {
            get { return definition; }
        }

        public string Moniker
        {
            get { return GetType().Name + ":" + definition.Id.ToString("N"); }
        }

        public IEvaluation Parent { get; private set; }

        public IDesignContext Context
        {
            get { return Parent.Context; }
        }
    }

    /// <summary>
    /// The relief of a junction, listed in the document after it and deleted with it. Its
    /// parameters are those its type takes: a square relief has a width and a depth, a rounded
    /// one a radius too, a circular one a radius, a smooth one a depth; a rip and no relief none.
    /// </summary>
    public class SheetMetalBendRelief : Evaluation, ISheetMetalBendRelief
    {
        public SheetMetalBendRelief(Document document, string name, ISheetMetalJunction junction)
            : base(document, name)
        {
            Parent = junction;
        }

        public IReadOnlyDictionary<SheetMetalBendReliefParameterType, ISheetMetalObjectParameterValue> Parameters
        {
            get
            {
                var parameters = new Dictionary<SheetMetalBendReliefParameterType, ISheetMetalObjectParameterValue>();
                if (Type == SheetMetalBendReliefType.Rounded || Type == SheetMetalBendReliefType.Circular)
                    parameters.Add(SheetMetalBendReliefParameterType.Radius, new SheetMetalObjectLengthParameterValue(Radius));
                if (Type == SheetMetalBendReliefType.Square || Type == SheetMetalBendReliefType.Rounded)
                    parameters.Add(SheetMetalBendReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(Width));
                if (Type == SheetMetalBendReliefType.Square || Type == SheetMetalBendReliefType.Rounded || Type == SheetMetalBendReliefType.Smooth)
                    parameters.Add(SheetMetalBendReliefParameterType.Depth, new SheetMetalObjectLengthParameterValue(ReliefDepth));
                return parameters;
            }
        }

        public SheetMetalBendReliefType Type { get; set; }

        public double Radius { get; set; }

        public double ReliefDepth { get; set; }

        public double Width { get; set; }
    }

    /// <summary>The bend tables the host knows, by name.</summary>
    public static class BendTableDB
    {
        private static readonly Dictionary<string, BendTable> tables = new Dictionary<string, BendTable>();

        public static void Add(BendTable table)
        {
            tables[table.Name] = table;
        }

        public static ICollection<BendTable> BendTables
        {
            get { return tables.Values.ToList(); }
        }

        /// <summary>The table of that name, or null when there is none.</summary>
        public static BendTable GetBendTable(string name)
        {
            BendTable table;
            tables.TryGetValue(name, out table);
            return table;
        }
    }

    /// <summary>A bend table: its compensation rows, each for a sheet thickness and a vee-die width (or none).</summary>
    public class BendTable
    {
        public BendTable(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public List<Pair<double, double?>> Compensations { get; } = new List<Pair<double, double?>>();

        /// <summary>The vee-die widths of the rows for that thickness, in table order, once each; null for a row without one.</summary>
        public List<double?> GetCompensationVeeDieWidths(double thickness)
        {
            var widths = new List<double?>();
            foreach (Pair<double, double?> row in Compensations)
            {
                if (Accuracy.EqualLengths(row.First, thickness) && !widths.Contains(row.Second))
                    widths.Add(row.Second);
            }
            return widths;
        }
    }

    /// <summary>Thrown when a bend table cannot be read.</summary>
    public class BendTableLoadException : Exception
    {
        public BendTableLoadException(string message)
            : base(message)
        {
        }
    }
}

namespace OblaLio.SheetMetal
{
    public enum KFactorType
    {
        Variable,
        Constant
    }

    public enum FlattenFormType
    {
        NoFlatten,
        Outline,
        Remove
    }

    public enum SheetMetalFormType
    {
        ComplexFlangeForm,
        CutoutForm,
        AttachedForm
    }

    /// <summary>Where a form's shape comes from: the host's form library.</summary>
    public enum SheetMetalFormShape
    {
        Library
    }

    public enum SheetMetalFormParameterType
    {
        OuterRadius,
        Depth,
        Width,
        Spacing,
        CutoutDistance,
        OffsetOne,
        OffsetTwo,
        FlangeExtension,
        DetailAboveLength,
        DetailBelowLength,
        InnerRadius,
        Height,
        Rotation,
        ThreadSize,
        BendAngle,
        BendAllowance,
        OverrideBendAllowance
    }

    public interface ISheetMetalObjectParameterValue
    {
    }

    public interface ISheetMetalObjectNumericParameterValue : ISheetMetalObjectParameterValue
    {
        double Value { get; }

        /// <summary>The value as the units show it.</summary>
        string Format(IUnits units);
    }

    /// <summary>A value given either as a length or as a ratio of the sheet thickness.</summary>
    public class ValueDefinition
    {
        /// <summary>The host names each kind twice: Absolute and Value, SheetMetalThicknessRatio and Factor.</summary>
        public enum ValueType
        {
            Absolute,
            SheetMetalThicknessRatio,
            Value = Absolute,
            Factor = SheetMetalThicknessRatio
        }

        public ValueDefinition(double value, ValueType type)
        {
            Value = value;
            Type = type;
        }

        /// <summary>A length in metres, or a ratio.</summary>
        public double Value { get; private set; }

        public ValueType Type { get; private set; }
    }

    /// <summary>
    /// A part's sheet-metal behaviour; GetBehavior finds the behaviour of the part an object
    /// belongs to. Lengths are in metres.
    /// </summary>
    public class SheetMetalBehavior : ISheetMetalBehavior
    {
        private static readonly ConditionalWeakTable<IPart, SheetMetalBehavior> behaviors = new ConditionalWeakTable<IPart, SheetMetalBehavior>();

        /// <summary>Makes the part a sheet-metal part with this behaviour.</summary>
        public SheetMetalBehavior(IPart part, double thickness, double kFactor, double innerRadius)
        {
            Thickness = thickness;
            KFactor = kFactor;
            InnerRadius = innerRadius;
            behaviors.Add(part, this);
        }

        public string BendTable { get; set; }

        public double Thickness { get; set; }

        /// <summary>Where the neutral layer lies, as a ratio of the thickness from the inner face.</summary>
        public double KFactor { get; set; }

        /// <summary>The inner radius of a new bend.</summary>
        public double InnerRadius { get; set; }

        /// <summary>Whether the inner radius is given as a length or as a ratio of the thickness.</summary>
        public ValueDefinition.ValueType InnerRadiusType { get; set; }

        public ValueDefinition InnerRadiusDefinition
        {
            get { return new ValueDefinition(InnerRadiusType == ValueDefinition.ValueType.Absolute ? InnerRadius : InnerRadius / Thickness, InnerRadiusType); }
        }

        public KFactorType KFactorType { get; set; }

        public FlattenFormType FlattenFormType { get; set; }

        /// <summary>The part is no sheet-metal part any more.</summary>
        internal static void Remove(IPart part)
        {
            behaviors.Remove(Occurrence.GetMaster(part));
        }

        /// <summary>The behaviour of the part, or of the part the object belongs to; null for no sheet-metal part.</summary>
        public static ISheetMetalBehavior GetBehavior(IEvaluation eval)
        {
            IPart part = eval as IPart ?? (eval == null ? null : Occurrence.GetMaster(eval).GetParent<IPart>());
            if (part == null)
                return null;
            SheetMetalBehavior behavior;
            behaviors.TryGetValue(Occurrence.GetMaster(part), out behavior);
            return behavior;
        }
    }

    public static class SheetMetalHelper
    {
        /// <summary>Whether the object lies in a sheet-metal part.</summary>
        public static bool IsFoldedSheetMetal(IEvaluation eval)
        {
            return SheetMetalBehavior.GetBehavior(eval) != null;
        }

        /// <summary>Whether the object lies in the flat pattern of a sheet-metal part.</summary>
        public static bool IsUnfoldedSheetMetal(IEvaluation eval)
        {
            IPart part = eval.GetParent<IPart>();
            return part != null && SheetMetalUnfoldInfo.GetUnfoldInfo(part) != null;
        }

        /// <summary>The junction itself, or the junction the face, edge or relief belongs to.</summary>
        public static bool TryGetJunction(IEvaluation eval, out ISheetMetalJunction junction)
        {
            junction = eval as ISheetMetalJunction ?? (eval == null ? null : eval.GetParent<ISheetMetalJunction>());
            return junction != null;
        }

        public static bool TryGetSheetMetalThickness(ISheetMetalJunction junction, out double thickness)
        {
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(junction);
            thickness = behavior == null ? 0 : behavior.Thickness;
            return behavior != null;
        }

        /// <summary>The least inner radius a sheet of that thickness is bent to in one stroke: one thickness.</summary>
        public static double GetMinBendRadius(double thickness)
        {
            return thickness;
        }

        /// <summary>The gap the user's settings leave between overlapping walls of that thickness.</summary>
        public static double GetUserDefinedWallClearance(double thickness)
        {
            return thickness * UserSettings.Default.SheetMetalSettings.WallClearanceRatio;
        }

        public static SheetMetalBendReliefType GetBendReliefType(ISheetMetalJunction junction)
        {
            return Relief(junction).Type;
        }

        /// <summary>The relief's radius, or null when the bend has no relief.</summary>
        public static double? GetBendReliefRadius(ISheetMetalJunction junction)
        {
            SheetMetalBendRelief relief = Relief(junction);
            return relief.Type == SheetMetalBendReliefType.NoRelief ? (double?)null : relief.Radius;
        }

        public static double? GetBendReliefDepth(ISheetMetalJunction junction)
        {
            SheetMetalBendRelief relief = Relief(junction);
            return relief.Type == SheetMetalBendReliefType.NoRelief ? (double?)null : relief.ReliefDepth;
        }

        public static double? GetBendReliefWidth(ISheetMetalJunction junction)
        {
            SheetMetalBendRelief relief = Relief(junction);
            return relief.Type == SheetMetalBendReliefType.NoRelief ? (double?)null : relief.Width;
        }

        private static SheetMetalBendRelief Relief(ISheetMetalJunction junction)
        {
            return ((SheetMetalJunction)Occurrence.GetMaster(junction)).Relief;
        }
    }

    public static class SheetMetalBendHelper
    {
        public enum BendFace
        {
            Inner,
            Outer
        }

        /// <summary>The bend's inner or outer face; false, with the reason, for no sheet-metal part or a junction that is no bend.</summary>
        public static bool TryGetBendFace(ISheetMetalBehavior behavior, ISheetMetalJunction bend, BendFace which, out INominalFace face, out string errorMessage)
        {
            face = null;
            errorMessage = null;
            var junction = (SheetMetalJunction)Occurrence.GetMaster(bend);
            if (behavior == null)
                errorMessage = "The part of " + junction.Name + " is no sheet-metal part.";
            else if (!junction.IsBend)
                errorMessage = junction.Name + " is no bend.";
            else
                face = which == BendFace.Inner ? junction.InnerFace : junction.OuterFace;
            return face != null;
        }
    }

    /// <summary>The K-factor rule for bend allowance and deduction; angles in radians.</summary>
    public static class SheetMetalBendGeometry
    {
        public static bool TryComputeBendArcAngle(ISheetMetalJunction bend, out double angle)
        {
            var junction = (SheetMetalJunction)Occurrence.GetMaster(bend);
            angle = junction.IsBend ? junction.BendAngle : 0;
            return junction.IsBend;
        }

        public static bool TryComputeBendAllowance(ISheetMetalJunction bend, out double bendAllowance, out double bendDeduction)
        {
            bendAllowance = bendDeduction = 0;
            var junction = (SheetMetalJunction)Occurrence.GetMaster(bend);
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(junction);
            if (behavior == null || !junction.IsBend)
                return false;
            return ComputeBendAllowance(behavior, junction.BendAngle, junction.InnerRadius, junction.BendAngle, behavior.Thickness, out bendAllowance, out bendDeduction);
        }

        /// <summary>
        /// The allowance and deduction of a bend through the angle, with the inner radius (or the
        /// behaviour's when null). The reference angle is the one the host's tables are given for;
        /// the stand-in's constant K-factor does not depend on it. False for a bend through 180
        /// degrees or more, whose setback is unbounded.
        /// </summary>
        public static bool ComputeBendAllowance(ISheetMetalBehavior behavior, double referenceAngle, double? innerRadius, double angle, double thickness, out double bendAllowance, out double bendDeduction)
        {
            var sheetMetal = (SheetMetalBehavior)behavior;
            double radius = innerRadius ?? sheetMetal.InnerRadius;
            bendAllowance = angle * (radius + sheetMetal.KFactor * thickness);
            bendDeduction = 2 * OutsideSetback(angle, radius, thickness) - bendAllowance;
            return angle > 0 && angle < Math.PI - Accuracy.AngleAccuracy;
        }

        internal static double OutsideSetback(double angle, double radius, double thickness)
        {
            return Math.Tan(angle / 2) * (radius + thickness);
        }
    }

    public static class SheetMetalJunctionHelper
    {
        /// <summary>The deduction that goes with an allowance the user entered: twice the outside setback less the allowance.</summary>
        public static bool TryComputeBendDeductionOverride(ISheetMetalBehavior behavior, ISheetMetalJunction bend, double bendAllowance, out double bendDeduction)
        {
            bendDeduction = 0;
            var junction = (SheetMetalJunction)Occurrence.GetMaster(bend);
            if (behavior == null || !junction.IsBend || junction.BendAngle >= Math.PI - Accuracy.AngleAccuracy)
                return false;
            bendDeduction = 2 * SheetMetalBendGeometry.OutsideSetback(junction.BendAngle, junction.InnerRadius, behavior.Thickness) - bendAllowance;
            return true;
        }
    }

    public class SheetMetalSettings
    {
        public bool Create2DCorners { get; set; }

        /// <summary>The gap between overlapping walls, as a ratio of the thickness.</summary>
        public double WallClearanceRatio { get; set; } = 0.1;
    }
}

namespace OblaLio.UserInterface
{
    using OblaLio.SheetMetal;

    public static class SheetMetalManager
    {
        /// <summary>The corner relief types the user has hidden from the lists.</summary>
        public static ICollection<SheetMetalCornerReliefType> HiddenCornerReliefs { get; } = new List<SheetMetalCornerReliefType>();

        public static bool IsCornerReliefShown(SheetMetalCornerReliefType type)
        {
            return !HiddenCornerReliefs.Contains(type);
        }
    }
}

namespace OblaLio.Commands.SheetMetal
{
    public static class SheetMetalCommandHelper
    {
        /// <summary>The relief a bend gets when its junction type is changed.</summary>
        public static SheetMetalBendReliefType DefaultBendReliefType { get; set; } = SheetMetalBendReliefType.Rounded;
    }

    /// <summary>The relief values to change; a null part is left as it is.</summary>
    public class SheetMetalBendReliefInfo
    {
        public static SheetMetalBendReliefInfo Create(SheetMetalBendReliefType? type = null)
        {
            return new SheetMetalBendReliefInfo { Type = type };
        }

        public SheetMetalBendReliefType? Type { get; set; }

        public double? Radius { get; set; }

        public double? Depth { get; set; }

        public double? Width { get; set; }
    }

    /// <summary>
    /// Base of the sheet-metal commands: each changes the masters of its junctions in Apply.
    /// Lengths are read in the units of the context, and given in metres.
    /// </summary>
    public class ModifySheetMetalPropertiesCommand : ICommand
    {
        /// <summary>The sheet-metal values of a part to change; a null one is left as it is.</summary>
        public class Parameters
        {
            public double? Thickness { get; set; }

            public double? KFactor { get; set; }

            public KFactorType? KFactorType { get; set; }

            public FlattenFormType? FlattenFormType { get; set; }

            public ValueDefinition InnerRadius { get; set; }
        }

        protected ModifySheetMetalPropertiesCommand(string name, ICollection<ISheetMetalJunction> junctions)
        {
            Name = name;
            this.junctions = junctions;
        }

        /// <summary>Changes the part's sheet-metal values.</summary>
        public ModifySheetMetalPropertiesCommand(InteractionWindow window, IPart part, Parameters parameters)
            : this("Modify Sheet Metal Properties", new ISheetMetalJunction[0])
        {
            this.part = part;
            this.parameters = parameters;
        }

        private readonly ICollection<ISheetMetalJunction> junctions;
        private readonly IPart part;
        private readonly Parameters parameters;

        public string Name { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public virtual void Apply()
        {
            foreach (ISheetMetalJunction junction in junctions)
                Modify((SheetMetalJunction)Occurrence.GetMaster(junction));
            var behavior = (SheetMetalBehavior)SheetMetalBehavior.GetBehavior(part);
            if (behavior == null || parameters == null)
                return;
            behavior.Thickness = parameters.Thickness ?? behavior.Thickness;
            behavior.KFactor = parameters.KFactor ?? behavior.KFactor;
            behavior.KFactorType = parameters.KFactorType ?? behavior.KFactorType;
            behavior.FlattenFormType = parameters.FlattenFormType ?? behavior.FlattenFormType;
            if (parameters.InnerRadius != null)
            {
                behavior.InnerRadiusType = parameters.InnerRadius.Type;
                behavior.InnerRadius = parameters.InnerRadius.Type == ValueDefinition.ValueType.Absolute ? parameters.InnerRadius.Value : parameters.InnerRadius.Value * behavior.Thickness;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        protected virtual void Modify(SheetMetalJunction junction)
        {
        }

        /// <summary>A length of zero or more, with or without the unit symbol.</summary>
        public static bool TryParseLengthArgument(IHasUnits context, string text, out double length)
        {
            return Length.Parse(text, context == null ? Units.Default : context.Units, out length) && length >= 0;
        }

        public static bool TryParseLengthArgument(IHasUnits context, string text, out double? length)
        {
            double value;
            bool parsed = TryParseLengthArgument(context, text, out value);
            length = parsed ? value : (double?)null;
            return parsed;
        }
    }

    public class ModifySheetMetalBendRadiusCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double? radius;
        private readonly int? steps;

        /// <summary>Sets the inner radius, or the number of steps, or both; a null part is left as it is.</summary>
        public ModifySheetMetalBendRadiusCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double? radius, int? steps = null)
            : base("Modify Bend Radius", junctions)
        {
            this.radius = radius;
            this.steps = steps;
        }

        /// <summary>A bend in one step keeps no steps; one in n steps turns through an n-th of its angle in each.</summary>
        protected override void Modify(SheetMetalJunction junction)
        {
            if (steps < 1)
                throw new CommandException("A bend is made in one step or more.");
            if (radius.HasValue)
                junction.InnerRadius = radius.Value;
            if (steps.HasValue)
            {
                junction.BendSteps.Clear();
                for (int i = 0; steps.Value > 1 && i < steps.Value; i++)
                    junction.BendSteps.Add(junction.BendAngle / steps.Value);
            }
        }
    }

    public class ModifySheetMetalBendAllowanceCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double? bendAllowance;

        /// <summary>Overrides the bend allowance; null goes back to the computed one.</summary>
        public ModifySheetMetalBendAllowanceCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double? bendAllowance)
            : base("Modify Bend Allowance", junctions)
        {
            this.bendAllowance = bendAllowance;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.OverrideBendAllowance = bendAllowance;
        }
    }

    public class ModifySheetMetalBendDeductionCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double? bendDeduction;
        private readonly ICollection<ISheetMetalBase> features = EmptyCollection<ISheetMetalBase>.Default;

        /// <summary>Overrides the bend deduction of hems, hinges or joggles; null goes back to the computed one.</summary>
        public ModifySheetMetalBendDeductionCommand(InteractionWindow window, ICollection<ISheetMetalBase> features, double? bendDeduction)
            : this(window, EmptyCollection<ISheetMetalJunction>.Default, bendDeduction)
        {
            this.features = features;
        }

        public override void Apply()
        {
            base.Apply();
            foreach (ISheetMetalBase feature in features)
                ((ISheetMetalBendOverrides)Occurrence.GetMaster(feature)).BendDeductionOverride = bendDeduction;
        }

        /// <summary>Overrides the bend allowance with the one that gives this deduction; null goes back to the computed one.</summary>
        public ModifySheetMetalBendDeductionCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double? bendDeduction)
            : base("Modify Bend Deduction", junctions)
        {
            this.bendDeduction = bendDeduction;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(junction);
            if (bendDeduction.HasValue && behavior == null)
                throw new CommandException(junction.Name + " is in no sheet-metal part.");
            junction.OverrideBendAllowance = bendDeduction.HasValue
                ? 2 * SheetMetalBendGeometry.OutsideSetback(junction.BendAngle, junction.InnerRadius, behavior.Thickness) - bendDeduction.Value
                : (double?)null;
        }
    }

    public class ModifySheetMetalBendVeeDieWidthCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double? width;

        /// <summary>Sets the vee-die width; null clears it.</summary>
        public ModifySheetMetalBendVeeDieWidthCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double? width)
            : base("Modify Vee Die Width", junctions)
        {
            this.width = width;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.VeeDieWidth = width;
        }
    }

    public class ModifySheetMetalJunctionAngleCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double angle;

        /// <summary>
        /// Sets the angle the bends turn through, in radians, more than 0 and up to 180 degrees.
        /// The secondary selection names the walls to hold still; the stand-in moves no walls.
        /// </summary>
        public ModifySheetMetalJunctionAngleCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double angle, ICollection<IEvaluation> secondarySelection)
            : base("Modify Bend Angle", junctions)
        {
            this.angle = angle;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            if (angle <= Accuracy.AngleAccuracy || angle > Math.PI + Accuracy.AngleAccuracy)
                throw new CommandException("A bend turns through more than 0 and up to 180 degrees.");
            junction.BendAngle = angle;
        }
    }

    public class ModifySheetMetalJunctionOverlapProportionCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double proportion;

        public ModifySheetMetalJunctionOverlapProportionCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double proportion)
            : base("Modify Overlap Proportion", junctions)
        {
            this.proportion = proportion;
        }

        /// <summary>A percentage from 0 to 100, with or without the percent sign, read as a proportion from 0 to 1.</summary>
        public static bool TryParseProportionArgument(string text, out double proportion)
        {
            return Percentage.Parse(text, out proportion) && proportion >= 0 && proportion <= 1;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.OverlapProportion = proportion;
        }
    }

    public class ModifySheetMetalJunctionGapCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly double gap;

        public ModifySheetMetalJunctionGapCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, double gap)
            : base("Modify Junction Gap", junctions)
        {
            this.gap = gap;
        }

        /// <summary>A gap of zero or more that is less than the sheet thickness of every junction.</summary>
        public static bool TryParseLengthArgument(ICollection<ISheetMetalJunction> junctions, IHasUnits context, string text, out double gap)
        {
            if (!TryParseLengthArgument(context, text, out gap))
                return false;
            foreach (ISheetMetalJunction junction in junctions)
            {
                double thickness;
                if (SheetMetalHelper.TryGetSheetMetalThickness(junction, out thickness) && gap >= thickness)
                    return false;
            }
            return true;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.JunctionGap = gap;
        }
    }

    public class ModifySheetMetalBendReliefCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly SheetMetalBendReliefInfo info;

        public ModifySheetMetalBendReliefCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, SheetMetalBendReliefInfo info)
            : base("Modify Bend Relief", junctions)
        {
            this.info = info;
        }

        /// <summary>Changes the reliefs, through the junctions they belong to.</summary>
        public ModifySheetMetalBendReliefCommand(InteractionWindow window, ICollection<ISheetMetalBendRelief> reliefs, SheetMetalBendReliefInfo info)
            : this(window, reliefs.Select(relief => (ISheetMetalJunction)relief.Parent).ToList(), info)
        {
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            SheetMetalBendRelief relief = junction.Relief;
            relief.Type = info.Type ?? relief.Type;
            relief.Radius = info.Radius ?? relief.Radius;
            relief.ReliefDepth = info.Depth ?? relief.ReliefDepth;
            relief.Width = info.Width ?? relief.Width;
        }
    }

    public class ModifySheetMetalJunctionCommand : ModifySheetMetalPropertiesCommand
    {
        private readonly SheetMetalJunctionType type;
        private readonly SheetMetalBendReliefType reliefType;

        /// <summary>Changes the junctions to the type, and gives them the relief type; the stand-in has no edges to rebuild them at.</summary>
        public ModifySheetMetalJunctionCommand(IInteractionContext context, GeometryCommandOptions options, ICollection<ISheetMetalJunction> junctions,
            ICollection<INominalEdge> edges, SheetMetalJunctionType type, SheetMetalBendReliefType reliefType, PullResults pullResults)
            : base("Modify Junction", junctions)
        {
            this.type = type;
            this.reliefType = reliefType;
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.Type = type;
            junction.Relief.Type = reliefType;
        }
    }

    public class CreateSheetMetalJunctionCommand : ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly SheetMetalJunctionType type;
        private readonly SheetMetalBendReliefType reliefType;

        /// <summary>
        /// Makes a junction of the type at each of the faces or edges, folded square with the
        /// behaviour's inner radius. The stand-in draws no corners, 2D or other.
        /// </summary>
        public CreateSheetMetalJunctionCommand(IInteractionContext context, GeometryCommandOptions options, ICollection<IEvaluation> evals,
            SheetMetalJunctionType type, SheetMetalBendReliefType reliefType, PullResults pullResults, bool create2DCorners, bool select)
        {
            this.evals = evals;
            this.type = type;
            this.reliefType = reliefType;
        }

        public string Name
        {
            get { return "Create Junction"; }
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
            foreach (IEvaluation eval in evals)
            {
                var part = eval.GetParent<IPart>();
                var behavior = SheetMetalBehavior.GetBehavior(part) as SheetMetalBehavior;
                if (behavior == null)
                    throw new CommandException(eval.Moniker + " is in no sheet-metal part.");
                var junction = new SheetMetalJunction((Document)eval.Context.Document, "Junction", part, type, behavior.InnerRadius, Math.PI / 2);
                junction.Relief.Type = reliefType;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    public class RemoveSheetMetalJunctionCommand : ModifySheetMetalPropertiesCommand
    {
        /// <summary>Removes the junctions; the stand-in has no walls to heal, whatever the flag.</summary>
        public RemoveSheetMetalJunctionCommand(InteractionWindow window, ICollection<ISheetMetalJunction> junctions, bool healWalls)
            : base("Remove Junction", junctions)
        {
        }

        protected override void Modify(SheetMetalJunction junction)
        {
            junction.Delete();
            junction.Relief.Delete();
        }
    }
}

// Also used by analysis mesh (IPart) and by other areas (model, selection, numbers, collections,
// geometry, geometry commands, modeler wrappers).
namespace OblaLio
{
    using OblaLio.SheetMetal;

    /// <summary>The user's settings; in namespace OblaLio, where the sheet-metal and clip-view files both see it.</summary>
    public class UserSettings
    {
        public static UserSettings Default { get; } = new UserSettings();

        public SheetMetalSettings SheetMetalSettings { get; } = new SheetMetalSettings();

        /// <summary>Whether the clip volume clips the selection too.</summary>
        public bool ClipViewClipSelection { get; set; }
    }

    public static class StringHelper
    {
        /// <summary>The object's text; empty for null.</summary>
        public static string SafeToString(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>Writes a failed conversion to the host's log.</summary>
        public static void LogSevereConversionError(object value, Type type, CultureInfo culture, Exception ex)
        {
            Trace.TraceError("Cannot convert '{0}' to {1} ({2}): {3}", value, type, culture, ex);
        }

        /// <summary>The value as its type converter writes it for the invariant culture; an enum value's name.</summary>
        public static string ConvertToInvariantString(object value)
        {
            return System.ComponentModel.TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
        }
    }
}

namespace OblaLio.UserInterface
{
    public interface IHasSelection
    {
        ICollection<IEvaluation> Selection { get; }

        ICollection<IEvaluation> SecondarySelection { get; }
    }
}

namespace OblaLio.Commands
{
    public static class SetSelectionCommand
    {
        /// <summary>While set, a selection is not checked against the document.</summary>
        public static Flag SuspendValidation { get; } = new Flag(false);
    }
}

namespace OblaLio.Collections
{
    /// <summary>A live view of a collection as a collection of a base type of its items.</summary>
    public class CollectionConverter<TInput, TOutput> : ICollection<TOutput> where TInput : TOutput
    {
        private readonly ICollection<TInput> items;

        public CollectionConverter(ICollection<TInput> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void Add(TOutput item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(TOutput item)
        {
            return item is TInput && items.Contains((TInput)item);
        }

        public void CopyTo(TOutput[] array, int arrayIndex)
        {
            foreach (TInput item in items)
                array[arrayIndex++] = item;
        }

        public bool Remove(TOutput item)
        {
            throw new NotSupportedException();
        }

        public IEnumerator<TOutput> GetEnumerator()
        {
            foreach (TInput item in items)
                yield return item;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace OblaLio.Geometry
{
    public interface IHasRadius
    {
        double Radius { get; }
    }

    public interface IHasRadiusGeometry : IHasRadius
    {
    }

    public class Cylinder : IHasRadiusGeometry
    {
        public Cylinder(double radius)
        {
            Radius = radius;
        }

        public double Radius { get; set; }
    }
}

namespace OblaLio.Commands
{
    /// <summary>The options of a geometry command; the stand-in has no geometry for them to act on.</summary>
    public class GeometryCommandOptions
    {
        public GeometryCommandOptions(params bool[] flags)
        {
        }
    }

    /// <summary>What a geometry command pulled; the stand-in pulls no geometry.</summary>
    public class PullResults
    {
    }
}

namespace OblaLio.Modeler.Wrappers
{
    public static class SheetWrapper
    {
        /// <summary>The radius of the face half-way along it; false for a face without one.</summary>
        public static bool GetMidRadius(Face face, out double radius)
        {
            var geometry = face.GetGeometry<IHasRadiusGeometry>();
            radius = geometry == null ? 0 : geometry.Radius;
            return geometry != null;
        }
    }
}
