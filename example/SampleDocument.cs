using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Annotation;
using OblaLio.Geometry;
using OblaLio.Modeler;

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

            // Welds (steel, 7850 kg/m³): intermittent segments can be changed while the host's
            // incubator option for fillet-weld changes is on, as here.
            IncubatorOptions.FilletWeldModifications = true;
            var flangeEdge = new Line(new Point3D(0, 0.05, 0), x);
            var webEdge = new Line(new Point3D(0, 0.05, 0.02), x);
            var firstFillet = new FilletWeldData("Fillet Weld 1", "W-01", 0.005, 0.005, 0.4, 7850) { IsIntermittent = true };
            firstFillet.InterData.Length = 0.05;
            firstFillet.InterData.Pitch = 0.1;
            firstFillet.InterData.NumberOfWelds = 4;
            firstFillet.SetTime(90);
            new Weld(document, "Fillet Weld 1 (intermittent)", firstFillet, new WeldGeometry(new[] { flangeEdge }));
            var secondFillet = new FilletWeldData("Fillet Weld 2", "W-02", 0.005, 0.005, 0.6, 7850) { IsIntermittent = true };
            secondFillet.InterData.Length = 0.05;
            secondFillet.InterData.Pitch = 0.1;
            secondFillet.InterData.NumberOfWelds = 6;
            secondFillet.SetTime(90);
            new Weld(document, "Fillet Weld 2 (intermittent)", secondFillet, new WeldGeometry(new[] { flangeEdge, webEdge }));
            var thirdFillet = new FilletWeldData("Fillet Weld 3", "W-03", 0.006, 0.004, 0.25, 7850);
            thirdFillet.SetNumberOfSides(2);
            thirdFillet.SetRodLength(0.35);
            new Weld(document, "Fillet Weld 3 (continuous)", thirdFillet, new WeldGeometry(new[] { webEdge }));
            new Weld(document, "Groove Weld", new WeldData("Groove", "Groove Weld", "W-04", 0.008, 0.004, 0.2, 7850), new WeldGeometry(new[] { flangeEdge }));
            var chosenFace = new SpotWeldFace(0.001, true);
            new SpotWeld(document, "Spot Weld 1 (5 points)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0, 0), x, 0.3) }, new[] { chosenFace })
                { StartOffset = 0.01, EndOffset = 0.01, EdgeOffset = 0.008, SearchRange = 0.002, NumberOfPoints = 5 };
            new SpotWeld(document, "Spot Weld 2 (5 points, two edges)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0.1, 0), x, 0.3), new SpotWeldLoop(new Point3D(0.3, 0.1, 0), y, 0.3) },
                new[] { chosenFace, new SpotWeldFace(0.0015, false) })
                { StartOffset = 0.01, EndOffset = 0.01, EdgeOffset = 0.008, SearchRange = 0.002, NumberOfPoints = 5 };
            new SpotWeld(document, "Spot Weld 3 (25 mm apart)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0.2, 0), x, 0.25) }, new[] { chosenFace })
                { StartOffset = 0.0125, EndOffset = 0.0125, EdgeOffset = 0.008, SearchRange = 0.002, Increment = 0.025 };
            new WeldPoint(document, "Weld Point 1", new Point3D(0.01, 0.008, 0));
            new WeldPoint(document, "Weld Point 2", new Point3D(0.08, 0.008, 0));
            new PenStroke(document, "Pen Stroke 1", System.Drawing.Color.Red);
            new PenStroke(document, "Pen Stroke 2", System.Drawing.Color.Red);
            new PenStroke(document, "Pen Stroke 3 (construction)", System.Drawing.Color.Blue) { IsConstruction = true };
            return document;
        }
    }
}
