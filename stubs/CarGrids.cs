// Stand-in for the CAD host's car grids (OblaLio.Drawing): the coordinate grids of a car body
// drawn on a drawing sheet, the format settings of their labels, and the texts of the car grid
// settings. A grid keeps its values in memory; its lines are not drawn.
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>On which side of a grid line its description is written.</summary>
    public enum CarGridDescriptionSide
    {
        None,
        Smaller,
        Bigger,
        Both
    }
}

namespace OblaLio.Geometry
{
    public enum AxisId
    {
        FirstSpatial,
        SecondSpatial,
        ThirdSpatial
    }
}

namespace OblaLio.Drawing
{
    /// <summary>How the labels of a car grid's lines are written, axis by axis.</summary>
    public interface ICarGridFormatSettings
    {
        string XNegativeSuffix { get; set; }
        string XZeroSuffix { get; set; }
        string XPositiveSuffix { get; set; }
        string XNegativeAxisPrefix { get; set; }
        string XPositiveAxisPrefix { get; set; }
        string YNegativeSuffix { get; set; }
        string YZeroSuffix { get; set; }
        string YPositiveSuffix { get; set; }
        string YNegativeAxisPrefix { get; set; }
        string YPositiveAxisPrefix { get; set; }
        string ZNegativeSuffix { get; set; }
        string ZZeroSuffix { get; set; }
        string ZPositiveSuffix { get; set; }
        string ZNegativeAxisPrefix { get; set; }
        string ZPositiveAxisPrefix { get; set; }
        string XAxisName { get; set; }
        string YAxisName { get; set; }
        string ZAxisName { get; set; }

        void GetAxisSuffix(AxisId id, out string negativeSuffix, out string zeroSuffix, out string positiveSuffix);

        void SetAxisSuffix(AxisId id, string negativeSuffix, string zeroSuffix, string positiveSuffix);

        void SetAxisSignPrefix(AxisId id, string negativePrefix, string positivePrefix);
    }

    public class CarGridFormatSettings : ICarGridFormatSettings
    {
        public const string T_String = "T";
        public const string LT_String = "LT";
        public const string RT_String = "RT";
        public const string B_String = "B";
        public const string LB_String = "LB";
        public const string RB_String = "RB";
        public const string H_String = "H";
        public const string LH_String = "LH";
        public const string RH_String = "RH";

        private readonly string[] negativeSuffix = new string[3];
        private readonly string[] zeroSuffix = new string[3];
        private readonly string[] positiveSuffix = new string[3];
        private readonly string[] negativePrefix = new string[3];
        private readonly string[] positivePrefix = new string[3];
        private readonly string[] axisName = { "X", "Y", "Z" };

        /// <summary>The symmetric defaults: one suffix on both sides of an axis, and a minus sign before negative values.</summary>
        public static CarGridFormatSettings DefaultFormatSettings
        {
            get
            {
                var settings = new CarGridFormatSettings();
                settings.SetAxis(AxisId.FirstSpatial, T_String, string.Empty, T_String, "-", string.Empty);
                settings.SetAxis(AxisId.SecondSpatial, B_String, string.Empty, B_String, "-", string.Empty);
                settings.SetAxis(AxisId.ThirdSpatial, H_String, string.Empty, H_String, "-", string.Empty);
                return settings;
            }
        }

        /// <summary>The left/right defaults: a suffix for each side of an axis, and no signs.</summary>
        public static CarGridFormatSettings DefaultFormatSettings_LBRB
        {
            get
            {
                var settings = new CarGridFormatSettings();
                settings.SetAxis(AxisId.FirstSpatial, LT_String, T_String, RT_String, string.Empty, string.Empty);
                settings.SetAxis(AxisId.SecondSpatial, LB_String, B_String, RB_String, string.Empty, string.Empty);
                settings.SetAxis(AxisId.ThirdSpatial, LH_String, H_String, RH_String, string.Empty, string.Empty);
                return settings;
            }
        }

        private void SetAxis(AxisId id, string negative, string zero, string positive, string negativeSign, string positiveSign)
        {
            SetAxisSuffix(id, negative, zero, positive);
            SetAxisSignPrefix(id, negativeSign, positiveSign);
        }

        public string XNegativeSuffix { get { return negativeSuffix[0]; } set { negativeSuffix[0] = value; } }
        public string XZeroSuffix { get { return zeroSuffix[0]; } set { zeroSuffix[0] = value; } }
        public string XPositiveSuffix { get { return positiveSuffix[0]; } set { positiveSuffix[0] = value; } }
        public string XNegativeAxisPrefix { get { return negativePrefix[0]; } set { negativePrefix[0] = value; } }
        public string XPositiveAxisPrefix { get { return positivePrefix[0]; } set { positivePrefix[0] = value; } }
        public string YNegativeSuffix { get { return negativeSuffix[1]; } set { negativeSuffix[1] = value; } }
        public string YZeroSuffix { get { return zeroSuffix[1]; } set { zeroSuffix[1] = value; } }
        public string YPositiveSuffix { get { return positiveSuffix[1]; } set { positiveSuffix[1] = value; } }
        public string YNegativeAxisPrefix { get { return negativePrefix[1]; } set { negativePrefix[1] = value; } }
        public string YPositiveAxisPrefix { get { return positivePrefix[1]; } set { positivePrefix[1] = value; } }
        public string ZNegativeSuffix { get { return negativeSuffix[2]; } set { negativeSuffix[2] = value; } }
        public string ZZeroSuffix { get { return zeroSuffix[2]; } set { zeroSuffix[2] = value; } }
        public string ZPositiveSuffix { get { return positiveSuffix[2]; } set { positiveSuffix[2] = value; } }
        public string ZNegativeAxisPrefix { get { return negativePrefix[2]; } set { negativePrefix[2] = value; } }
        public string ZPositiveAxisPrefix { get { return positivePrefix[2]; } set { positivePrefix[2] = value; } }
        public string XAxisName { get { return axisName[0]; } set { axisName[0] = value; } }
        public string YAxisName { get { return axisName[1]; } set { axisName[1] = value; } }
        public string ZAxisName { get { return axisName[2]; } set { axisName[2] = value; } }

        public void GetAxisSuffix(AxisId id, out string negativeSuffix, out string zeroSuffix, out string positiveSuffix)
        {
            negativeSuffix = this.negativeSuffix[(int)id];
            zeroSuffix = this.zeroSuffix[(int)id];
            positiveSuffix = this.positiveSuffix[(int)id];
        }

        public void SetAxisSuffix(AxisId id, string negativeSuffix, string zeroSuffix, string positiveSuffix)
        {
            this.negativeSuffix[(int)id] = negativeSuffix;
            this.zeroSuffix[(int)id] = zeroSuffix;
            this.positiveSuffix[(int)id] = positiveSuffix;
        }

        public void SetAxisSignPrefix(AxisId id, string negativePrefix, string positivePrefix)
        {
            this.negativePrefix[(int)id] = negativePrefix;
            this.positivePrefix[(int)id] = positivePrefix;
        }
    }

    /// <summary>The lines of a car grid as seen on a plane.</summary>
    public interface ICarGridGeometry
    {
        /// <summary>Whether any of the grid's directions lies in the plane.</summary>
        bool IsValid { get; }

        /// <summary>Whether exactly one of the grid's directions lies in the plane.</summary>
        bool IsUniDirectional { get; }
    }

    public class CarGridGeometry : ICarGridGeometry
    {
        public CarGridGeometry(int directionsInPlane)
        {
            IsValid = directionsInPlane > 0;
            IsUniDirectional = directionsInPlane == 1;
        }

        public bool IsValid { get; private set; }

        public bool IsUniDirectional { get; private set; }
    }

    /// <summary>A car grid shown on a drawing sheet.</summary>
    public interface ICarGridPresentation : IEvaluation
    {
        new ICarGridFormatSettings Definition { get; }

        /// <summary>The grid's lines on the plane; null when the plane is none the grid knows.</summary>
        ICarGridGeometry GetGeometry(IPlane plane);

        CarGridDescriptionSide VerticalAxisDescriptionLocation { get; set; }

        CarGridDescriptionSide HorizontalAxisDescriptionLocation { get; set; }

        /// <summary>The font of the labels, from FontName and DescriptionFontSize.</summary>
        Font Font { get; }

        string FontName { get; set; }

        /// <summary>The label size: the point size divided by 1000.</summary>
        double DescriptionFontSize { get; set; }

        /// <summary>The spacing of the lines, in metres.</summary>
        double Interval { get; set; }

        int IntervalsPerGridLine { get; set; }

        bool DrawBalloon { get; set; }

        bool ShowBaselinesOnly { get; set; }

        bool ShowOrigin { get; set; }

        bool AllowLinearGrid { get; set; }
    }

    public class CarGrid : Evaluation, ICarGridPresentation, IHasMasterColor
    {
        private readonly CarGridFormatSettings settings = CarGridFormatSettings.DefaultFormatSettings;

        /// <summary>A grid on the sheet whose axes are those of the frame (the car's coordinate system).</summary>
        public CarGrid(Document document, string name, IDrawingSheet sheet, Plane frame)
            : base(document, name)
        {
            Parent = sheet;
            Frame = frame;
            FontName = "Arial";
            DescriptionFontSize = 0.01;
            Interval = 0.1;
            IntervalsPerGridLine = 1;
            MasterOverrideColor = Color.SteelBlue;
        }

        public Plane Frame { get; set; }

        public new ICarGridFormatSettings Definition
        {
            get { return settings; }
        }

        public CarGridDescriptionSide VerticalAxisDescriptionLocation { get; set; }

        public CarGridDescriptionSide HorizontalAxisDescriptionLocation { get; set; }

        public Font Font
        {
            get { return new Font(FontName, (float)(DescriptionFontSize * 1000)); }
        }

        public string FontName { get; set; }

        public double DescriptionFontSize { get; set; }

        public double Interval { get; set; }

        public int IntervalsPerGridLine { get; set; }

        public bool DrawBalloon { get; set; }

        public bool ShowBaselinesOnly { get; set; }

        public bool ShowOrigin { get; set; }

        public bool AllowLinearGrid { get; set; }

        public Color MasterOverrideColor { get; set; }

        /// <summary>Counts the grid's axes that lie in the plane.</summary>
        public ICarGridGeometry GetGeometry(IPlane plane)
        {
            var sheetPlane = plane as Plane;
            if (sheetPlane == null)
                return null;
            int inPlane = 0;
            foreach (Direction axis in new[] { Frame.DirX, Frame.DirY, Frame.DirZ })
            {
                Direction normal = sheetPlane.DirZ;
                if (Math.Abs(axis.X * normal.X + axis.Y * normal.Y + axis.Z * normal.Z) < 1e-9)
                    inPlane++;
            }
            return new CarGridGeometry(inPlane);
        }
    }

    /// <summary>The texts of the host's car grid settings.</summary>
    public static class CarGridSettingsStrings
    {
        public static string CarGridHorizontalSideNone { get { return "None"; } }
        public static string CarGridHorizontalSideSmaller { get { return "Below"; } }
        public static string CarGridHorizontalSideBigger { get { return "Above"; } }
        public static string CarGridHorizontalSideBoth { get { return "Above and below"; } }
        public static string CarGridVerticalSideNone { get { return "None"; } }
        public static string CarGridVerticalSideSmaller { get { return "Left"; } }
        public static string CarGridVerticalSideBigger { get { return "Right"; } }
        public static string CarGridVerticalSideBoth { get { return "Left and right"; } }
    }
}

// Also used by drawing views and sections.
namespace OblaLio.Drawing
{
    // IDrawingSheet and DrawingSheet stand in Drawing.cs.

    /// <summary>Which car grid a drawing view makes by itself; the two names of each value are the same value.</summary>
    public enum CarGridAutoCreateMode
    {
        Disabled = 0,
        OnlyCircularAutomatic = 1,
        BothAutomatic = 2,
        DoNotShow = Disabled,
        OneDirection = OnlyCircularAutomatic,
        TwoDirections = BothAutomatic
    }
}
