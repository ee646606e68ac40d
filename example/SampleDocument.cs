using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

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
            var iProfile = new Part(document, "I-Profile 200x100", PartType.BeamProfile) { OverrideMaterial = new Material(document.Materials, "Steel", 7850) };
            iProfile.BeamProfileAspect = new BeamProfileAspect(new BeamProperties { Area = 2.848e-3, CentroidY = 0.1, ShearCenterY = 0.1, Ixx = 1.943e-5, Iyy = 1.424e-6, TorsionalConstant = 6.98e-8, WarpingConstant = 1.299e-8 });
            var tube = new Part(document, "Square Tube 80x80", PartType.BeamProfile) { OverrideMaterial = new Material(document.Materials, "Aluminium", 2700) };
            tube.BeamProfileAspect = new BeamProfileAspect(new BeamProperties { Area = 1.17e-3, CentroidX = 0.04, CentroidY = 0.04, ShearCenterX = 0.04, ShearCenterY = 0.04, Ixx = 1.11e-6, Iyy = 1.11e-6, TorsionalConstant = 1.79e-6 });
            var sketch = new SketchCurveContainer(Design.Of(document).MasterPart, SketchCurveContainerType.Geometry);
            var line1 = new SketchCurve(document, "Sketch Line 1", sketch, TrimmedCurve.Create(new Line(new Point3D(0, 0, 0), x), new Interval(0, 2)));
            var line2 = new SketchCurve(document, "Sketch Line 2", sketch, TrimmedCurve.Create(new Line(new Point3D(0, 0.5, 0), x), new Interval(0, 2)));
            var hexagon = new SketchCurve(document, "Sketch Hexagon", sketch, TrimmedCurve.Create(new Polygon(new Point3D(1, 1, 0), x, y, 0.25, 6), new Interval(0, 1)));
            var spline = new SketchCurve(document, "Sketch Spline", sketch, TrimmedCurve.Create(new Spline(new[] { new Point3D(0, 1, 0), new Point3D(0.5, 1.5, 0), new Point3D(1, 1.2, 0) }, false)));
            foreach (var curve in new[] { line1, line2, hexagon })
                AppearanceHelper.SetColor(curve, Color.RoyalBlue, null);
            AppearanceHelper.SetColor(spline, Color.DarkOrange, null);
            new Beam(document, "Beam 1", line1, iProfile);
            new Beam(document, "Beam 2", line2, iProfile) { Orientation = 90 };
            return document;
        }
    }
}
