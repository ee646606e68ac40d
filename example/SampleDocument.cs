using OblaLio.Geometry;

namespace OblaLio.Example
{
    /// <summary>The document the example opens: one object or more of each kind the panel shows.</summary>
    public static class SampleDocument
    {
        public static Document Create()
        {
            var document = new Document();
            var x = new Direction(1, 0, 0);
            var y = new Direction(0, 1, 0);
            var z = new Direction(0, 0, 1);
            new DatumPlane(document, "Datum Plane XY", new Plane(new Point3D(0, 0, 0), x, y));
            new DatumPlane(document, "Datum Plane XZ", new Plane(new Point3D(0, 0, 0.01), x, z));
            new DatumPlane(document, "Datum Plane (sketch)", new Plane(new Point3D(0.02, 0, 0), y, z)) { CurveCount = 3 };
            new DatumLine(document, "Datum Line", new Line(new Point3D(0.005, 0.0125, 0), new Direction(1, 1, 0)));
            new DatumPoint(document, "Datum Point", new Point3D(0.001, 0.002, 0.003)) { Pinned = true };

            // Notes, leaders, dimensions and datum annotations
            IEvaluation planeXY = document.Objects.Find(o => o.ToString() == "Datum Plane XY");
            new Annotations.Note(document, "Note \"DRILL 4X\"", new Frame(new Point3D(0.03, 0.02, 0), x, y))
                { Parent = planeXY, FlagnoteType = Annotations.FlagnoteType.Triangle, MinimumFlagnoteWidth = Annotations.MinimumFlagnoteWidth.Two };
            var circularNote = new Annotations.Note(document, "Note \"MADE IN OBLA\" (circular)", new Frame(new Point3D(0.07, 0.02, 0), x, y))
                { Parent = planeXY, FlagnoteType = Annotations.FlagnoteType.Triangle, MinimumFlagnoteWidth = Annotations.MinimumFlagnoteWidth.Two, Stacked = true };
            circularNote.NoteText.Properties.CircularTextProperties.Center = new Point3D(0.06, 0.02, 0);
            circularNote.CircularTextType = Annotations.CircularTextType.Clockwise;
            circularNote.CircularTextRadius = 0.01;
            var arrow = new Annotations.LeaderTerminatorStyle(Annotations.LeaderTerminatorShape.Arrow, Annotations.LeaderTerminatorFillStyle.Fill);
            var pointer = new Annotations.LeaderTerminatorStyle(Annotations.LeaderTerminatorShape.Pointer, Annotations.LeaderTerminatorFillStyle.Unfilled);
            new Annotations.Leader(document, "Leader 1", arrow);
            new Annotations.Leader(document, "Leader 2 (all around)", arrow) { AllAround = true };
            new Annotations.Leader(document, "Leader 3 (smart, on a face)", pointer) { EndsOnFace = true };
            new Annotations.DatumCallout(document, "Datum Callout A") { TextHeight = 0.0035 };
            new Annotations.DatumCallout(document, "Datum Callout B") { TextHeight = 0.0035, Layout = Annotations.RectangleSide.Left, NumberOfCallouts = 2 };
            new DatumTargetCircle(document, "Datum Target A1 (circle)", 0.006);
            new DatumTargetCircle(document, "Datum Target A2 (circle)", 0.006) { Rotation = System.Math.PI / 4 };
            new DatumTargetLine(document, "Datum Target B1 (line)", new Line(new Point3D(0.02, 0, 0), x)) { StartParam = 0.005, EndParam = -0.005 };
            new DatumTargetLine(document, "Datum Target B2 (line)", new Line(new Point3D(0.02, 0.01, 0), x)) { StartParam = 0.0075, EndParam = -0.0075 };
            var frameABC = new NominalGeo.DatumReferenceFrame(document, "Datum Reference Frame |A|B|C|");
            frameABC.PrimaryLevel.Features.Add(new NominalGeo.DatumFeature("A", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.PrimaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.zTranslation, NominalGeo.DegreeOfFreedom.xRotation, NominalGeo.DegreeOfFreedom.yRotation });
            frameABC.SecondaryLevel.Features.Add(new NominalGeo.DatumFeature("B", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.SecondaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.yTranslation, NominalGeo.DegreeOfFreedom.zRotation });
            frameABC.TertiaryLevel.Features.Add(new NominalGeo.DatumFeature("C", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.TertiaryLevel.Constrained.Add(NominalGeo.DegreeOfFreedom.xTranslation);
            var frameDE = new NominalGeo.DatumReferenceFrame(document, "Datum Reference Frame |D|E| (cone)");
            frameDE.PrimaryLevel.Features.Add(new NominalGeo.DatumFeature("D", new NominalGeo.PlanarSurfaceFeature()));
            frameDE.PrimaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.zTranslation, NominalGeo.DegreeOfFreedom.xRotation, NominalGeo.DegreeOfFreedom.yRotation });
            frameDE.SecondaryLevel.Features.Add(new NominalGeo.DatumFeature("E", new NominalGeo.ConicalSurfaceFeature()));
            frameDE.SecondaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.xTranslation, NominalGeo.DegreeOfFreedom.yTranslation });
            return document;
        }
    }
}
