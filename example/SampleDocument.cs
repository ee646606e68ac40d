using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Annotation;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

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
            new Beam(document, "Beam 2", line2, iProfile) { Orientation = Math.PI / 2 };
            // Sheet metal: a 1 mm bracket with a bend table, two bends and two corners, and a folded box.
            var table = new BendTable("Steel 1 mm");
            table.Compensations.Add(new Pair<double, double?>(0.001, 0.008));
            table.Compensations.Add(new Pair<double, double?>(0.001, 0.012));
            table.Compensations.Add(new Pair<double, double?>(0.001, null));
            table.Compensations.Add(new Pair<double, double?>(0.002, 0.016));
            BendTableDB.Add(table);
            var bracket = new Part(document, "Bracket");
            new SheetMetalBehavior(bracket, 0.001, 0.44, 0.002) { BendTable = table.Name };
            foreach (string name in new[] { "Bend 1", "Bend 2" })
            {
                var bend = new SheetMetalJunction(document, name, bracket, SheetMetalJunctionType.Bend, 0.002, Math.PI / 2);
                bend.Relief.Type = SheetMetalBendReliefType.Rounded;
                bend.Relief.Radius = 0.0005;
                bend.Relief.ReliefDepth = 0.0015;
                bend.Relief.Width = 0.001;
            }
            new SheetMetalJunction(document, "Corner 1", bracket, SheetMetalJunctionType.PartialOverlap, 0, 0) { OverlapProportion = 0.5 };
            new SheetMetalJunction(document, "Corner 2", bracket, SheetMetalJunctionType.PartialOverlap, 0, 0) { OverlapProportion = 0.5, JunctionGap = 0.0002 };
            var box = new Part(document, "Folded Box") { Type = PartType.Folding };
            new SheetMetalBehavior(box, 0.0015, 0.5, 0.0015);
            var fold = new SheetMetalJunction(document, "Fold 1", box, SheetMetalJunctionType.Bend, 0.0015, Math.PI / 2);
            fold.Relief.Type = SheetMetalBendReliefType.Square;
            fold.Relief.ReliefDepth = 0.002;
            fold.Relief.Width = 0.0015;
            // Sheet-metal features of the bracket (the bends' reliefs are listed after their junctions).
            foreach (string name in new[] { "Bead 1", "Bead 2" })
            {
                var bead = new SheetMetalBead(document, name, bracket, SheetMetalBeadType.Circular);
                bead.SetParameter(SheetMetalBeadParameterType.Radius, 0.002);
                bead.SetParameter(SheetMetalBeadParameterType.Height, 0.001);
                bead.SetParameter(SheetMetalBeadParameterType.RoundRadius, 0.0005);
            }
            foreach (string name in new[] { "Corner Relief 1", "Corner Relief 2" })
            {
                var cornerRelief = new SheetMetalCornerRelief(document, name, bracket, SheetMetalCornerReliefType.Circular, SheetMetalReliefReferenceType.Corner);
                cornerRelief.SetParameter(SheetMetalCornerReliefParameterType.Offset, 0.0005);
                cornerRelief.SetParameter(SheetMetalCornerReliefParameterType.Diameter, 0.003);
            }
            var flatCorner = new SheetMetalCornerRelief(document, "Corner Relief 3 (2D)", bracket, SheetMetalCornerReliefType.Rectangular, SheetMetalReliefReferenceType.Middle) { Is2DCorner = true };
            flatCorner.SetParameter(SheetMetalCornerReliefParameterType.L1, 0.002);
            flatCorner.SetParameter(SheetMetalCornerReliefParameterType.L2, 0.003);
            new SheetMetalCornerRelief(document, "Corner Relief 4 (custom)", bracket, SheetMetalCornerReliefType.Custom, SheetMetalReliefReferenceType.Corner);
            foreach (string name in new[] { "Flange Form 1", "Flange Form 2" })
            {
                var flange = new SheetMetalForm(document, name, bracket, SheetMetalFormType.ComplexFlangeForm, SheetMetalFormShape.Library);
                flange.SetParameter(SheetMetalFormParameterType.FlangeExtension, 0.01);
                flange.SetParameter(SheetMetalFormParameterType.InnerRadius, 0.001);
                flange.SetParameter(SheetMetalFormParameterType.BendAngle, Math.PI / 2);
            }
            foreach (string name in new[] { "Tapped Form 1", "Tapped Form 2" })
            {
                var tapped = new SheetMetalForm(document, name, bracket, SheetMetalFormType.CutoutForm, SheetMetalFormShape.Library);
                tapped.SetParameter(SheetMetalFormParameterType.OuterRadius, 0.004);
                tapped.SetParameter(SheetMetalFormParameterType.Depth, 0.002);
                tapped.SetParameter(SheetMetalFormParameterType.Rotation, 0);
                tapped.SetParameter(SheetMetalFormParameterType.ThreadSize, new SheetMetalObjectStringParameterValue("M4"));
            }
            foreach (string name in new[] { "Gusset 1", "Gusset 2" })
            {
                var gusset = new SheetMetalGusset(document, name, bracket, SheetMetalGussetType.Basic);
                gusset.SetParameter(SheetMetalGussetParameterType.Angle, Math.PI / 4);
                gusset.SetParameter(SheetMetalGussetParameterType.Depth, 0.008);
                gusset.SetParameter(SheetMetalGussetParameterType.Width, 0.005);
                gusset.SetParameter(SheetMetalGussetParameterType.RoundRadius, 0.001);
            }
            var roundGusset = new SheetMetalGusset(document, "Gusset 3 (cylindrical)", bracket, SheetMetalGussetType.Cylindrical);
            roundGusset.SetParameter(SheetMetalGussetParameterType.Angle, Math.PI / 4);
            roundGusset.SetParameter(SheetMetalGussetParameterType.Depth, 0.008);
            roundGusset.SetParameter(SheetMetalGussetParameterType.Radius, 0.003);
            foreach (string name in new[] { "Hem 1", "Hem 2" })
            {
                var hem = new SheetMetalHem(document, name, bracket, SheetMetalHemType.SimpleHem);
                hem.SetParameter(SheetMetalHemParameterType.Length, 0.006);
                hem.SetParameter(SheetMetalHemParameterType.Gap, 0.0005);
            }
            var rolledHem = new SheetMetalHem(document, "Hem 3 (continuous)", bracket, SheetMetalHemType.Rolled) { IsContinuous = true };
            rolledHem.SetParameter(SheetMetalHemParameterType.Gap, 0.002);
            rolledHem.SetParameter(SheetMetalHemParameterType.RadialHoleDiameter, 0.003);
            foreach (string name in new[] { "Hinge 1", "Hinge 2" })
            {
                var hinge = new SheetMetalHinge(document, name, bracket);
                hinge.SetParameter(SheetMetalHingeParameterType.PinDiameter, 0.003);
                hinge.SetParameter(SheetMetalHingeParameterType.Pitch, 0.02);
                hinge.SetParameter(SheetMetalHingeParameterType.KnuckleLength, 0.008);
                hinge.SetParameter(SheetMetalHingeParameterType.EndPlay, 0.0005);
                hinge.SetParameter(SheetMetalHingeParameterType.PaintClearance, 0.0001);
            }
            new SheetMetalJoggle(document, "Joggle 1", bracket, 0.003, Math.PI / 4, 0.001);
            new SheetMetalJoggle(document, "Joggle 2", bracket, 0.003, Math.PI / 4, 0.001);
            new SheetMetalJoggle(document, "Joggle 3 (sharp)", bracket, 0.002, Math.PI / 2, null);
            new SheetMetalMarker(document, "Marker 1", bracket);
            new SheetMetalMarker(document, "Marker 2", bracket);
            foreach (string name in new[] { "Notch 1", "Notch 2" })
            {
                var notch = new SheetMetalNotch(document, name, bracket, SheetMetalNotchType.Rectangular);
                notch.SetParameter(SheetMetalNotchParameterType.ReliefWidth, 0.002);
                notch.SetParameter(SheetMetalNotchParameterType.ReliefL1, 0.001);
                notch.SetParameter(SheetMetalNotchParameterType.ReliefL2, 0.0015);
            }
            new SheetMetalNotch(document, "Notch 3 (radius)", bracket, SheetMetalNotchType.Radius).SetParameter(SheetMetalNotchParameterType.Radius, 0.001);
            foreach (string name in new[] { "Panel Bend 1", "Panel Bend 2" })
            {
                var panelBend = new SheetMetalPanelBend(document, name, bracket);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Angle, Math.PI / 2);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Radius, 0.001);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Height, 0.015);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.FlatLength, 0.04);
            }
            foreach (string name in new[] { "Tab 1", "Tab 2", "Tab 3 (T-tab)" })
            {
                bool tTab = name == "Tab 3 (T-tab)";
                var tab = new SheetMetalTab(document, name, bracket, tTab ? SheetMetalTabType.Straight : SheetMetalTabType.Beveled,
                    tTab ? SheetMetalTabOverlap.Full : SheetMetalTabOverlap.PartialTwoSided, new Frame(y), new Frame(tTab ? y : z)) { IsTTab = tTab };
                tab.SetParameter(SheetMetalTabParameterType.Length, 0.01);
                tab.SetParameter(SheetMetalTabParameterType.Space, 0.02);
                tab.SetParameter(SheetMetalTabParameterType.Clearance1, 0.0002);
                tab.SetParameter(SheetMetalTabParameterType.Height, 0.005);
                tab.SetParameter(SheetMetalTabParameterType.Clearance2, 0.0003);
                tab.SetParameter(SheetMetalTabParameterType.RoundRadius, 0.001);
                tab.SetParameter(SheetMetalTabParameterType.ChamferDistance, 0.0005);
            }
            return document;
        }
    }
}
