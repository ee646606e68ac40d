// Stand-in for the CAD host's faces and edges: the document's nominal faces and edges (owned by a
// body, or by the junction or thread whose geometry they are), the modeler's faces (with their
// surface) and edges under them, edge points and vertices, the recognition of rounds (fillets)
// and chamfers with the round and chamfer commands, thin walls (offset relationships between two
// faces) with their commands, coaxial face groups, and the window's tools and the modeling
// integrations that the face and edge rows read. Plain in-memory objects; each command writes what
// it is given into them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public interface INominalFace : IEvaluation
    {
        Face ModelerFace { get; }

        /// <summary>The body the face lies on.</summary>
        new INominalBody Parent { get; }
    }

    public interface IDesignFace
    {
    }

    /// <summary>
    /// A face of a body, or of a junction or thread whose geometry it is (a face that a junction
    /// owns lies on the body of the junction's part), deleted with its owner. It keeps what the
    /// user gave it: its colour, its chamfer's setbacks, its thin walls and groups, and the mesh
    /// counts on it.
    /// </summary>
    public class NominalFace : Evaluation, INominalFace
    {
        private NominalFaceDef definition;

        /// <summary>A face that is not listed among the document's objects.</summary>
        public NominalFace(IEvaluation owner, object geometry)
            : base((Document)owner.Context.Document)
        {
            Initialize(owner, geometry);
        }

        /// <summary>A face listed among the document's objects under its name.</summary>
        public NominalFace(Document document, string name, IEvaluation owner, object geometry)
            : base(document, name)
        {
            Initialize(owner, geometry);
        }

        private void Initialize(IEvaluation owner, object geometry)
        {
            Parent = owner;
            ModelerFace = new Face(geometry);
            definition = new NominalFaceDef(this);
            (owner as INominalBody)?.Faces.Add(this);
        }

        public Face ModelerFace { get; private set; }

        /// <summary>The face's own colour, over its body's; null when it has none.</summary>
        public Color? OverrideColor { get; set; }

        /// <summary>The chamfer the face is, with its setbacks; null when it is no chamfer.</summary>
        public ChamferInfo ChamferInfo { get; set; }

        /// <summary>
        /// What the modeler measures on a planar or conical face that bevels two faces: the edges
        /// it meets them at and its setbacks from their former edge; null for a face that bevels none.
        /// </summary>
        public Chamfer3DHelper.ChamferInformation Bevel { get; set; }

        /// <summary>The analysis mesh's elements and nodes on the face; none until it is meshed.</summary>
        public int MeshElementCount { get; set; }

        public int MeshNodeCount { get; set; }

        /// <summary>The thin walls and groups the face is in.</summary>
        internal List<object> Links { get; } = new List<object>();

        IDefinition IEvaluation.Definition
        {
            get { return definition; }
        }

        bool IEvaluation.IsDeleted
        {
            get { return IsDeleted || Parent.IsDeleted; }
        }

        INominalBody INominalFace.Parent
        {
            get
            {
                var body = Parent as INominalBody;
                if (body != null)
                    return body;
                IPart part = Parent as IPart ?? Parent.GetParent<IPart>();
                var document = Context.Document as Document;
                if (part == null || document == null)
                    return null;
                return document.Objects.OfType<INominalBody>().FirstOrDefault(b => b.Parent == part);
            }
        }
    }

    /// <summary>
    /// The definition of a design's face. A user who says a round face is no round sets its fillet
    /// information to UserDefinedNone; resetting that gives the face back what it was recognized as.
    /// </summary>
    public class NominalFaceDef : Definition
    {
        private readonly NominalFace face;
        private FilletInfo recognized;

        public NominalFaceDef(NominalFace face)
        {
            this.face = face;
        }

        /// <summary>The object the face is defined in.</summary>
        public IEvaluation Parent
        {
            get { return face.Parent; }
        }

        /// <summary>Undoes the user's "no round"; false when the face carries none.</summary>
        public bool ResetUserDefinedNoneFilletInfoByUser(IDesignContext context)
        {
            if (face.ModelerFace.FilletInfo != FilletInfo.UserDefinedNone)
                return false;
            face.ModelerFace.FilletInfo = recognized;
            recognized = null;
            return true;
        }

        public void RemoveFilletInfoByUser(IDesignContext context)
        {
            if (face.ModelerFace.FilletInfo != FilletInfo.UserDefinedNone)
                recognized = face.ModelerFace.FilletInfo;
            face.ModelerFace.FilletInfo = FilletInfo.UserDefinedNone;
        }
    }

    public static class NominalFaceExtensions
    {
        /// <summary>The face's relationship of type T (such as a thin wall), or null.</summary>
        public static T FindRelationship<T>(this INominalFace face) where T : class
        {
            var nominalFace = face as NominalFace;
            return nominalFace == null ? null : nominalFace.Links.OfType<T>().FirstOrDefault();
        }

        /// <summary>The face's group of type T (such as its coaxial faces), or null.</summary>
        public static T FindGroup<T>(this INominalFace face) where T : class
        {
            return face.FindRelationship<T>();
        }

        /// <summary>The window's colour for the face, else the face's own; null when it takes its body's.</summary>
        public static Color? GetOverrideColor(this INominalFace face, IHasVisualOverride visualOverrides)
        {
            Color color;
            var windowOverrides = visualOverrides as VisualOverrides;
            if (windowOverrides != null && windowOverrides.Colors.TryGetValue(face, out color))
                return color;
            var nominalFace = face as NominalFace;
            return nominalFace == null ? null : nominalFace.OverrideColor;
        }
    }

    public static class EvaluationModifiedExtensions
    {
        /// <summary>Marks the object changed, so that the host regenerates it.</summary>
        public static void SetModified(this IEvaluation eval)
        {
            var definition = eval.Definition as Definition;
            if (definition != null)
                definition.UpdateState = UpdateState.NeedsUpdate;
        }
    }

    public interface INominalEdge : IEvaluation
    {
        Edge ModelerEdge { get; }

        /// <summary>The edge's curve between its ends.</summary>
        ITrimmedCurve TrimmedCurve { get; }
    }

    /// <summary>A point on an edge, such as one picked for a dimension.</summary>
    public interface IEdgePoint : IEvaluation
    {
        Point3D Point { get; }

        new INominalEdge Parent { get; }
    }

    public class EdgePoint : Evaluation, IEdgePoint
    {
        public EdgePoint(Document document, string name, INominalEdge edge, Point3D point)
            : base(document, name)
        {
            Parent = edge;
            Point = point;
        }

        public Point3D Point { get; set; }

        INominalEdge IEdgePoint.Parent
        {
            get { return (INominalEdge)Parent; }
        }
    }

    /// <summary>The chamfer a face is: its setbacks from the former edge; a right setback of 0 is the left one.</summary>
    public interface IChamferInfo
    {
        bool IsSetbackSymmetric { get; }

        double EffectiveLeftSetback { get; }
    }

    public class ChamferInfo : IChamferInfo
    {
        public ChamferInfo(double leftSetback, double rightSetback)
        {
            LeftSetback = leftSetback;
            RightSetback = rightSetback;
        }

        public double LeftSetback { get; set; }

        public double RightSetback { get; set; }

        public bool IsSetbackSymmetric
        {
            get { return RightSetback == 0 || Accuracy.EqualLengths(RightSetback, LeftSetback); }
        }

        public double EffectiveLeftSetback
        {
            get { return LeftSetback; }
        }
    }

    /// <summary>Where a thin wall's offset is measured from.</summary>
    public enum OffsetRelationshipBaseline
    {
        None,
        ThisFace,
        OtherFace,
        MidSurface,
        Middle = MidSurface
    }

    /// <summary>A thin wall: two faces a signed offset apart, measured from a baseline.</summary>
    public interface IOffsetRelationship
    {
        bool IsDeleted { get; }

        double Offset { get; }

        INominalFace FirstFace { get; }

        INominalFace SecondFace { get; }

        OffsetRelationshipBaseline Baseline { get; }

        /// <summary>The face the wall is measured from, for a ThisFace or OtherFace baseline.</summary>
        INominalFace BaselineFace { get; }

        INominalFace GetOtherFace(INominalFace face);
    }

    public class OffsetRelationship : IOffsetRelationship
    {
        /// <summary>A wall from the first face to the second, measured from the first.</summary>
        public OffsetRelationship(NominalFace firstFace, NominalFace secondFace, double offset)
        {
            FirstFace = firstFace;
            SecondFace = secondFace;
            Offset = offset;
            Baseline = OffsetRelationshipBaseline.ThisFace;
            BaselineFace = firstFace;
            firstFace.Links.Add(this);
            secondFace.Links.Add(this);
        }

        public bool IsDeleted { get; private set; }

        public double Offset { get; set; }

        public INominalFace FirstFace { get; private set; }

        public INominalFace SecondFace { get; private set; }

        public OffsetRelationshipBaseline Baseline { get; set; }

        public INominalFace BaselineFace { get; set; }

        public INominalFace GetOtherFace(INominalFace face)
        {
            return face == FirstFace ? SecondFace : FirstFace;
        }

        public void Delete()
        {
            IsDeleted = true;
        }
    }

    /// <summary>Faces that share one axis, such as the pieces of a split cylinder.</summary>
    public interface ICoaxialFaceGroup
    {
        bool IsDeleted { get; }

        string Moniker { get; }

        ICollection<INominalFace> Faces { get; }
    }

    public class CoaxialFaceGroup : ICoaxialFaceGroup
    {
        private readonly Guid id = Guid.NewGuid();

        public CoaxialFaceGroup(params NominalFace[] faces)
        {
            Faces = faces;
            foreach (NominalFace face in faces)
                face.Links.Add(this);
        }

        public bool IsDeleted { get; set; }

        public string Moniker
        {
            get { return "CoaxialFaceGroup:" + id.ToString("N"); }
        }

        public ICollection<INominalFace> Faces { get; private set; }
    }

    public static class NominalMidsurfaceBodyHelper
    {
        public static bool IsMidsurfaceBody(INominalBody body)
        {
            return body is INominalMidsurfaceBody;
        }
    }

    public static class LegacyHelper
    {
        /// <summary>Whether documents use the newer sheet-metal model; the stand-in's use the legacy one.</summary>
        public static bool NewSheetMetal { get; set; }
    }

    /// <summary>The host's application modes.</summary>
    public static class RuntimeHelper
    {
        /// <summary>Whether the host runs as its "Disco" edition, as ApplicationHelper says.</summary>
        public static bool IsDisco
        {
            get { return ApplicationHelper.Instance.IsDisco; }
        }
    }

    /// <summary>A part's rounds made on its edges by the "Set Edge Treatment" command.</summary>
    public class EdgeTreatment
    {
        private EdgeTreatment()
        {
        }

        /// <summary>In metres.</summary>
        public double BlendRadius { get; set; }

        /// <summary>A new treatment of the edge, kept in the part's table.</summary>
        public static EdgeTreatment Create(IPart part, INominalEdge edge)
        {
            var treatment = new EdgeTreatment();
            part.EdgeTreatmentTable.Add(edge, treatment);
            return treatment;
        }
    }
}

namespace OblaLio.Modeler
{
    /// <summary>
    /// A face of the modeler: its surface (a plane or cylinder of the stand-in's geometry, or a
    /// surface the modeler keeps in its own form), what it was recognized as (a round), and what
    /// the modeler measures on it.
    /// </summary>
    public class Face
    {
        private readonly object geometry;

        public Face(object geometry)
        {
            this.geometry = geometry;
        }

        /// <summary>The surface, when it is of type T; else null.</summary>
        public T GetGeometry<T>() where T : class
        {
            return geometry as T;
        }

        public SurfaceType SurfaceType
        {
            get
            {
                if (geometry is Plane)
                    return SurfaceType.Plane;
                if (geometry is Cylinder)
                    return SurfaceType.Cylinder;
                return SurfaceType.Modeler;
            }
        }

        /// <summary>The round the face was recognized as; null when it is none.</summary>
        public FilletInfo FilletInfo { get; set; }

        /// <summary>In square metres.</summary>
        public double Area { get; set; }

        public Point3D MidPoint { get; set; }

        /// <summary>The normal at the mid point; a plane's own.</summary>
        public Direction Normal { get; set; }

        public bool IsReversed { get; set; }

        /// <summary>What the modeler's check finds wrong with the face; null when nothing.</summary>
        public string Faults { get; set; }

        /// <summary>The stand-in's faces are balanced about their mid point.</summary>
        public Point3D GetCenterOfMass()
        {
            return MidPoint;
        }

        /// <summary>True, with what is wrong, when the check finds faults.</summary>
        public bool CheckFaults(out string faults)
        {
            faults = Faults;
            return Faults != null;
        }
    }

    /// <summary>
    /// What the modeler recognized a round face as: a true round (fillet) or a setback, its radius,
    /// and whether the radius varies along it. UserDefinedNone marks a face the user said is no round.
    /// </summary>
    public class FilletInfo
    {
        public static readonly FilletInfo UserDefinedNone = new FilletInfo(0, false, false);

        public FilletInfo(double radius, bool isFillet, bool isVariable)
        {
            Radius = radius;
            IsFillet = isFillet;
            IsVariable = isVariable;
        }

        /// <summary>In metres.</summary>
        public double Radius { get; set; }

        public bool IsFillet { get; private set; }

        public bool IsVariable { get; set; }
    }

    public interface IVertex
    {
        double Precision { get; }

        bool HasPrecision { get; }
    }

    public class Vertex : IVertex
    {
        public Vertex(Point3D point)
        {
            Point = point;
            Precision = Accuracy.LengthAccuracy;
        }

        public Point3D Point { get; private set; }

        /// <summary>How far, in metres, the vertex may be from its edges' ends.</summary>
        public double Precision { get; set; }

        /// <summary>Whether the vertex has a precision of its own (a tolerant vertex).</summary>
        public bool HasPrecision { get; set; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Vertex ({0}, {1}, {2})", Point.X, Point.Y, Point.Z);
        }
    }

    public interface IEdge
    {
        IVertex Start { get; }

        IVertex End { get; }

        Point3D StartVertexPoint { get; }

        Point3D EndVertexPoint { get; }

        double Precision { get; }
    }

    public enum EdgeType
    {
        Line,
        Curve
    }

    /// <summary>An edge of the modeler: its curve, its end vertices and the faces it bounds.</summary>
    public class Edge : IEdge
    {
        private ITrimmedCurve curve;

        /// <summary>An edge whose curve is not known yet.</summary>
        public Edge()
        {
            Precision = Accuracy.LengthAccuracy;
        }

        public Edge(ITrimmedCurve curve)
            : this()
        {
            Curve = curve;
        }

        internal INominalEdge NominalEdge { get; set; }

        /// <summary>Setting the curve puts new vertices at its ends.</summary>
        public ITrimmedCurve Curve
        {
            get { return curve; }
            set
            {
                curve = value;
                Start = new Vertex(value.StartPoint);
                End = new Vertex(value.EndPoint);
            }
        }

        public IVertex Start { get; private set; }

        public IVertex End { get; private set; }

        public Point3D StartVertexPoint
        {
            get { return curve.StartPoint; }
        }

        public Point3D EndVertexPoint
        {
            get { return curve.EndPoint; }
        }

        /// <summary>In metres, measured along the curve.</summary>
        public double Length
        {
            get
            {
                const int steps = 64;
                var trimmed = (TrimmedCurve)curve;
                double length = 0;
                Point3D last = curve.StartPoint;
                for (int i = 1; i <= steps; i++)
                {
                    Point3D next = trimmed.PointAt(curve.Interval.Start + i * (curve.Interval.End - curve.Interval.Start) / steps);
                    length += Math.Sqrt((next.X - last.X) * (next.X - last.X) + (next.Y - last.Y) * (next.Y - last.Y) + (next.Z - last.Z) * (next.Z - last.Z));
                    last = next;
                }
                return length;
            }
        }

        public Point3D MidPoint
        {
            get { return ((TrimmedCurve)curve).PointAt((curve.Interval.Start + curve.Interval.End) / 2); }
        }

        public EdgeType Type
        {
            get { return curve.GetCurve<ILine>() != null ? EdgeType.Line : EdgeType.Curve; }
        }

        /// <summary>The faces the edge bounds, one fin (use of the edge) each.</summary>
        public IList<Face> Fins { get; } = new List<Face>();

        /// <summary>Whether the faces meet tangentially at the edge.</summary>
        public bool IsSmooth { get; set; }

        public bool IsReversed { get; set; }

        /// <summary>How far, in metres, the edge may be from its faces.</summary>
        public double Precision { get; set; }

        /// <summary>Whether the edge has a precision of its own (a tolerant edge).</summary>
        public bool HasPrecision { get; set; }

        /// <summary>What the modeler's check finds wrong with the edge; null when nothing.</summary>
        public string Faults { get; set; }

        /// <summary>One of the document's edges that stand on this one.</summary>
        public INominalEdge GetOneNominalEdge()
        {
            return NominalEdge;
        }

        public bool CheckFaults(out string faults)
        {
            faults = Faults;
            return Faults != null;
        }
    }

    /// <summary>An edge of a body, or of the junction or thread whose geometry it is, deleted with its owner.</summary>
    public class NominalEdge : Evaluation, INominalEdge
    {
        /// <summary>An edge that is not listed among the document's objects.</summary>
        public NominalEdge(IEvaluation owner, Edge edge)
            : base((Document)owner.Context.Document)
        {
            Initialize(owner, edge);
        }

        /// <summary>An edge listed among the document's objects under its name.</summary>
        public NominalEdge(Document document, string name, IEvaluation owner, Edge edge)
            : base(document, name)
        {
            Initialize(owner, edge);
        }

        private void Initialize(IEvaluation owner, Edge edge)
        {
            Parent = owner;
            ModelerEdge = edge;
            edge.NominalEdge = this;
            (owner as INominalBody)?.Edges.Add(this);
        }

        public Edge ModelerEdge { get; private set; }

        public ITrimmedCurve TrimmedCurve
        {
            get { return ModelerEdge.Curve; }
        }

        /// <summary>The analysis mesh's elements and nodes on the edge; none until it is meshed.</summary>
        public int MeshElementCount { get; set; }

        public int MeshNodeCount { get; set; }

        bool IEvaluation.IsDeleted
        {
            get { return IsDeleted || Parent.IsDeleted; }
        }
    }
}

namespace OblaLio.Geometry
{
    /// <summary>The kind of a face's surface.</summary>
    public enum SurfaceType
    {
        Plane,
        Cylinder,
        Cone,
        Sphere,
        Torus,
        Modeler
    }

    public static class FaceGeometry
    {
        public static Direction Normal(Face face)
        {
            return face.Normal;
        }

        public static Point3D MidPoint(Face face)
        {
            return face.MidPoint;
        }
    }

    public static class Point3DExtensions
    {
        /// <summary>Whether the other point lies within the distance, in metres, of this one.</summary>
        public static bool IsInVicinity(this Point3D point, Point3D other, double distance)
        {
            double dx = point.X - other.X, dy = point.Y - other.Y, dz = point.Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz) <= distance;
        }
    }
}

namespace OblaLio.Commands
{
    /// <summary>The face a thin wall is offset from. The host names each option twice (Face1 is WhereThis, and so on).</summary>
    public enum BaselineOptions
    {
        None = 0,
        NoBaseline = None,
        WhereThis = 1,
        Face1 = WhereThis,
        OtherFace = 2,
        Face2 = OtherFace,
        Center = 3,
        Middle = Center
    }

    /// <summary>A command of the stand-in that changes faces or edges when it is applied.</summary>
    public abstract class FaceEdgeCommand : ICommand
    {
        protected FaceEdgeCommand(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public abstract void Apply();

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Reads what the modeler recognized round faces as.</summary>
    public static class Fillet3DHelper
    {
        public static bool GetFilletFace(INominalFace face, out FilletFace filletFace)
        {
            FilletInfo info = Occurrence.GetMaster(face).ModelerFace.FilletInfo;
            bool isRound = info != null && info != FilletInfo.UserDefinedNone;
            filletFace = isRound ? new FilletFace(info) : null;
            return isRound;
        }

        public static bool IsFilletFace(INominalFace face)
        {
            FilletFace filletFace;
            return GetFilletFace(face, out filletFace) && filletFace.IsFillet;
        }

        public static bool IsVariableFilletFace(INominalFace face)
        {
            FilletFace filletFace;
            return GetFilletFace(face, out filletFace) && filletFace.IsVariable;
        }
    }

    /// <summary>A round face as the modeler recognized it.</summary>
    public class FilletFace
    {
        private readonly FilletInfo info;

        public FilletFace(FilletInfo info)
        {
            this.info = info;
        }

        public bool IsFillet
        {
            get { return info.IsFillet; }
        }

        public bool IsVariable
        {
            get { return info.IsVariable; }
        }

        /// <summary>In metres.</summary>
        public double Radius
        {
            get { return info.Radius; }
        }
    }

    /// <summary>Reads and writes the chamfers faces are.</summary>
    public static class Chamfer3DHelper
    {
        /// <summary>What the modeler measures on a face that bevels two others.</summary>
        public class ChamferInformation
        {
            public INominalEdge LeftEdge { get; set; }

            public INominalEdge RightEdge { get; set; }

            /// <summary>In metres.</summary>
            public double LeftDist { get; set; }

            public double RightDist { get; set; }
        }

        private static NominalFace Master(INominalFace face)
        {
            return Occurrence.GetMaster(face) as NominalFace;
        }

        public static IChamferInfo GetChamferInfo(INominalFace face)
        {
            NominalFace master = Master(face);
            return master == null ? null : master.ChamferInfo;
        }

        /// <summary>Makes the face no chamfer.</summary>
        public static void RemoveChamferInfo(IPart part, INominalFace face)
        {
            NominalFace master = Master(face);
            if (master != null)
                master.ChamferInfo = null;
        }

        public static bool GetLeftSetback(INominalFace face, out double setback)
        {
            IChamferInfo info = GetChamferInfo(face);
            setback = info == null ? 0 : ((ChamferInfo)info).LeftSetback;
            return info != null;
        }

        /// <summary>The right setback; 0 when the chamfer takes the left one on both sides.</summary>
        public static bool GetRightSetback(INominalFace face, out double setback)
        {
            IChamferInfo info = GetChamferInfo(face);
            setback = info == null ? 0 : ((ChamferInfo)info).RightSetback;
            return info != null;
        }

        /// <summary>Sets the left setback, making the face a chamfer when it is none.</summary>
        public static void SetLeftSetback(INominalFace face, double setback)
        {
            Chamfer(face).LeftSetback = setback;
        }

        public static void SetRightSetback(INominalFace face, double setback)
        {
            Chamfer(face).RightSetback = setback;
        }

        /// <summary>Whether the face bevels two others, and what is measured on it at the point.</summary>
        public static bool IsChamferFaceCheckByRefPoint(INominalFace face, Point3D point, bool measureSetbacks, out ChamferInformation info)
        {
            NominalFace master = Master(face);
            Chamfer3DHelper.ChamferInformation bevel = master == null ? null : master.Bevel;
            info = bevel == null ? null : new ChamferInformation { LeftEdge = bevel.LeftEdge, RightEdge = bevel.RightEdge, LeftDist = bevel.LeftDist, RightDist = bevel.RightDist };
            return info != null;
        }

        private static ChamferInfo Chamfer(INominalFace face)
        {
            NominalFace master = Master(face);
            if (master.ChamferInfo == null)
                master.ChamferInfo = new ChamferInfo(0, 0);
            return master.ChamferInfo;
        }
    }

    /// <summary>Gives round faces one constant radius.</summary>
    public class ConstantFilletCommand : FaceEdgeCommand
    {
        private readonly double radius;
        private readonly ICollection<IEvaluation> faces;

        public ConstantFilletCommand(InteractionWindow window, double radius, ICollection<IEvaluation> faces, bool keepSelection)
            : base("Round")
        {
            this.radius = radius;
            this.faces = faces;
        }

        public override void Apply()
        {
            foreach (INominalFace face in faces.OfType<INominalFace>())
            {
                FilletInfo info = Occurrence.GetMaster(face).ModelerFace.FilletInfo;
                if (info == null || info == FilletInfo.UserDefinedNone)
                    continue;
                info.Radius = radius;
                info.IsVariable = false;
            }
        }
    }

    /// <summary>
    /// Sets the setbacks of chamfer faces; a setback of 0 is left as it is. The edges form takes
    /// one distance for both setbacks; the stand-in has no solid to cut new chamfers into, so it
    /// sets the chamfer faces only.
    /// </summary>
    public class ChamferCommand : FaceEdgeCommand
    {
        private readonly double leftSetback;
        private readonly double rightSetback;
        private readonly ICollection<INominalFace> faces;

        public ChamferCommand(InteractionWindow window, double leftSetback, double rightSetback, ICollection<INominalFace> faces, bool keepSelection)
            : base("Chamfer")
        {
            this.leftSetback = leftSetback;
            this.rightSetback = rightSetback;
            this.faces = faces;
        }

        public ChamferCommand(InteractionWindow window, double distance, ICollection<INominalEdge> edges, ICollection<INominalFace> faces, bool keepSelection)
            : this(window, distance, distance, faces, keepSelection)
        {
        }

        public override void Apply()
        {
            foreach (INominalFace face in faces)
            {
                if (Chamfer3DHelper.GetChamferInfo(face) == null)
                    continue;
                if (leftSetback > 0)
                    Chamfer3DHelper.SetLeftSetback(face, leftSetback);
                if (rightSetback > 0)
                    Chamfer3DHelper.SetRightSetback(face, rightSetback);
            }
        }
    }

    /// <summary>Sets the offset of the faces' thin walls, keeping each wall's side.</summary>
    public class ModifyThinCommand : FaceEdgeCommand
    {
        private readonly double offset;
        private readonly ICollection<INominalFace> faces;

        public ModifyThinCommand(InteractionWindow window, double offset, ICollection<INominalFace> faces)
            : base("Modify Thin")
        {
            this.offset = offset;
            this.faces = faces;
        }

        /// <summary>Reads a wall's offset or a thickness in the owner's units: more than 0, or 0 too when allowed.</summary>
        public static bool TryGetOffsetArgument(IHasUnits owner, string text, out double offset, bool allowZero)
        {
            if (!Length.Parse(text, owner, out offset))
                return false;
            return offset > 0 || (allowZero && offset == 0);
        }

        public override void Apply()
        {
            foreach (INominalFace face in faces)
            {
                var relationship = (OffsetRelationship)face.FindRelationship<IOffsetRelationship>();
                relationship.Offset = relationship.Offset < 0 ? -offset : offset;
            }
        }
    }

    /// <summary>Removes the faces' thin walls.</summary>
    public class RemoveThinCommand : FaceEdgeCommand
    {
        private readonly ICollection<INominalFace> faces;

        public RemoveThinCommand(ICollection<INominalFace> faces)
            : base("Remove Thin")
        {
            this.faces = faces;
        }

        public override void Apply()
        {
            foreach (INominalFace face in faces)
            {
                var relationship = face.FindRelationship<IOffsetRelationship>() as OffsetRelationship;
                if (relationship != null)
                    relationship.Delete();
            }
        }
    }

    /// <summary>Measures a thin wall from one of its faces, or from its middle.</summary>
    public class ModifyBaselineCommand : FaceEdgeCommand
    {
        private readonly OffsetRelationship relationship;
        private readonly OffsetRelationshipBaseline baseline;
        private readonly INominalFace baselineFace;

        public ModifyBaselineCommand(IOffsetRelationship relationship, OffsetRelationshipBaseline baseline)
            : base("Modify Baseline")
        {
            this.relationship = (OffsetRelationship)relationship;
            this.baseline = baseline;
        }

        public ModifyBaselineCommand(IOffsetRelationship relationship, INominalFace baselineFace)
            : this(relationship, OffsetRelationshipBaseline.ThisFace)
        {
            this.baselineFace = baselineFace;
        }

        public override void Apply()
        {
            relationship.Baseline = baseline;
            relationship.BaselineFace = baselineFace;
        }
    }

    public static class PullHelper
    {
        /// <summary>The faces by the body they lie on, in the order the bodies first come.</summary>
        public static IEnumerable<KeyValuePair<INominalBody, ICollection<INominalFace>>> SortFaces(ICollection<INominalFace> faces)
        {
            return faces.GroupBy(face => face.Parent)
                .Select(group => new KeyValuePair<INominalBody, ICollection<INominalFace>>(group.Key, group.ToList()))
                .ToList();
        }
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>A window's overrides of how objects look.</summary>
    public interface IHasVisualOverride
    {
    }

    /// <summary>The curvature analysis tool: the least and greatest absolute curvature of the faces it shows.</summary>
    public interface IAnalysisCurvatureTool : ITool
    {
        bool TryGetAbsMinMaxFaceCurvature(out double minCurvature, out double maxCurvature);
    }

    /// <summary>The dihedral analysis tool: the least and greatest angle, in radians, between the faces at the edges it shows.</summary>
    public interface IAnalysisDihedralTool : ITool
    {
        bool TryGetMinMaxDihedral(InteractionView view, out double minDihedral, out double maxDihedral);
    }

    public partial class InteractionWindow
    {
        /// <summary>The design the window evaluates.</summary>
        public IDesignContext EvalContext
        {
            get { return Document; }
        }
    }
}

namespace OblaLio.UserInterface.Appearance
{
    using OblaLio.UserInterface;

    public static class GraphicsHelper
    {
        /// <summary>The colour a face is drawn with: its own, else its body's.</summary>
        public static Color GetFaceColor(INominalFace face, IHasVisualOverride visualOverrides)
        {
            return face.GetOverrideColor(visualOverrides) ?? AppearanceHelper.GetColor(face.Parent, visualOverrides);
        }
    }
}

namespace OblaLio.Reports
{
    /// <summary>The host's trace output.</summary>
    public static class DebugOrTrace
    {
        public static void WriteLine(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}

namespace OblaLio.UserInterface.Forms.Widgets
{
    /// <summary>The host's check box widget.</summary>
    public class CheckBox
    {
    }
}

namespace OblaLio.AnsysModelingInterfaces.ComponentReferences
{
    /// <summary>Finds the Ansys modeling integration's model of a document.</summary>
    public class AnsysSessionModelManager
    {
        private readonly Dictionary<Document, AnsysDocModelManager> managers = new Dictionary<Document, AnsysDocModelManager>();

        public static AnsysSessionModelManager Instance { get; } = new AnsysSessionModelManager();

        /// <summary>The document's model; null while the integration has none of it.</summary>
        public AnsysDocModelManager GetDocModelManager(Document document)
        {
            AnsysDocModelManager manager;
            return managers.TryGetValue(document, out manager) ? manager : null;
        }

        public void SetDocModelManager(Document document, AnsysDocModelManager manager)
        {
            managers[document] = manager;
        }
    }

    public class AnsysDocModelManager
    {
        public AnsysQueryHelper QueryHelper { get; } = new AnsysQueryHelper();
    }

    /// <summary>The integration's references to the document's objects.</summary>
    public class AnsysQueryHelper
    {
        public Dictionary<IEvaluation, AnsysTopologyReference> References { get; } = new Dictionary<IEvaluation, AnsysTopologyReference>();

        public AnsysTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation eval)
        {
            AnsysTopologyReference reference;
            return References.TryGetValue(eval, out reference) ? reference : null;
        }

        public int? GetTopoIdFromTopologyReference(AnsysTopologyReference reference)
        {
            return reference.TopoId;
        }
    }

    public class AnsysTopologyReference
    {
        public int ReferenceId { get; set; }

        public int PartId { get; set; }

        public int? TopoId { get; set; }
    }
}

// The Melmedex modeling integration's namespaces, which the edge proxy imports; its model lookup is
// the bodies' (MelmedexSessionModelManager in Bodies.cs).
namespace OblaLio.MelmedexModelingInterfaces { internal static class NamespaceMarker { } }
namespace OblaLio.MelmedexModelingInterfaces.ComponentReferences { internal static class NamespaceMarker { } }

namespace OblaLio
{
    /// <summary>
    /// The body a thread is drawn as: the faces and edges made for the thread belong to it, and it
    /// stands for the thread wherever a face's or edge's owner is asked for, as an occurrence of
    /// the thread would. It is not listed among the document's objects.
    /// </summary>
    public class NominalThreadBody : Evaluation, INominalBody, INominalThread, IDeleteStateProvider
    {
        private readonly NominalThread thread;

        public NominalThreadBody(NominalThread thread)
            : base(thread.Document)
        {
            this.thread = thread;
            Parent = thread.Parent;
        }

        public ILayer Layer { get; set; } = new Layer("Layer0", System.Drawing.Color.DarkGray);

        public IBodyForm Form { get; } = new BodyForm();

        public IMaterial OverrideMaterial { get; set; }

        public IMaterial EffectiveMaterial
        {
            get { return OverrideMaterial; }
        }

        public ICollection<INominalFace> Faces { get; } = new List<INominalFace>();

        public ICollection<INominalEdge> Edges { get; } = new List<INominalEdge>();

        /// <summary>A thread's body is cosmetic: it has no volume.</summary>
        public bool TryGetVolume(out double volume)
        {
            volume = 0;
            return false;
        }

        IPart INominalBody.Parent
        {
            get { return Parent as IPart; }
        }

        bool IDeleteStateProvider.IsDeleted
        {
            get { return IsDeleted || thread.IsDeleted; }
        }

        bool IEvaluation.IsDeleted
        {
            get { return IsDeleted || thread.IsDeleted; }
        }

        public NominalThreadType ThreadType
        {
            get { return thread.ThreadType; }
        }

        public NominalThreadDepthType DepthType
        {
            get { return thread.DepthType; }
        }

        public double? Depth
        {
            get { return thread.Depth; }
        }

        public OblaLio.Annotation.NominalThreadSizeChoice SizeChoice
        {
            get { return thread.SizeChoice; }
            set { thread.SizeChoice = value; }
        }

        public T GetSizeChoice<T>() where T : OblaLio.Annotation.NominalThreadSizeChoice
        {
            return thread.GetSizeChoice<T>();
        }

        public bool IsInner
        {
            get { return thread.IsInner; }
        }

        public bool IsSatisfied
        {
            get { return thread.IsSatisfied; }
        }

        public INominalFace LastSeedThreadedFace
        {
            get { return thread.LastSeedThreadedFace; }
        }

        public bool TryGetInnerDiameter(out double diameter)
        {
            return thread.TryGetInnerDiameter(out diameter);
        }

        public bool TryGetOuterDiameter(out double diameter)
        {
            return thread.TryGetOuterDiameter(out diameter);
        }

        public INominalThreadMaster GetMaster()
        {
            return thread.GetMaster();
        }
    }
}

