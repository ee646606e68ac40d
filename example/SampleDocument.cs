using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Annotation;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Drawing;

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

            // Analysis mesh: the mesh rows are an incubator option of the host, on here.
            IncubatorOptions.AnsysMeshingIntegration = true;
            var blockMesh = new AnalysisMeshAspect(document, "Analysis Mesh (Block)") { MeshBody = new AnsysMesh { MeshState = AnsysMeshState.PermanentCornerNodes }, ElementCount = 1200, NodeCount = 300 };
            var plateMesh = new AnalysisMeshAspect(document, "Analysis Mesh (Plate)") { MeshBody = new AnsysMesh { MeshState = AnsysMeshState.PermanentCornerNodes }, ElementCount = 800, NodeCount = 450 };
            new AnalysisMeshAspect(document, "Analysis Mesh (Lid, not meshed)");
            new AnalysisMeshBoundaryLayersControl(document, "Boundary Layers (first layer)") { InflationOptions = InflationOptions.First, NumLayers = 5, MaxLayers = 8 };
            new AnalysisMeshBoundaryLayersControl(document, "Boundary Layers (maximum)") { MaxLayers = 5 };
            new AnalysisMeshEdgeControl(document, "Edge Mesh Control 1") { ElementSize = 0.002, EdgeDivision = 4 };
            new AnalysisMeshEdgeControl(document, "Edge Mesh Control 2") { ElementSize = 0.002, EdgeDivision = 6 };
            new AnalysisMeshFaceControl(document, "Face Mesh Control 1") { ElementSize = 0.005 };
            new AnalysisMeshFaceControl(document, "Face Mesh Control 2") { ElementSize = 0.005 };
            new AnalysisMeshFaceStyleControl(document, "Face Style Control 1") { NumberDivision = 3, ElementSize = 0.01 };
            new AnalysisMeshFaceStyleControl(document, "Face Style Control 2") { NumberDivision = 3, ElementSize = 0.02 };
            new NominalBoundaryCondition(document, "Temperature (inlet)", "Temperature") { Value = 68 };
            new NominalBoundaryCondition(document, "Temperature (outlet)", "Temperature") { Value = 68 };
            new NominalBoundaryCondition(document, "Force", "Force") { IsVectorBC = true };
            var block = new Blocking(document, "Blocking (Block)") { BlockingDimension = 3, HexaBlocking = new HexaBlocking { HasPreMesh = true, MinElementQuality = 0.42 } };
            block.Volumes.AddRange(new[] { new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Swept), new BlockVolume(HexaBlockType.Free) });
            block.Children.Add(blockMesh);
            var plate = new Blocking(document, "Blocking (Plate)") { BlockingDimension = 2, HexaBlocking = new HexaBlocking { HasPreMesh = true, MinElementQuality = 0.35 } };
            plate.Volumes.AddRange(new[] { new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Swept) });
            plate.Children.Add(plateMesh);
            var tappedHole = new CylindricalFace(document, 0.0034, new Line(new Point3D(0.03, 0, 0), z)) { Hole = new NominalHole() };
            new NominalThread(document, "Thread M8 (tapped hole)", tappedHole, true, NominalThreadStandardSizeChoiceBase.Create("ISO Metric Coarse", "M8"), 0.012);
            new NominalThread(document, "Thread M10 (bolt)", new CylindricalFace(document, 0.005, new Line(new Point3D(0.06, 0, 0), z)), false, NominalThreadStandardSizeChoiceBase.Create("ISO Metric Coarse", "M10"), null);
            new NominalThread(document, "Thread 1/4-20 (stud)", new CylindricalFace(document, 0.003175, new Line(new Point3D(0.09, 0, 0), z)), false, NominalThreadStandardSizeChoiceBase.Create("UNC", "1/4-20"), 0.01);
            new NominalThread(document, "Thread custom (bore)", new CylindricalFace(document, 0.00425, new Line(new Point3D(0.12, 0, 0), x)), true, new NominalThreadCustomSizeChoice(0.00075), null);

            // Patterns of a part's geometry: linear, circular and fill; and evaluated patterns.
            new Pattern(document, "Linear Pattern (holes 4 x 1)", new LinearPatternGenerator(new Vector(0.01, 0, 0), 4, new Vector(0, 0.01, 0), 1, null), new Point3D(0, 0.05, 0));
            new Pattern(document, "Linear Pattern (pins 4 x 2)", new LinearPatternGenerator(new Vector(0.01, 0, 0), 4, new Vector(0, 0.015, 0), 2, null), new Point3D(0, 0.08, 0));
            new Pattern(document, "Linear Pattern (slots 3 x 2)", new LinearPatternGenerator(new Vector(0.012, 0, 0), 3, new Vector(0, 0.015, 0), 2, null), new Point3D(0, 0.11, 0));
            new Pattern(document, "Circular Pattern (6 bolts)", new CircularPatternGenerator(new Line(new Point3D(0.2, 0, 0), z), Math.PI / 3, 6, new Vector(0.01, 0, 0), 1, null), new Point3D(0.23, 0, 0));
            new Pattern(document, "Circular Pattern (8 bolts)", new CircularPatternGenerator(new Line(new Point3D(0.3, 0, 0), z), Math.PI / 4, 8, new Vector(0.01, 0, 0), 1, null), new Point3D(0.33, 0, 0));
            new Pattern(document, "Circular Pattern (2 rings of 12)", new CircularPatternGenerator(new Line(new Point3D(0.4, 0, 0), z), Math.PI / 6, 12, new Vector(0.008, 0, 0), 2, null), new Point3D(0.42, 0, 0));
            new Pattern(document, "Fill Pattern (grid)", new FillPatternGenerator(FillPatternType.Grid, 0.005, 0.005, null, null, null, null, 0.001), new Point3D(0.5, 0, 0));
            new Pattern(document, "Fill Pattern (offset)", new FillPatternGenerator(FillPatternType.Offset, 0.005, 0.006, null, null, null, null, 0.001), new Point3D(0.6, 0, 0));
            new Pattern(document, "Fill Pattern (skewed)", new FillPatternGenerator(FillPatternType.Skewed, 0.004, 0.004, 0.004, 0, 0.002, 0.0035, 0.0005), new Point3D(0.7, 0, 0));
            new EvaluationPattern(document, "Component Pattern (3 brackets)", new LinearPatternGenerator(new Vector(0.02, 0, 0), 3, new Vector(0, 0.02, 0), 1, null), new Point3D(0, 0.2, 0));
            new EvaluationPattern(document, "Component Pattern (5 brackets)", new LinearPatternGenerator(new Vector(0.02, 0, 0), 5, new Vector(0, 0.02, 0), 1, null), new Point3D(0, 0.25, 0));
            new EvaluationPattern(document, "Component Pattern (4 clamps)", new CircularPatternGenerator(new Line(new Point3D(0, 0.3, 0), z), Math.PI / 2, 4, new Vector(0.01, 0, 0), 1, null), new Point3D(0.025, 0.3, 0));
            new EvaluationPattern(document, "Component Pattern (6 clamps)", new CircularPatternGenerator(new Line(new Point3D(0.1, 0.3, 0), z), Math.PI / 3, 6, new Vector(0.01, 0, 0), 1, null), new Point3D(0.125, 0.3, 0));

            // Datum target points; the document's settings give point size, hatch spacing and angle where a target sets none.
            new DatumTargetPoint(document, "Target Point A1 (circular)", DatumTargetPointType.Circular) { Radius = 0.002 };
            var a2 = new DatumTargetPoint(document, "Target Point A2 (circular)", DatumTargetPointType.Circular) { Radius = 0.002 };
            a2.Definition.HatchSpacing = 0.0005;
            new DatumTargetPoint(document, "Target Point B1 (rectangular)", DatumTargetPointType.Rectangular) { Width = 0.004, Height = 0.002, Rotation = Math.PI / 6 };
            new DatumTargetPoint(document, "Target Point C1 (point)", DatumTargetPointType.Point);

            // Mesh points on two meshes of the blue Scans layer; the casting mesh has its own colour and no fill.
            var scans = new Layer("Scans", Color.Blue);
            var scan = new MeshBody(document, "Scan Mesh", scans);
            var casting = new MeshBody(document, "Casting Mesh", scans);
            AppearanceHelper.SetColor(casting, Color.Red);
            AppearanceHelper.SetFillStyle(casting, FillStyle.None);
            new MeshPoint(document, "Mesh Point (scan, entire)", scan, MeshPointCode.Entire);
            new MeshPoint(document, "Mesh Point (scan, body)", scan, MeshPointCode.Body);
            new MeshPoint(document, "Mesh Point (casting, body)", casting, MeshPointCode.Body);
            new MeshPoint(document, "Mesh Point (casting, marked)", casting, MeshPointCode.Body) { IsColorOverridden = true, OverrideColor = Color.Orange };
            return document;
        }
    }
}
