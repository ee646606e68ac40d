// Stand-in for the CAD host's welds and pen strokes (OblaLio, OblaLio.Modeler, OblaLio.Commands):
// fillet and other welds with their weld data, intermittence data and wires, the two fillet-weld
// commands, spot welds along straight edge loops that generate their points and mates from their
// offsets, count or increment and search range, weld points, and pen strokes with their colour and
// construction flag. Lengths are in metres, volumes in m³, masses in kg.
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>A weld of the document: its weld data and its geometry.</summary>
    public interface IWeldObject : IEvaluation
    {
        WeldData Parameters { get; }

        WeldGeometry Geometry { get; }
    }

    public class Weld : Evaluation, IWeldObject
    {
        public Weld(Document document, string name, WeldData parameters, WeldGeometry geometry)
            : base(document, name)
        {
            Parameters = parameters;
            Geometry = geometry;
        }

        public WeldData Parameters { get; private set; }

        public WeldGeometry Geometry { get; private set; }
    }

    /// <summary>
    /// A spot weld on straight edge loops of a flange. The points of a loop lie between its start
    /// and end offsets: a given number spread evenly, or one every increment from the start offset.
    /// Each point is welded to every face in search range (ExplicitMating: "mate to any face") or
    /// only to the chosen ones. The geometry is regenerated from the parameters whenever it is read.
    /// </summary>
    public interface ISpotWeld : IEvaluation
    {
        double StartOffset { get; set; }

        double EndOffset { get; set; }

        double EdgeOffset { get; set; }

        double SearchRange { get; set; }

        double? Increment { set; }

        int? NumberOfPoints { set; }

        bool ExplicitMating { get; set; }

        bool UseNumberOfPoints { get; }

        ISpotWeldGeometry Geometry { get; }
    }

    public interface ISpotWeldGeometry
    {
        bool IsValid { get; }

        /// <summary>The increment of all loops, or null when they differ.</summary>
        double? Increment { get; }

        /// <summary>The point count of all loops, or null when they differ.</summary>
        int? NumberOfPointsPerLoop { get; }

        int? NumberOfPointsForFirstLoop { get; }

        /// <summary>The spacing of the first loop's points; null when it has fewer than two.</summary>
        double? IncrementForFirstLoop { get; }

        int TotalMatesGenerated { get; }

        /// <summary>One pair per point and mated face: the point on the flange and on the face.</summary>
        Pair<Point3D, Point3D>[] WeldPairs { get; }
    }

    /// <summary>A straight edge of the flange, from Start along Direction.</summary>
    public class SpotWeldLoop
    {
        public SpotWeldLoop(Point3D start, Direction direction, double length)
        {
            Start = start;
            Direction = direction;
            Length = length;
        }

        public Point3D Start { get; private set; }

        public Direction Direction { get; private set; }

        public double Length { get; private set; }
    }

    /// <summary>A face below the flange, Gap away from it; Chosen when picked as a mate explicitly.</summary>
    public class SpotWeldFace
    {
        public SpotWeldFace(double gap, bool chosen)
        {
            Gap = gap;
            Chosen = chosen;
        }

        public double Gap { get; private set; }

        public bool Chosen { get; private set; }
    }

    public class SpotWeld : Evaluation, ISpotWeld
    {
        public SpotWeld(Document document, string name, double flangeWidth, IEnumerable<SpotWeldLoop> loops, IEnumerable<SpotWeldFace> faces)
            : base(document, name)
        {
            FlangeWidth = flangeWidth;
            Loops = new List<SpotWeldLoop>(loops);
            Faces = new List<SpotWeldFace>(faces);
        }

        /// <summary>Points further than this from the edge are off the flange.</summary>
        public double FlangeWidth { get; private set; }

        public List<SpotWeldLoop> Loops { get; private set; }

        public List<SpotWeldFace> Faces { get; private set; }

        public double StartOffset { get; set; }

        public double EndOffset { get; set; }

        public double EdgeOffset { get; set; }

        public double SearchRange { get; set; }

        public double? Increment { get; set; }

        public int? NumberOfPoints { get; set; }

        public bool ExplicitMating { get; set; }

        public bool UseNumberOfPoints
        {
            get { return NumberOfPoints.HasValue; }
        }

        public ISpotWeldGeometry Geometry
        {
            get { return new SpotWeldGeometry(this); }
        }

        private class SpotWeldGeometry : ISpotWeldGeometry
        {
            private readonly List<int> counts = new List<int>();
            private readonly List<double?> increments = new List<double?>();
            private readonly List<Pair<Point3D, Point3D>> pairs = new List<Pair<Point3D, Point3D>>();

            public SpotWeldGeometry(SpotWeld weld)
            {
                var mates = weld.Faces.FindAll(f => f.Gap <= weld.SearchRange && (weld.ExplicitMating || f.Chosen));
                TotalMatesGenerated = mates.Count;
                IsValid = weld.Loops.Count > 0 && mates.Count > 0 && weld.EdgeOffset <= weld.FlangeWidth
                    && (weld.NumberOfPoints.HasValue ? weld.NumberOfPoints.Value >= 1 : weld.Increment.HasValue && weld.Increment.Value > 0);
                foreach (SpotWeldLoop loop in weld.Loops)
                {
                    double usable = loop.Length - weld.StartOffset - weld.EndOffset;
                    if (usable < 0)
                        IsValid = false;
                    if (!IsValid)
                        break;
                    int count;
                    double? increment;
                    if (weld.NumberOfPoints.HasValue)
                    {
                        count = weld.NumberOfPoints.Value;
                        increment = count < 2 ? (double?)null : usable / (count - 1);
                    }
                    else
                    {
                        increment = weld.Increment.Value;
                        count = (int)Math.Floor(usable / increment.Value + 1e-9) + 1;
                    }
                    counts.Add(count);
                    increments.Add(increment);
                    for (int i = 0; i < count; i++)
                    {
                        double along = weld.StartOffset + (increment ?? 0) * i;
                        var onFlange = new Point3D(loop.Start.X + loop.Direction.X * along, loop.Start.Y + loop.Direction.Y * along, loop.Start.Z + loop.Direction.Z * along);
                        foreach (SpotWeldFace face in mates)
                            pairs.Add(new Pair<Point3D, Point3D>(onFlange, new Point3D(onFlange.X, onFlange.Y, onFlange.Z - face.Gap)));
                    }
                }
            }

            public bool IsValid { get; private set; }

            public int TotalMatesGenerated { get; private set; }

            public Pair<Point3D, Point3D>[] WeldPairs
            {
                get { return pairs.ToArray(); }
            }

            public int? NumberOfPointsForFirstLoop
            {
                get { return counts.Count == 0 ? (int?)null : counts[0]; }
            }

            public double? IncrementForFirstLoop
            {
                get { return increments.Count == 0 ? null : increments[0]; }
            }

            public int? NumberOfPointsPerLoop
            {
                get { return counts.Count == 0 || counts.Exists(c => c != counts[0]) ? (int?)null : counts[0]; }
            }

            public double? Increment
            {
                get
                {
                    if (increments.Count == 0 || increments.Exists(i => !i.HasValue || !Accuracy.EqualLengths(i.Value, increments[0].Value)))
                        return null;
                    return increments[0];
                }
            }
        }
    }

    public interface IWeldPoint : IEvaluation
    {
        Point3D Position { get; }
    }

    public class WeldPoint : Evaluation, IWeldPoint
    {
        public WeldPoint(Document document, string name, Point3D position)
            : base(document, name)
        {
            Position = position;
        }

        public Point3D Position { get; set; }
    }

    /// <summary>A freehand stroke drawn with the pen; the host keeps it as a sketch curve.</summary>
    public interface IPenStroke : IEvaluation
    {
        bool IsConstruction { get; set; }
    }

    /// <summary>A pen stroke is kept as a sketch curve along the drawn path.</summary>
    public class PenStroke : SketchCurve, IPenStroke
    {
        public PenStroke(Document document, string name, Color color, ISketchCurveContainer sketch, ITrimmedCurve path)
            : base(document, name, sketch, path)
        {
            OblaLio.UserInterface.AppearanceHelper.SetColor(this, color, null);
        }
    }
}

namespace OblaLio.Modeler
{
    /// <summary>
    /// The data of a weld. Its volume is the cross-section (Size1 by Size2) along its length, and its
    /// mass that volume times the density.
    /// </summary>
    public class WeldData
    {
        public WeldData(string type, string displayName, string sequenceId, double size1, double size2, double length, double density)
        {
            Type = type;
            DisplayName = displayName;
            SequenceId = sequenceId;
            Size1 = size1;
            Size2 = size2;
            Length = length;
            Density = density;
            InterData = new WeldIntermittentData();
        }

        public string Type { get; private set; }

        public string DisplayName { get; private set; }

        public string SequenceId { get; private set; }

        public double Size1 { get; protected set; }

        public double Size2 { get; protected set; }

        public double Length { get; protected set; }

        public double RodLength { get; protected set; }

        public double Time { get; private set; }

        /// <summary>In kg/m³.</summary>
        public double Density { get; private set; }

        public bool IsIntermittent { get; set; }

        public WeldIntermittentData InterData { get; private set; }

        protected virtual double CrossSection
        {
            get { return Size1 * Size2; }
        }

        public double Volume
        {
            get { return CrossSection * Length; }
        }

        public double Mass
        {
            get { return Volume * Density; }
        }

        public void SetTime(double time)
        {
            Time = time;
        }
    }

    /// <summary>A fillet weld: its triangular cross-section has the legs Size1 and Size2.</summary>
    public class FilletWeldData : WeldData
    {
        public FilletWeldData(string displayName, string sequenceId, double size1, double size2, double length, double density)
            : base("Fillet", displayName, sequenceId, size1, size2, length, density)
        {
            NumberOfSides = 1;
            TrajectoryLength = length;
        }

        public int NumberOfSides { get; private set; }

        public double TrajectoryLength { get; private set; }

        protected override double CrossSection
        {
            get { return Size1 * Size2 / 2; }
        }

        public void SetSize1(double size)
        {
            Size1 = size;
        }

        public void SetSize2(double size)
        {
            Size2 = size;
        }

        public void SetLength(double length)
        {
            Length = length;
        }

        public void SetRodLength(double length)
        {
            RodLength = length;
        }

        public void SetNumberOfSides(int sides)
        {
            NumberOfSides = sides;
        }

        public void SetTrajectoryLength(double length)
        {
            TrajectoryLength = length;
        }
    }

    /// <summary>How an intermittent weld is split: NumberOfWelds segments of Length, Pitch apart.</summary>
    public class WeldIntermittentData
    {
        public double Length;
        public double Pitch;
        public int NumberOfWelds;
        public bool IsAtCenter;
        public bool IsAngular;
    }

    /// <summary>The geometry of a weld: the wires (connected chains of edges) it runs along.</summary>
    public class WeldGeometry
    {
        public WeldGeometry(IEnumerable<Line> wires)
        {
            Wires = new List<Line>(wires);
        }

        public List<Line> Wires { get; private set; }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.Modeler;

    /// <summary>Sets the number of segments of an intermittent fillet weld.</summary>
    public class SetFilletWeldNumberOfElementsCommand : ICommand
    {
        private readonly IWeldObject weld;
        private readonly int number;

        private SetFilletWeldNumberOfElementsCommand(IWeldObject weld, int number)
        {
            this.weld = weld;
            this.number = number;
        }

        public static SetFilletWeldNumberOfElementsCommand Create(IWeldObject weld, int number)
        {
            return new SetFilletWeldNumberOfElementsCommand(weld, number);
        }

        public string Name
        {
            get { return "Set Number of Welds"; }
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
            weld.Parameters.InterData.NumberOfWelds = number;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Sets the segment length of an intermittent fillet weld.</summary>
    public class SetFilletWeldIntDataLengthCommand : ICommand
    {
        private readonly IWeldObject weld;
        private readonly double length;

        private SetFilletWeldIntDataLengthCommand(IWeldObject weld, double length)
        {
            this.weld = weld;
            this.length = length;
        }

        public static SetFilletWeldIntDataLengthCommand Create(IWeldObject weld, double length)
        {
            return new SetFilletWeldIntDataLengthCommand(weld, length);
        }

        public string Name
        {
            get { return "Set Intermittent Weld Length"; }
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
            weld.Parameters.InterData.Length = length;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

// The host namespace that SpotWeldPropertiesProxy.cs imports and from which it calls nothing.
namespace OblaLio.Transactions { internal static class WeldsNamespaceMarker { } }
