// Stand-in for the CAD host's sheet-metal features (OblaLio.SheetMetal, OblaLio.Commands.SheetMetal):
// beads, corner reliefs, forms, gussets, hems, hinges, joggles, markers, notches, panel bends and
// tabs of a sheet-metal part, with their parameters (lengths in metres, angles in radians, texts),
// and the commands that the panel runs on them, as plain in-memory objects. A command changes the
// masters of the features it is given. Hems, hinges and joggles bend: their allowance follows the
// K-factor rule, allowance = angle x (radius + K x thickness), and deduction = 2 x setback -
// allowance, the setback being tan(angle / 2) x (radius + thickness) up to 90 degrees and
// radius + thickness past it.
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.SheetMetal
{
    /// <summary>An object whose values are kept as parameters, keyed by the parameter's type.</summary>
    public interface ISheetMetalObjectWithParameters<TParameter> : IEvaluation
    {
        IReadOnlyDictionary<TParameter, ISheetMetalObjectParameterValue> Parameters { get; }
    }

    public interface ISheetMetalObjectStringParameterValue : ISheetMetalObjectParameterValue
    {
        string Value { get; }
    }

    public class SheetMetalObjectLengthParameterValue : ISheetMetalObjectNumericParameterValue
    {
        public SheetMetalObjectLengthParameterValue(double value)
        {
            Value = value;
        }

        /// <summary>The length in metres.</summary>
        public double Value { get; private set; }

        public string Format(IUnits units)
        {
            return Length.Format(Value, units);
        }
    }

    public class SheetMetalObjectAngleParameterValue : ISheetMetalObjectNumericParameterValue
    {
        public SheetMetalObjectAngleParameterValue(double value)
        {
            Value = value;
        }

        /// <summary>The angle in radians.</summary>
        public double Value { get; private set; }

        public string Format(IUnits units)
        {
            return Angle.Format(Value, units);
        }
    }

    public class SheetMetalObjectStringParameterValue : ISheetMetalObjectStringParameterValue
    {
        public SheetMetalObjectStringParameterValue(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public enum SheetMetalBeadType
    {
        Circular
    }

    public enum SheetMetalBeadParameterType
    {
        Radius,
        Height,
        RoundRadius
    }

    public enum SheetMetalBendReliefParameterType
    {
        Radius,
        Width,
        Depth
    }

    public enum SheetMetalCornerReliefParameterType
    {
        Offset,
        Diameter,
        Width,
        Height,
        L1,
        L2
    }

    public enum SheetMetalGussetParameterType
    {
        Angle,
        Depth,
        Width,
        Radius,
        RoundRadius
    }

    public enum SheetMetalHemType
    {
        SimpleHem,
        UBendHem,
        TeardropHem,
        Rolled
    }

    public enum SheetMetalHemParameterType
    {
        Gap,
        Height,
        Length,
        RadialHoleDiameter
    }

    public enum SheetMetalHingeParameterType
    {
        PinDiameter,
        Pitch,
        KnuckleLength,
        EndPlay,
        PaintClearance
    }

    public enum SheetMetalNotchType
    {
        Square,
        Rectangular,
        SymmetricBevel,
        AsymmetricBevel,
        Radius
    }

    public enum SheetMetalNotchParameterType
    {
        Radius,
        ReliefWidth,
        ReliefL1,
        ReliefL2
    }

    public enum SheetMetalPanelBendParameterType
    {
        Angle,
        Radius,
        Height,
        FlatLength
    }

    public enum SheetMetalTabType
    {
        Straight,
        Beveled
    }

    /// <summary>How far a tab reaches over the wall it goes into.</summary>
    public enum SheetMetalTabOverlap
    {
        Full,
        PartialOneSided,
        PartialTwoSided
    }

    public enum SheetMetalTabParameterType
    {
        Length,
        Space,
        Clearance1,
        Height,
        Clearance2,
        RoundRadius,
        ChamferDistance
    }

    /// <summary>
    /// Base of the stand-in's sheet-metal features: an object of a part whose sizes are kept as
    /// parameters. A number is kept as an angle for the parameters IsAngle names, else as a length.
    /// </summary>
    public abstract class SheetMetalFeature<TParameter> : Evaluation, ISheetMetalObjectWithParameters<TParameter>
    {
        private readonly Dictionary<TParameter, ISheetMetalObjectParameterValue> parameters = new Dictionary<TParameter, ISheetMetalObjectParameterValue>();

        protected SheetMetalFeature(Document document, string name, IPart part)
            : base(document, name)
        {
            Parent = part;
        }

        public IReadOnlyDictionary<TParameter, ISheetMetalObjectParameterValue> Parameters
        {
            get { return parameters; }
        }

        public void SetParameter(TParameter type, double value)
        {
            SetParameter(type, IsAngle(type) ? (ISheetMetalObjectParameterValue)new SheetMetalObjectAngleParameterValue(value) : new SheetMetalObjectLengthParameterValue(value));
        }

        public void SetParameter(TParameter type, ISheetMetalObjectParameterValue value)
        {
            parameters[type] = value;
        }

        /// <summary>The number a parameter holds, or null when the feature has no such parameter.</summary>
        public double? GetNumber(TParameter type)
        {
            ISheetMetalObjectParameterValue value;
            return parameters.TryGetValue(type, out value) ? ((ISheetMetalObjectNumericParameterValue)value).Value : (double?)null;
        }

        protected virtual bool IsAngle(TParameter type)
        {
            return false;
        }
    }

    /// <summary>The overrides that the bend allowance and bend deduction commands write on hems, hinges and joggles.</summary>
    internal interface ISheetMetalBendOverrides
    {
        double? BendAllowanceOverride { get; set; }

        double? BendDeductionOverride { get; set; }
    }

    /// <summary>The K-factor rule for the bends of hems, hinges and joggles (see the top of the file).</summary>
    internal static class SheetMetalFeatureBend
    {
        public static void Compute(IEvaluation feature, double angle, double radius, out double allowance, out double deduction)
        {
            allowance = deduction = 0;
            var behavior = SheetMetalBehavior.GetBehavior(feature) as SheetMetalBehavior;
            if (behavior == null)
                return;
            allowance = angle * (radius + behavior.KFactor * behavior.Thickness);
            double setback = angle <= Math.PI / 2 ? Math.Tan(angle / 2) * (radius + behavior.Thickness) : radius + behavior.Thickness;
            deduction = 2 * setback - allowance;
        }
    }

    public class SheetMetalBead : SheetMetalFeature<SheetMetalBeadParameterType>, ISheetMetalBead
    {
        public SheetMetalBead(Document document, string name, IPart part, SheetMetalBeadType type)
            : base(document, name, part)
        {
            Type = type;
        }

        public SheetMetalBeadType Type { get; set; }
    }

    /// <summary>A relief cut at a corner where walls meet.</summary>
    public class SheetMetalCornerRelief : SheetMetalFeature<SheetMetalCornerReliefParameterType>, ISheetMetalCornerRelief
    {
        public SheetMetalCornerRelief(Document document, string name, IPart part, SheetMetalCornerReliefType type, SheetMetalReliefReferenceType reference)
            : base(document, name, part)
        {
            Type = type;
            Reference = reference;
        }

        public SheetMetalCornerReliefType Type { get; set; }

        public SheetMetalReliefReferenceType Reference { get; set; }

        /// <summary>The offset parameter, or null when the relief has none.</summary>
        public double? Offset
        {
            get { return GetNumber(SheetMetalCornerReliefParameterType.Offset); }
        }

        /// <summary>Whether the relief is cut in the flat pattern only.</summary>
        public bool Is2DCorner { get; set; }

        /// <summary>
        /// The parameters a 2D corner relief of the type needs: a circular one a diameter, a square
        /// one a width, a rectangular one L1 and L2, an oblong one a width and L1, a triangular one a
        /// width and a height, the others none; and an offset when it is placed from the corner.
        /// </summary>
        public static ICollection<SheetMetalCornerReliefParameterType> GetRequiredParameterTypes(SheetMetalCornerReliefType type, SheetMetalReliefReferenceType reference)
        {
            var required = new List<SheetMetalCornerReliefParameterType>();
            if (reference == SheetMetalReliefReferenceType.Corner)
                required.Add(SheetMetalCornerReliefParameterType.Offset);
            switch (type)
            {
                case SheetMetalCornerReliefType.Circular:
                    required.Add(SheetMetalCornerReliefParameterType.Diameter);
                    break;
                case SheetMetalCornerReliefType.Square:
                    required.Add(SheetMetalCornerReliefParameterType.Width);
                    break;
                case SheetMetalCornerReliefType.Rectangular:
                    required.AddRange(new[] { SheetMetalCornerReliefParameterType.L1, SheetMetalCornerReliefParameterType.L2 });
                    break;
                case SheetMetalCornerReliefType.Oblong:
                    required.AddRange(new[] { SheetMetalCornerReliefParameterType.Width, SheetMetalCornerReliefParameterType.L1 });
                    break;
                case SheetMetalCornerReliefType.Triangular:
                    required.AddRange(new[] { SheetMetalCornerReliefParameterType.Width, SheetMetalCornerReliefParameterType.Height });
                    break;
            }
            return required;
        }
    }

    /// <summary>
    /// A formed feature: its type, shape and parameters, and the bend allowance the user entered,
    /// which is kept beside the parameters and read as the OverrideBendAllowance parameter.
    /// </summary>
    public class SheetMetalForm : SheetMetalFeature<SheetMetalFormParameterType>, ISheetMetalForm
    {
        public SheetMetalForm(Document document, string name, IPart part, SheetMetalFormType type, SheetMetalFormShape shape)
            : base(document, name, part)
        {
            Type = type;
            Shape = shape;
        }

        public SheetMetalFormType Type { get; set; }

        public SheetMetalFormShape Shape { get; set; }

        public double? OverrideBendAllowance { get; set; }

        IPart ISheetMetalForm.Parent
        {
            get { return (IPart)Parent; }
        }

        public bool TryGetParameter(SheetMetalFormParameterType type, out ISheetMetalObjectParameterValue value)
        {
            if (type == SheetMetalFormParameterType.OverrideBendAllowance)
            {
                value = OverrideBendAllowance.HasValue ? new SheetMetalObjectLengthParameterValue(OverrideBendAllowance.Value) : null;
                return value != null;
            }
            return Parameters.TryGetValue(type, out value);
        }

        protected override bool IsAngle(SheetMetalFormParameterType type)
        {
            return type == SheetMetalFormParameterType.Rotation || type == SheetMetalFormParameterType.BendAngle;
        }
    }

    /// <summary>The thread sizes that forms can punch, with the diameter of the hole each needs, in metres.</summary>
    public class SheetMetalFormThreadTable
    {
        public static SheetMetalFormThreadTable Instance { get; } = new SheetMetalFormThreadTable();

        public IDictionary<string, double> ThreadPunchTable { get; } = new Dictionary<string, double>
        {
            { "M3", 0.0025 },
            { "M4", 0.0033 },
            { "M5", 0.0042 },
            { "M6", 0.005 }
        };
    }

    public static class SheetMetalFormEnumHelper
    {
        /// <summary>The name of the value in words: "OuterRadius" is "Outer Radius".</summary>
        public static string ConvertToString(SheetMetalFormParameterType value)
        {
            return Words(value);
        }

        public static string ConvertToString(SheetMetalFormType value)
        {
            return Words(value);
        }

        public static string ConvertToString(SheetMetalFormShape value)
        {
            return Words(value);
        }

        private static string Words(Enum value)
        {
            return System.Text.RegularExpressions.Regex.Replace(value.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }
    }

    public class SheetMetalGusset : SheetMetalFeature<SheetMetalGussetParameterType>, ISheetMetalGusset
    {
        public SheetMetalGusset(Document document, string name, IPart part, SheetMetalGussetType type)
            : base(document, name, part)
        {
            Type = type;
        }

        public SheetMetalGussetType Type { get; set; }

        public double? Width
        {
            get { return GetNumber(SheetMetalGussetParameterType.Width); }
        }

        public double? Radius
        {
            get { return GetNumber(SheetMetalGussetParameterType.Radius); }
        }

        public double? Angle
        {
            get { return GetNumber(SheetMetalGussetParameterType.Angle); }
        }

        public double? Depth
        {
            get { return GetNumber(SheetMetalGussetParameterType.Depth); }
        }

        public double? RoundRadius
        {
            get { return GetNumber(SheetMetalGussetParameterType.RoundRadius); }
        }

        protected override bool IsAngle(SheetMetalGussetParameterType type)
        {
            return type == SheetMetalGussetParameterType.Angle;
        }
    }

    /// <summary>A hem: an edge folded back through 180 degrees, at an inner radius of half its gap.</summary>
    public class SheetMetalHem : SheetMetalFeature<SheetMetalHemParameterType>, ISheetMetalHem, ISheetMetalBendOverrides
    {
        public SheetMetalHem(Document document, string name, IPart part, SheetMetalHemType type)
            : base(document, name, part)
        {
            Type = type;
        }

        public SheetMetalHemType Type { get; set; }

        /// <summary>Whether the hem runs on along the edges that meet it.</summary>
        public bool IsContinuous { get; set; }

        public double? BendAllowanceOverride { get; set; }

        public double? BendDeductionOverride { get; set; }

        public double BendAllowance
        {
            get { return Bend(true); }
        }

        public double BendDeduction
        {
            get { return Bend(false); }
        }

        public static bool IsContinuousHem(ISheetMetalHem hem)
        {
            return ((SheetMetalHem)Occurrence.GetMaster(hem)).IsContinuous;
        }

        private double Bend(bool allowance)
        {
            double bendAllowance, bendDeduction;
            SheetMetalFeatureBend.Compute(this, Math.PI, (GetNumber(SheetMetalHemParameterType.Gap) ?? 0) / 2, out bendAllowance, out bendDeduction);
            return allowance ? bendAllowance : bendDeduction;
        }
    }

    /// <summary>A hinge: knuckles that wrap through 270 degrees around a pin, at an inner radius of half the pin's diameter.</summary>
    public class SheetMetalHinge : SheetMetalFeature<SheetMetalHingeParameterType>, ISheetMetalHinge, ISheetMetalBendOverrides
    {
        public SheetMetalHinge(Document document, string name, IPart part)
            : base(document, name, part)
        {
        }

        public double? BendAllowanceOverride { get; set; }

        public double? BendDeductionOverride { get; set; }

        public double BendAllowance
        {
            get { return Bend(true); }
        }

        public double BendDeduction
        {
            get { return Bend(false); }
        }

        private double Bend(bool allowance)
        {
            double bendAllowance, bendDeduction;
            SheetMetalFeatureBend.Compute(this, 1.5 * Math.PI, (GetNumber(SheetMetalHingeParameterType.PinDiameter) ?? 0) / 2, out bendAllowance, out bendDeduction);
            return allowance ? bendAllowance : bendDeduction;
        }
    }

    /// <summary>
    /// A joggle: a wall offset by its height through two bends at its angle. A joggle formed with
    /// an inner radius has bend faces (its neutral faces); a sharp one has neither. A joggle whose
    /// two bends turn through different angles has no one angle (null).
    /// </summary>
    public class SheetMetalJoggle : Evaluation, ISheetMetalJoggle, ISheetMetalBendOverrides
    {
        private readonly List<INominalFace> neutralFaces = new List<INominalFace>();
        private double? innerRadius;

        public SheetMetalJoggle(Document document, string name, IPart part, double height, double? angle, double? innerRadius)
            : base(document, name)
        {
            Parent = part;
            Height = height;
            Angle = angle;
            InnerRadius = innerRadius;
        }

        public double Height { get; set; }

        public double? Angle { get; set; }

        /// <summary>
        /// The inner radius of the bends; giving one to a sharp joggle gives it its two bend faces
        /// (the stand-in keeps no surface for them).
        /// </summary>
        public double? InnerRadius
        {
            get { return innerRadius; }
            set
            {
                innerRadius = value;
                if (value.HasValue && neutralFaces.Count == 0)
                    neutralFaces.AddRange(new INominalFace[] { new NominalFace(this, null), new NominalFace(this, null) });
            }
        }

        public double? BendAllowanceOverride { get; set; }

        public double? BendDeductionOverride { get; set; }

        public double BendAllowance
        {
            get { return Bend(true); }
        }

        public double BendDeduction
        {
            get { return Bend(false); }
        }

        public static bool TryGetJoggleRadius(ISheetMetalJoggle joggle, out double radius)
        {
            double? value = ((SheetMetalJoggle)Occurrence.GetMaster(joggle)).InnerRadius;
            radius = value ?? 0;
            return value.HasValue;
        }

        public static bool TryGetJoggleAngle(ISheetMetalJoggle joggle, out double angle)
        {
            double? value = ((SheetMetalJoggle)Occurrence.GetMaster(joggle)).Angle;
            angle = value ?? 0;
            return value.HasValue;
        }

        public static bool TryGetJoggleHeight(ISheetMetalJoggle joggle, out double height)
        {
            height = ((SheetMetalJoggle)Occurrence.GetMaster(joggle)).Height;
            return true;
        }

        public static ICollection<INominalFace> FindNeutralFaces(ISheetMetalJoggle joggle)
        {
            return ((SheetMetalJoggle)Occurrence.GetMaster(joggle)).neutralFaces.ToList();
        }

        private double Bend(bool allowance)
        {
            double bendAllowance, bendDeduction;
            SheetMetalFeatureBend.Compute(this, Angle ?? 0, InnerRadius ?? 0, out bendAllowance, out bendDeduction);
            return allowance ? bendAllowance : bendDeduction;
        }
    }

    /// <summary>A marker laid on a sheet-metal part.</summary>
    public class SheetMetalMarker : Evaluation, ISheetMetalMarker
    {
        public SheetMetalMarker(Document document, string name, IPart part)
            : base(document, name)
        {
            Parent = part;
        }
    }

    public class SheetMetalNotch : SheetMetalFeature<SheetMetalNotchParameterType>, ISheetMetalNotch
    {
        public SheetMetalNotch(Document document, string name, IPart part, SheetMetalNotchType type)
            : base(document, name, part)
        {
            Type = type;
        }

        public SheetMetalNotchType Type { get; set; }
    }

    public class SheetMetalPanelBend : SheetMetalFeature<SheetMetalPanelBendParameterType>, ISheetMetalPanelBend
    {
        public SheetMetalPanelBend(Document document, string name, IPart part)
            : base(document, name, part)
        {
        }

        protected override bool IsAngle(SheetMetalPanelBendParameterType type)
        {
            return type == SheetMetalPanelBendParameterType.Angle;
        }
    }

    /// <summary>A tab of one wall that goes into a slot of another; each wall has its frame.</summary>
    public class SheetMetalTab : SheetMetalFeature<SheetMetalTabParameterType>, ISheetMetalTab
    {
        public SheetMetalTab(Document document, string name, IPart part, SheetMetalTabType type, SheetMetalTabOverlap overlap, IFrame frame1, IFrame frame2)
            : base(document, name, part)
        {
            Type = type;
            Overlap = overlap;
            Frame1 = frame1;
            Frame2 = frame2;
        }

        public SheetMetalTabType Type { get; set; }

        public SheetMetalTabOverlap Overlap { get; set; }

        public IFrame Frame1 { get; private set; }

        public IFrame Frame2 { get; private set; }

        /// <summary>Whether the tab is a T-tab, made by an older version.</summary>
        public bool IsTTab { get; set; }

        /// <summary>The number of the tab's parameter; false, with 0, when the tab has none.</summary>
        public static bool TryGetTabParameter(ISheetMetalTab tab, SheetMetalTabParameterType type, out double value)
        {
            double? number = ((SheetMetalTab)Occurrence.GetMaster(tab)).GetNumber(type);
            value = number ?? 0;
            return number.HasValue;
        }
    }

    public static class SheetMetalTabHelper
    {
        public static bool IsSheetMetalTTab(ISheetMetalTab tab)
        {
            return ((SheetMetalTab)Occurrence.GetMaster(tab)).IsTTab;
        }
    }
}

namespace OblaLio
{
    public interface ISheetMetalBead : ISheetMetalObjectWithParameters<SheetMetalBeadParameterType>
    {
        SheetMetalBeadType Type { get; }
    }

    public interface ISheetMetalCornerRelief : ISheetMetalObjectWithParameters<SheetMetalCornerReliefParameterType>
    {
        SheetMetalCornerReliefType Type { get; }

        SheetMetalReliefReferenceType Reference { get; }

        double? Offset { get; }

        bool Is2DCorner { get; }
    }

    public interface ISheetMetalGusset : ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>
    {
        SheetMetalGussetType Type { get; }

        double? Width { get; }

        double? Radius { get; }

        double? Angle { get; }

        double? Depth { get; }

        double? RoundRadius { get; }
    }

    /// <summary>A feature that bends: its computed bend allowance and deduction, and the overrides the user entered.</summary>
    public interface ISheetMetalBase : IEvaluation
    {
        double BendAllowance { get; }

        double BendDeduction { get; }

        double? BendAllowanceOverride { get; }

        double? BendDeductionOverride { get; }
    }

    public interface ISheetMetalHem : ISheetMetalObjectWithParameters<SheetMetalHemParameterType>, ISheetMetalBase
    {
        SheetMetalHemType Type { get; }
    }

    public interface ISheetMetalHinge : ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>, ISheetMetalBase
    {
    }

    public interface ISheetMetalJoggle : ISheetMetalBase
    {
    }

    public interface ISheetMetalMarker : IEvaluation
    {
    }

    public interface ISheetMetalNotch : ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>
    {
        SheetMetalNotchType Type { get; }
    }

    public interface ISheetMetalPanelBend : ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>
    {
    }

    public interface ISheetMetalTab : ISheetMetalObjectWithParameters<SheetMetalTabParameterType>
    {
        SheetMetalTabType Type { get; }

        SheetMetalTabOverlap Overlap { get; }

        IFrame Frame1 { get; }

        IFrame Frame2 { get; }
    }
}

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>Base of the feature commands: each changes the masters of its features in Apply.</summary>
    public abstract class ModifySheetMetalFeatureCommand<T> : ICommand where T : class
    {
        private readonly ICollection<T> features;

        protected ModifySheetMetalFeatureCommand(string name, ICollection<T> features)
        {
            Name = name;
            this.features = features;
        }

        public string Name { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (T feature in features)
                Modify(Occurrence.GetMaster(feature));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        protected abstract void Modify(T feature);

        /// <summary>Sets each parameter to its number; null sets none.</summary>
        protected static void SetParameters<TParameter>(object feature, IDictionary<TParameter, ISheetMetalObjectNumericParameterValue> values)
        {
            if (values == null)
                return;
            foreach (KeyValuePair<TParameter, ISheetMetalObjectNumericParameterValue> value in values)
                ((SheetMetalFeature<TParameter>)feature).SetParameter(value.Key, value.Value.Value);
        }
    }

    public class ModifySheetMetalBeadCommand : ModifySheetMetalFeatureCommand<ISheetMetalBead>
    {
        private readonly SheetMetalBeadType? type;
        private readonly IDictionary<SheetMetalBeadParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        /// <summary>Sets the type and the parameters; a null type or dictionary changes none.</summary>
        public ModifySheetMetalBeadCommand(InteractionWindow window, ICollection<ISheetMetalBead> beads, SheetMetalBeadType? type, IDictionary<SheetMetalBeadParameterType, ISheetMetalObjectNumericParameterValue> parameters)
            : base("Modify Bead", beads)
        {
            this.type = type;
            this.parameters = parameters;
        }

        protected override void Modify(ISheetMetalBead bead)
        {
            ((SheetMetalBead)bead).Type = type ?? bead.Type;
            SetParameters(bead, parameters);
        }
    }

    /// <summary>The corner relief values to set; a null size is left as it is.</summary>
    public class SheetMetalCornerReliefInfo
    {
        public SheetMetalCornerReliefInfo(SheetMetalCornerReliefType type, SheetMetalReliefReferenceType reference, double? offset,
            double? diameter = null, double? width = null, double? l1 = null, double? l2 = null, double? height = null)
        {
            Type = type;
            Reference = reference;
            Sizes.Add(SheetMetalCornerReliefParameterType.Offset, offset);
            Sizes.Add(SheetMetalCornerReliefParameterType.Diameter, diameter);
            Sizes.Add(SheetMetalCornerReliefParameterType.Width, width);
            Sizes.Add(SheetMetalCornerReliefParameterType.L1, l1);
            Sizes.Add(SheetMetalCornerReliefParameterType.L2, l2);
            Sizes.Add(SheetMetalCornerReliefParameterType.Height, height);
        }

        /// <summary>The relief's values as they are.</summary>
        public SheetMetalCornerReliefInfo(ISheetMetalCornerRelief relief)
            : this(relief.Type, relief.Reference, null)
        {
            foreach (KeyValuePair<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> parameter in relief.Parameters)
                Sizes[parameter.Key] = ((ISheetMetalObjectNumericParameterValue)parameter.Value).Value;
        }

        public SheetMetalCornerReliefType Type { get; private set; }

        public SheetMetalReliefReferenceType Reference { get; private set; }

        public IDictionary<SheetMetalCornerReliefParameterType, double?> Sizes { get; } = new Dictionary<SheetMetalCornerReliefParameterType, double?>();
    }

    public class ModifySheetMetalReliefCommand : ModifySheetMetalFeatureCommand<IEvaluation>
    {
        private readonly SheetMetalCornerReliefInfo info;

        /// <summary>Sets the corner reliefs' type, reference and the sizes the info gives. The flag is the host's; the stand-in has nothing it changes.</summary>
        public ModifySheetMetalReliefCommand(InteractionWindow window, ICollection<IEvaluation> reliefs, SheetMetalCornerReliefInfo info, bool flag)
            : base("Modify Corner Relief", reliefs)
        {
            this.info = info;
        }

        protected override void Modify(IEvaluation eval)
        {
            var relief = (SheetMetalCornerRelief)eval;
            relief.Type = info.Type;
            relief.Reference = info.Reference;
            foreach (KeyValuePair<SheetMetalCornerReliefParameterType, double?> size in info.Sizes)
            {
                if (size.Value.HasValue)
                    relief.SetParameter(size.Key, size.Value.Value);
            }
        }
    }

    public class ModifySheetMetalRelief2DCornerCommand : ModifySheetMetalFeatureCommand<IEvaluation>
    {
        private readonly bool? is2DCorner;

        /// <summary>Makes the corner reliefs 2D corners or not; null leaves them as they are.</summary>
        public ModifySheetMetalRelief2DCornerCommand(InteractionWindow window, ICollection<IEvaluation> reliefs, bool? is2DCorner)
            : base("Modify 2D Corner", reliefs)
        {
            this.is2DCorner = is2DCorner;
        }

        protected override void Modify(IEvaluation eval)
        {
            var relief = (SheetMetalCornerRelief)eval;
            relief.Is2DCorner = is2DCorner ?? relief.Is2DCorner;
        }
    }

    public class RegenerateFormCommand : ModifySheetMetalFeatureCommand<ISheetMetalForm>
    {
        private readonly SheetMetalFormParameterType type;
        private readonly ISheetMetalObjectParameterValue value;

        /// <summary>
        /// Rebuilds the form with the parameter's new value. A bend allowance becomes the form's
        /// override of the computed one; a thread size must be one of the thread table's.
        /// </summary>
        public RegenerateFormCommand(InteractionWindow window, ISheetMetalForm form, SheetMetalFormParameterType type, ISheetMetalObjectParameterValue value)
            : base("Regenerate Form", CollectionHelper.Create(form))
        {
            this.type = type;
            this.value = value;
        }

        protected override void Modify(ISheetMetalForm eval)
        {
            var form = (SheetMetalForm)eval;
            var text = value as ISheetMetalObjectStringParameterValue;
            if (type == SheetMetalFormParameterType.ThreadSize && (text == null || !SheetMetalFormThreadTable.Instance.ThreadPunchTable.ContainsKey(text.Value)))
                throw new CommandException("The thread table has no size " + (text == null ? null : text.Value) + ".");
            if (type == SheetMetalFormParameterType.BendAllowance)
                form.OverrideBendAllowance = ((ISheetMetalObjectNumericParameterValue)value).Value;
            else
                form.SetParameter(type, value);
        }
    }

    /// <summary>The gusset values to set; a null value is left as it is.</summary>
    public class SheetMetalGussetInfo
    {
        public SheetMetalGussetInfo(SheetMetalGussetType type, double? width, double? radius, double? angle, double? depth, double? roundRadius)
        {
            Type = type;
            Values.Add(SheetMetalGussetParameterType.Width, width);
            Values.Add(SheetMetalGussetParameterType.Radius, radius);
            Values.Add(SheetMetalGussetParameterType.Angle, angle);
            Values.Add(SheetMetalGussetParameterType.Depth, depth);
            Values.Add(SheetMetalGussetParameterType.RoundRadius, roundRadius);
        }

        public SheetMetalGussetType Type { get; private set; }

        public IDictionary<SheetMetalGussetParameterType, double?> Values { get; } = new Dictionary<SheetMetalGussetParameterType, double?>();
    }

    public class ModifySheetMetalGussetCommand : ModifySheetMetalFeatureCommand<IEvaluation>
    {
        private readonly SheetMetalGussetInfo info;

        public ModifySheetMetalGussetCommand(InteractionWindow window, ICollection<IEvaluation> gussets, SheetMetalGussetInfo info)
            : base("Modify Gusset", gussets)
        {
            this.info = info;
        }

        protected override void Modify(IEvaluation eval)
        {
            var gusset = (SheetMetalGusset)eval;
            gusset.Type = info.Type;
            foreach (KeyValuePair<SheetMetalGussetParameterType, double?> value in info.Values)
            {
                if (value.Value.HasValue)
                    gusset.SetParameter(value.Key, value.Value.Value);
            }
        }
    }

    public class ModifySheetMetalHemCommand : ModifySheetMetalFeatureCommand<ISheetMetalHem>
    {
        private readonly SheetMetalHemType? type;
        private readonly IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        /// <summary>Sets the type and the parameters; a null type or dictionary changes none.</summary>
        public ModifySheetMetalHemCommand(InteractionWindow window, ICollection<ISheetMetalHem> hems, SheetMetalHemType? type, IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters)
            : base("Modify Hem", hems)
        {
            this.type = type;
            this.parameters = parameters;
        }

        protected override void Modify(ISheetMetalHem hem)
        {
            ((SheetMetalHem)hem).Type = type ?? hem.Type;
            SetParameters(hem, parameters);
        }
    }

    /// <summary>Overrides the bend allowance of hems, hinges or joggles; null goes back to the computed one.</summary>
    public abstract class ModifySheetMetalFeatureBendAllowanceCommand<T> : ModifySheetMetalFeatureCommand<T> where T : class, ISheetMetalBase
    {
        private readonly double? bendAllowance;

        protected ModifySheetMetalFeatureBendAllowanceCommand(string name, ICollection<T> features, double? bendAllowance)
            : base(name, features)
        {
            this.bendAllowance = bendAllowance;
        }

        protected override void Modify(T feature)
        {
            ((ISheetMetalBendOverrides)feature).BendAllowanceOverride = bendAllowance;
        }
    }

    public class ModifySheetMetalHemBendAllowanceCommand : ModifySheetMetalFeatureBendAllowanceCommand<ISheetMetalHem>
    {
        public ModifySheetMetalHemBendAllowanceCommand(InteractionWindow window, ICollection<ISheetMetalHem> hems, double? bendAllowance)
            : base("Modify Hem Bend Allowance", hems, bendAllowance)
        {
        }
    }

    public class ModifySheetMetalHingeCommand : ModifySheetMetalFeatureCommand<ISheetMetalHinge>
    {
        private readonly IDictionary<SheetMetalHingeParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        public ModifySheetMetalHingeCommand(InteractionWindow window, ICollection<ISheetMetalHinge> hinges, IDictionary<SheetMetalHingeParameterType, ISheetMetalObjectNumericParameterValue> parameters)
            : base("Modify Hinge", hinges)
        {
            this.parameters = parameters;
        }

        protected override void Modify(ISheetMetalHinge hinge)
        {
            SetParameters(hinge, parameters);
        }
    }

    public class ModifySheetMetalHingeBendAllowanceCommand : ModifySheetMetalFeatureBendAllowanceCommand<ISheetMetalHinge>
    {
        public ModifySheetMetalHingeBendAllowanceCommand(InteractionWindow window, ICollection<ISheetMetalHinge> hinges, double? bendAllowance)
            : base("Modify Hinge Bend Allowance", hinges, bendAllowance)
        {
        }
    }

    public class ModifySheetMetalJoggleCommand : ModifySheetMetalFeatureCommand<ISheetMetalJoggle>
    {
        private readonly double? radius;
        private readonly double? angle;
        private readonly double? height;

        /// <summary>Sets the inner radius, the angle (radians, more than 0 and up to 90 degrees) and the height; a null one is left as it is.</summary>
        public ModifySheetMetalJoggleCommand(InteractionWindow window, ICollection<ISheetMetalJoggle> joggles, double? radius, double? angle, double? height)
            : base("Modify Joggle", joggles)
        {
            this.radius = radius;
            this.angle = angle;
            this.height = height;
        }

        protected override void Modify(ISheetMetalJoggle eval)
        {
            if (angle <= Accuracy.AngleAccuracy || angle > Math.PI / 2 + Accuracy.AngleAccuracy)
                throw new CommandException("A joggle's angle is more than 0 and up to 90 degrees.");
            var joggle = (SheetMetalJoggle)eval;
            joggle.InnerRadius = radius ?? joggle.InnerRadius;
            joggle.Angle = angle ?? joggle.Angle;
            joggle.Height = height ?? joggle.Height;
        }
    }

    public class ModifySheetMetalJoggleBendAllowanceCommand : ModifySheetMetalFeatureBendAllowanceCommand<ISheetMetalJoggle>
    {
        public ModifySheetMetalJoggleBendAllowanceCommand(InteractionWindow window, ICollection<ISheetMetalJoggle> joggles, double? bendAllowance)
            : base("Modify Joggle Bend Allowance", joggles, bendAllowance)
        {
        }
    }

    public class ModifySheetMetalNotchCommand : ModifySheetMetalFeatureCommand<ISheetMetalNotch>
    {
        private readonly SheetMetalNotchType? type;
        private readonly IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        /// <summary>Sets the type and the parameters; a null type or dictionary changes none.</summary>
        public ModifySheetMetalNotchCommand(InteractionWindow window, ICollection<ISheetMetalNotch> notches, SheetMetalNotchType? type, IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters)
            : base("Modify Notch", notches)
        {
            this.type = type;
            this.parameters = parameters;
        }

        protected override void Modify(ISheetMetalNotch notch)
        {
            ((SheetMetalNotch)notch).Type = type ?? notch.Type;
            SetParameters(notch, parameters);
        }
    }

    public class ModifySheetMetalPanelBendCommand : ModifySheetMetalFeatureCommand<ISheetMetalPanelBend>
    {
        private readonly IDictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectNumericParameterValue> parameters;

        /// <summary>Sets the parameters' numbers; the panel bend keeps its angle as an angle.</summary>
        public ModifySheetMetalPanelBendCommand(InteractionWindow window, ICollection<ISheetMetalPanelBend> panelBends, IDictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectNumericParameterValue> parameters)
            : base("Modify Panel Bend", panelBends)
        {
            this.parameters = parameters;
        }

        protected override void Modify(ISheetMetalPanelBend panelBend)
        {
            SetParameters(panelBend, parameters);
        }
    }

    public class ModifySheetMetalTabCommand : ModifySheetMetalFeatureCommand<ISheetMetalTab>
    {
        private readonly IDictionary<SheetMetalTabParameterType, ISheetMetalObjectNumericParameterValue> parameters;
        private readonly SheetMetalTabOverlap? overlap;

        /// <summary>Sets the parameters and the overlap; a null overlap is left as it is.</summary>
        public ModifySheetMetalTabCommand(InteractionWindow window, ICollection<ISheetMetalTab> tabs, IDictionary<SheetMetalTabParameterType, ISheetMetalObjectNumericParameterValue> parameters, SheetMetalTabOverlap? overlap)
            : base("Modify Tab", tabs)
        {
            this.parameters = parameters;
            this.overlap = overlap;
        }

        protected override void Modify(ISheetMetalTab tab)
        {
            ((SheetMetalTab)tab).Overlap = overlap ?? tab.Overlap;
            SetParameters(tab, parameters);
        }
    }
}

namespace OblaLio.Timeline.SheetMetal { internal static class SheetMetalFeaturesNamespaceMarker { } }
namespace OblaLio.Graphics.Touch.Dragging { internal static class SheetMetalFeaturesNamespaceMarker { } }
namespace OblaLio.InteractionContexts.Dragging { internal static class SheetMetalFeaturesNamespaceMarker { } }

// Also used by bodies (OblaLio.AmiNominal), collections (EmptyDictionary) and geometry (directions).
namespace OblaLio.AmiNominal { internal static class SheetMetalFeaturesNamespaceMarker { } }

namespace OblaLio.Collections
{
    public static class EmptyDictionary<TKey, TValue>
    {
        public static readonly IDictionary<TKey, TValue> Default = new System.Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>(new Dictionary<TKey, TValue>());
    }
}

namespace OblaLio.Geometry
{
    public static class DirectionExtensions
    {
        public static bool IsParallelTo(this Direction first, Direction second)
        {
            return Math.Abs(Math.Abs(Dot(first, second)) - 1) <= Accuracy.AngleAccuracy;
        }

        public static bool IsPerpendicularTo(this Direction first, Direction second)
        {
            return Math.Abs(Dot(first, second)) <= Accuracy.AngleAccuracy;
        }

        private static double Dot(Direction first, Direction second)
        {
            return first.X * second.X + first.Y * second.Y + first.Z * second.Z;
        }
    }
}
