// Stand-in for the CAD host's sketch points (the points of sketch curves, which the constraint
// solver may leave free) and its sketch-on-solid tool, which draws face curves on a body's faces.
// Plain in-memory objects; the solver's findings are kept on each point.
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Sketch
{
    /// <summary>A point of a sketch curve.</summary>
    public interface ICurvePoint : IEvaluation
    {
        new ISketchCurve Parent { get; }
    }

    public class CurvePoint : Evaluation, ICurvePoint
    {
        private readonly ISketchCurve curve;

        public CurvePoint(Document document, string name, ISketchCurve curve)
            : base(document, name)
        {
            this.curve = curve;
            base.Parent = curve;
        }

        public new ISketchCurve Parent
        {
            get { return curve; }
        }

        /// <summary>How many more constraints the solver needs to fix the point.</summary>
        public int DegreesOfFreedom { get; set; }

        public List<ConstraintType> Constraints { get; } = new List<ConstraintType>();

        public List<ConstraintType> InternalConstraints { get; } = new List<ConstraintType>();

        public List<ConstraintType> Dimensions { get; } = new List<ConstraintType>();
    }

    public static partial class DCMSketchCurveProxyHelper
    {
        /// <summary>What the point still lacks; empty when the solver fixes it.</summary>
        public static string GetUnderdefinedSketchStatus(ICurvePoint point, IDatum datum)
        {
            var stored = point as CurvePoint;
            if (stored == null || stored.DegreesOfFreedom == 0)
                return string.Empty;
            return string.Format("Degrees of freedom: {0}", stored.DegreesOfFreedom);
        }
    }

    public static partial class DCMConstraintHelper
    {
        public static IList<ConstraintType> GetAssociatedConstraintTypes(IDatum datum, ICurvePoint point)
        {
            var stored = point as CurvePoint;
            return stored == null ? new List<ConstraintType>() : stored.Constraints.ToList();
        }

        public static IList<ConstraintType> GetAssociatedInternalConstraintTypes(IDatum datum, ICurvePoint point)
        {
            var stored = point as CurvePoint;
            return stored == null ? new List<ConstraintType>() : stored.InternalConstraints.ToList();
        }
    }

    public static partial class DCMDimensionHelper
    {
        public static IList<ConstraintType> GetAssociatedDimensionTypes(IDatum datum, ICurvePoint point)
        {
            var stored = point as CurvePoint;
            return stored == null ? new List<ConstraintType>() : stored.Dimensions.ToList();
        }
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>The tool that draws curves on a body's faces.</summary>
    public interface ISketchOnSolidTool : ITool
    {
        bool GetPeriodic();

        void SetPeriodic(bool periodic);
    }

    /// <summary>A curve drawn on a face of a body.</summary>
    public class FaceCurve : Evaluation
    {
        public FaceCurve(Document document, string name)
            : base(document, name)
        {
        }

        /// <summary>Whether the curve closes on itself smoothly.</summary>
        public bool Periodic { get; set; }
    }

    /// <summary>The sketch-on-solid tool editing the given face curves: periodic when all of them are.</summary>
    public class SketchOnSolidTool : ISketchOnSolidTool
    {
        private readonly List<FaceCurve> curves;

        public SketchOnSolidTool(IEnumerable<FaceCurve> curves)
        {
            this.curves = curves.ToList();
        }

        /// <summary>Starts the tool on the curves in the active window, as editing them does in the host.</summary>
        public static void Start(IEnumerable<FaceCurve> curves)
        {
            InteractionWindow.ActiveWindow.ActiveTool = new SketchOnSolidTool(curves);
        }

        public bool GetPeriodic()
        {
            return curves.Count > 0 && curves.All(curve => curve.Periodic);
        }

        public void SetPeriodic(bool periodic)
        {
            foreach (FaceCurve curve in curves)
                curve.Periodic = periodic;
        }
    }
}
