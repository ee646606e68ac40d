// Stand-in for the CAD host's datum objects (planes, lines, points) and the plane graphics
// attribute that its appearance commands keep per plane.
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;

namespace OblaLio
{
    public enum DatumType
    {
        Plane
    }

    public interface IDatum : IEvaluation
    {
        Plane Plane { get; }

        DatumType Type { get; }

        bool CoverCurves { get; set; }
    }

    public interface IDatumLine : IEvaluation
    {
        Line Line { get; }
    }

    public interface IDatumPoint : IEvaluation
    {
        bool Pinned { get; }

        Point3D Point { get; }
    }

    public class DatumPlane : Evaluation, IDatum
    {
        public DatumPlane(Document document, string name, Plane plane)
            : base(document, name)
        {
            Plane = plane;
        }

        public Plane Plane { get; set; }

        public DatumType Type
        {
            get { return DatumType.Plane; }
        }

        public bool CoverCurves { get; set; }

        /// <summary>The number of sketch curves lying on the plane.</summary>
        public int CurveCount { get; set; }
    }

    public class DatumLine : Evaluation, IDatumLine
    {
        public DatumLine(Document document, string name, Line line)
            : base(document, name)
        {
            Line = line;
        }

        public Line Line { get; set; }
    }

    public class DatumPoint : Evaluation, IDatumPoint
    {
        public DatumPoint(Document document, string name, Point3D point)
            : base(document, name)
        {
            Point = point;
        }

        public bool Pinned { get; set; }

        public Point3D Point { get; set; }
    }

    /// <summary>A colour that may be unset.</summary>
    public struct ColorValue
    {
        public static readonly ColorValue Empty = new ColorValue();

        public static ColorValue FromColor(Color color)
        {
            return new ColorValue { Color = color };
        }

        public Color Color { get; private set; }

        public bool IsEmpty
        {
            get { return Color.IsEmpty; }
        }
    }
}

namespace OblaLio.UICommands
{
    public static class DatumHelper
    {
        public static bool HasCurves(IDatum datum)
        {
            var plane = datum as DatumPlane;
            return plane != null && plane.CurveCount > 0;
        }
    }

    /// <summary>Which of a datum plane's fill, outline and clip face colours are overridden, and with what.</summary>
    public class DatumPlaneGraphicsAttribute
    {
        [Flags]
        public enum State
        {
            None = 0,
            FillColorSet = 1,
            OutlineColorSet = 2,
            ClipFaceColorSet = 4
        }

        public State Flags { get; set; }

        public ColorValue FillColor { get; set; }

        public ColorValue OutlineColor { get; set; }

        public ColorValue ClipFaceColor { get; set; }

        public bool IsFillColorSet
        {
            get { return (Flags & State.FillColorSet) != 0; }
        }

        public bool IsOutlineColorSet
        {
            get { return (Flags & State.OutlineColorSet) != 0; }
        }

        public bool IsClipFaceColorSet
        {
            get { return (Flags & State.ClipFaceColorSet) != 0; }
        }
    }
}

namespace OblaLio.UserInterface
{
    using OblaLio.UICommands;

    /// <summary>Keeps each datum plane's graphics attribute.</summary>
    public static partial class AppearanceHelper
    {
        /// <summary>The colour an object shows: its override colour where it has one.</summary>
        public static Color GetColor(IEvaluation eval)
        {
            var hasColor = eval as IHasMasterColor;
            return hasColor == null ? Color.Empty : hasColor.MasterOverrideColor;
        }

        private static readonly ConditionalWeakTable<IDatum, DatumPlaneGraphicsAttribute> attributes = new ConditionalWeakTable<IDatum, DatumPlaneGraphicsAttribute>();
        public static bool GetDatumPlaneAttribute(IDatum datum, out DatumPlaneGraphicsAttribute attribute)
        {
            return attributes.TryGetValue(datum, out attribute);
        }

        /// <summary>Sets the given flags, and takes the colour of each flag set from the matching argument.</summary>
        public static void SetDatumPlaneAttribute(IDatum datum, DatumPlaneGraphicsAttribute.State state,
            ColorValue fillColor, ColorValue outlineColor, ColorValue clipFaceColor)
        {
            DatumPlaneGraphicsAttribute attribute = attributes.GetOrCreateValue(datum);
            attribute.Flags |= state;
            if ((state & DatumPlaneGraphicsAttribute.State.FillColorSet) != 0)
                attribute.FillColor = fillColor;
            if ((state & DatumPlaneGraphicsAttribute.State.OutlineColorSet) != 0)
                attribute.OutlineColor = outlineColor;
            if ((state & DatumPlaneGraphicsAttribute.State.ClipFaceColorSet) != 0)
                attribute.ClipFaceColor = clipFaceColor;
        }

        /// <summary>Clears the given flags; the attribute goes once no flag is left.</summary>
        public static void RemoveDatumPlaneAttribute(IDatum datum, DatumPlaneGraphicsAttribute.State state)
        {
            DatumPlaneGraphicsAttribute attribute;
            if (!attributes.TryGetValue(datum, out attribute))
                return;
            attribute.Flags &= ~state;
            if ((state & DatumPlaneGraphicsAttribute.State.ClipFaceColorSet) != 0)
                attribute.ClipFaceColor = ColorValue.Empty;
            if (attribute.Flags == DatumPlaneGraphicsAttribute.State.None)
                attributes.Remove(datum);
        }

        private static readonly ConditionalWeakTable<IEvaluation, StrongBox<Color>> colors = new ConditionalWeakTable<IEvaluation, StrongBox<Color>>();

        /// <summary>The window's colour for the object when it overrides one, else the object's own, else a mesh's or body's layer colour (Empty when unset).</summary>
        public static Color GetColor(IEvaluation eval, VisualOverrides overrides)
        {
            Color color;
            if (overrides != null && overrides.Colors.TryGetValue(eval, out color))
                return color;
            StrongBox<Color> own;
            if (colors.TryGetValue(eval, out own))
                return own.Value;
            var mesh = eval as IMesh;
            if (mesh != null && mesh.Layer != null)
                return mesh.Layer.Color;
            var body = eval as INominalBody;
            return body != null && body.Layer != null ? body.Layer.Color : Color.Empty;
        }

        public static Color GetColor(IEvaluation eval, IHasVisualOverride overrides)
        {
            return GetColor(eval, overrides as VisualOverrides);
        }

        /// <summary>Gives the object its own colour, and drops the window's override of it so the colour shows.</summary>
        public static void SetColor(IEvaluation eval, Color color, VisualOverrides overrides)
        {
            colors.GetOrCreateValue(eval).Value = color;
            if (overrides != null)
                overrides.Colors.Remove(eval);
        }
    }
}
