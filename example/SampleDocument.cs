/*
 * Builds the document that the example opens. Create constructs objects of each kind the property
 * panel has a proxy for, often two or more of a kind with equal or differing values, and returns
 * the document. Constructors that take the document put the new object into document.Objects;
 * later steps find objects there by display name, by type, or at index 0, so the order of creation
 * matters. Create also sets process-wide state that outlives it: incubator options, the
 * meshing-mode command, the material library table, the bend table database and the custom-object
 * property registry. Stroke and Picture are small helpers for pen-stroke curves and
 * reference-image bytes.
 */
using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Annotation;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.GraphicsInterface;
using OblaLio.UICommands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Scene;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Modeler;
using OblaLio.Configurations;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Drawing;

namespace OblaLio.Example
{
    /// <summary>The document the example opens: one object or more of each kind the panel shows.</summary>
    public static class SampleDocument
    {
        /// <summary>
        /// Runs once per call and returns only this document. Calling it again repeats
        /// BendTableDB.Add, MaterialLibraryTable.AddMaterials and CustomObjectProperty.Register,
        /// since those live outside the document.
        /// </summary>
        public static Document Create()
        {
            // Objects built with this document in their constructor end up in document.Objects;
            // the Find, OfType and index lookups below depend on that.
            var document = new Document();
            // Unit axes shared by most geometry below. Lengths throughout are in metres, so 0.01
            // is 10 mm and 0.0035 is 3.5 mm.
            var x = new Direction(1, 0, 0);
            var y = new Direction(0, 1, 0);
            var z = new Direction(0, 0, 1);
            // Created first, so it is document.Objects[0], which the weld-symbol instance and the
            // solved sketch take later by index; creating any object before it would change both.
            new DatumPlane(document, "Datum Plane XY", new Plane(new Point3D(0, 0, 0), x, y));
            new DatumPlane(document, "Datum Plane XZ", new Plane(new Point3D(0, 0, 0.01), x, z));
            // Only this plane sets CurveCount, to 3; it lies at x 0.02, spanned by y and z.
            new DatumPlane(document, "Datum Plane (sketch)", new Plane(new Point3D(0.02, 0, 0), y, z)) { CurveCount = 3 };
            new DatumLine(document, "Datum Line", new Line(new Point3D(0.005, 0.0125, 0), new Direction(1, 1, 0)));
            new DatumPoint(document, "Datum Point", new Point3D(0.001, 0.002, 0.003)) { Pinned = true };

            // Notes, leaders, dimensions and datum annotations
            IEvaluation planeXY = document.Objects.Find(o => o.ToString() == "Datum Plane XY");
            // Both notes share the XY plane as parent, the triangle flag note and the minimum
            // flag-note width; the second adds stacking and circular text.
            new Annotations.Note(document, "Note \"DRILL 4X\"", new Frame(new Point3D(0.03, 0.02, 0), x, y))
                { Parent = planeXY, FlagnoteType = Annotations.FlagnoteType.Triangle, MinimumFlagnoteWidth = Annotations.MinimumFlagnoteWidth.Two };
            var circularNote = new Annotations.Note(document, "Note \"MADE IN OBLA\" (circular)", new Frame(new Point3D(0.07, 0.02, 0), x, y))
                { Parent = planeXY, FlagnoteType = Annotations.FlagnoteType.Triangle, MinimumFlagnoteWidth = Annotations.MinimumFlagnoteWidth.Two, Stacked = true };
            // The circular text's centre lies 0.01 from the note's frame origin in x (0.06 against
            // 0.07), the same as the radius set below.
            circularNote.NoteText.Properties.CircularTextProperties.Center = new Point3D(0.06, 0.02, 0);
            circularNote.CircularTextType = Annotations.CircularTextType.Clockwise;
            circularNote.CircularTextRadius = 0.01;
            // Two terminator styles, a filled arrow and an unfilled pointer; the first two leaders
            // share the same arrow object.
            var arrow = new Annotations.LeaderTerminatorStyle(Annotations.LeaderTerminatorShape.Arrow, Annotations.LeaderTerminatorFillStyle.Fill);
            var pointer = new Annotations.LeaderTerminatorStyle(Annotations.LeaderTerminatorShape.Pointer, Annotations.LeaderTerminatorFillStyle.Unfilled);
            new Annotations.Leader(document, "Leader 1", arrow);
            new Annotations.Leader(document, "Leader 2 (all around)", arrow) { AllAround = true };
            new Annotations.Leader(document, "Leader 3 (smart, on a face)", pointer) { EndsOnFace = true };
            // Both callouts have 3.5 mm text; the second adds a left layout and a count of two
            // callouts.
            new Annotations.DatumCallout(document, "Datum Callout A") { TextHeight = 0.0035 };
            new Annotations.DatumCallout(document, "Datum Callout B") { TextHeight = 0.0035, Layout = Annotations.RectangleSide.Left, NumberOfCallouts = 2 };
            // The two circles match in their size argument, 0.006; the second differs only by a
            // rotation of π/4, that is 45°.
            new DatumTargetCircle(document, "Datum Target A1 (circle)", 0.006);
            new DatumTargetCircle(document, "Datum Target A2 (circle)", 0.006) { Rotation = System.Math.PI / 4 };
            // Each target line sets StartParam and EndParam symmetric about its line origin:
            // ±0.005 for B1, ±0.0075 for B2.
            new DatumTargetLine(document, "Datum Target B1 (line)", new Line(new Point3D(0.02, 0, 0), x)) { StartParam = 0.005, EndParam = -0.005 };
            new DatumTargetLine(document, "Datum Target B2 (line)", new Line(new Point3D(0.02, 0.01, 0), x)) { StartParam = 0.0075, EndParam = -0.0075 };
            // Each of the frame's three levels lists one datum feature and the degrees of freedom
            // it constrains: A three, B two and C one, six in all.
            var frameABC = new NominalGeo.DatumReferenceFrame(document, "Datum Reference Frame |A|B|C|");
            frameABC.PrimaryLevel.Features.Add(new NominalGeo.DatumFeature("A", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.PrimaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.zTranslation, NominalGeo.DegreeOfFreedom.xRotation, NominalGeo.DegreeOfFreedom.yRotation });
            frameABC.SecondaryLevel.Features.Add(new NominalGeo.DatumFeature("B", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.SecondaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.yTranslation, NominalGeo.DegreeOfFreedom.zRotation });
            frameABC.TertiaryLevel.Features.Add(new NominalGeo.DatumFeature("C", new NominalGeo.PlanarSurfaceFeature()));
            frameABC.TertiaryLevel.Constrained.Add(NominalGeo.DegreeOfFreedom.xTranslation);
            // This frame has two levels only; its second feature is conical, and together the
            // levels constrain five degrees of freedom, leaving z rotation unconstrained.
            var frameDE = new NominalGeo.DatumReferenceFrame(document, "Datum Reference Frame |D|E| (cone)");
            frameDE.PrimaryLevel.Features.Add(new NominalGeo.DatumFeature("D", new NominalGeo.PlanarSurfaceFeature()));
            frameDE.PrimaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.zTranslation, NominalGeo.DegreeOfFreedom.xRotation, NominalGeo.DegreeOfFreedom.yRotation });
            frameDE.SecondaryLevel.Features.Add(new NominalGeo.DatumFeature("E", new NominalGeo.ConicalSurfaceFeature()));
            frameDE.SecondaryLevel.Constrained.AddRange(new[] { NominalGeo.DegreeOfFreedom.xTranslation, NominalGeo.DegreeOfFreedom.yTranslation });
            // Analysis mesh: the mesh rows are an incubator option of the host, on here.
            IncubatorOptions.AnsysMeshingIntegration = true;
            // Both meshed aspects hold a mesh body with element and node counts, 1200 and 300 for
            // the block, 800 and 450 for the plate; the lid aspect keeps its defaults.
            var blockMesh = new AnalysisMeshAspect(document, "Analysis Mesh (Block)") { MeshBody = new AnsysMesh { MeshState = AnsysMeshState.PermanentCornerNodes }, ElementCount = 1200, NodeCount = 300 };
            var plateMesh = new AnalysisMeshAspect(document, "Analysis Mesh (Plate)") { MeshBody = new AnsysMesh { MeshState = AnsysMeshState.PermanentCornerNodes }, ElementCount = 800, NodeCount = 450 };
            new AnalysisMeshAspect(document, "Analysis Mesh (Lid, not meshed)");
            // The first control sets first-layer inflation with 5 layers and a maximum of 8; the
            // second sets only the maximum, 5.
            new AnalysisMeshBoundaryLayersControl(document, "Boundary Layers (first layer)") { InflationOptions = InflationOptions.First, NumLayers = 5, MaxLayers = 8 };
            new AnalysisMeshBoundaryLayersControl(document, "Boundary Layers (maximum)") { MaxLayers = 5 };
            // The edge controls differ only in edge division, 4 and 6; the two face controls below
            // are identical, and the face style controls differ only in element size.
            new AnalysisMeshEdgeControl(document, "Edge Mesh Control 1") { ElementSize = 0.002, EdgeDivision = 4 };
            new AnalysisMeshEdgeControl(document, "Edge Mesh Control 2") { ElementSize = 0.002, EdgeDivision = 6 };
            new AnalysisMeshFaceControl(document, "Face Mesh Control 1") { ElementSize = 0.005 };
            new AnalysisMeshFaceControl(document, "Face Mesh Control 2") { ElementSize = 0.005 };
            new AnalysisMeshFaceStyleControl(document, "Face Style Control 1") { NumberDivision = 3, ElementSize = 0.01 };
            new AnalysisMeshFaceStyleControl(document, "Face Style Control 2") { NumberDivision = 3, ElementSize = 0.02 };
            // Two temperature conditions with the same value 68, so selecting both shows one
            // shared value; the force is marked as a vector condition.
            new NominalBoundaryCondition(document, "Temperature (inlet)", "Temperature") { Value = 68 };
            new NominalBoundaryCondition(document, "Temperature (outlet)", "Temperature") { Value = 68 };
            new NominalBoundaryCondition(document, "Force", "Force") { IsVectorBC = true };
            // The block blocking has dimension 3 and four volumes, the plate blocking dimension 2
            // and two; each takes one of the meshes above as its child.
            var block = new Blocking(document, "Blocking (Block)") { BlockingDimension = 3, HexaBlocking = new HexaBlocking { HasPreMesh = true, MinElementQuality = 0.42 } };
            block.Volumes.AddRange(new[] { new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Swept), new BlockVolume(HexaBlockType.Free) });
            block.Children.Add(blockMesh);
            var plate = new Blocking(document, "Blocking (Plate)") { BlockingDimension = 2, HexaBlocking = new HexaBlocking { HasPreMesh = true, MinElementQuality = 0.35 } };
            plate.Volumes.AddRange(new[] { new BlockVolume(HexaBlockType.Mapped), new BlockVolume(HexaBlockType.Swept) });
            plate.Children.Add(plateMesh);

            // Bodies of a steel part, with document and library materials; the host's meshing
            // mode is on, so the bodies' mesh rows show too.
            UICommandManager.Instance.GetUICommand("Ami.MeshingMode").Checked = true;
            // Document materials with densities in kg/m³; water is the only one marked as a fluid.
            var steel = new Material(document.Materials, "Steel", 7850);
            var aluminium = new Material(document.Materials, "Aluminium", 2700);
            var water = new Material(document.Materials, "Water", 1000) { IsFluid = true };
            // Copper and titanium belong to a separate MaterialSettings, not to the document's
            // materials, and are added to the material library table below.
            var library = new MaterialSettings();
            var copper = new Material(library, "Copper", 8960);
            var titanium = new Material(library, "Titanium", 4500);
            // Library materials also store their density as a material property under the
            // technical name for density, copied from the Density given at construction.
            copper.MaterialProperties.SetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(MaterialPropertyType.Density), copper.Density);
            titanium.MaterialProperties.SetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(MaterialPropertyType.Density), titanium.Density);
            bool libraryChanged;
            MaterialLibraryTable.AddMaterials(new[] { copper, titanium }, out libraryChanged);
            // The master part, cast to Part, which throws if it is of another type; its steel
            // override is the material for bodies that set none of their own.
            var part = (Part)Design.Of(document).MasterPart;
            part.OverrideMaterial = steel;
            // One tessellation object, shared by both midsurfaces below.
            var custom = new TessellationInfo(0.00005, 10, 0.005);
            // Block and bracket bodies are solids at tessellation quality 5; the block has no
            // material of its own, the bracket overrides it with aluminium and a colour.
            var blockBody = new NominalBody(document, "Body (Block)") { Parent = part, IsSolid = true, Display = new BodyDisplay { TessellationQuality = 5 } };
            var bracketBody = new NominalBody(document, "Body (Bracket)") { Parent = part, IsSolid = true, OverrideMaterial = aluminium, Display = new BodyDisplay { TessellationQuality = 5 } };
            AppearanceHelper.SetColor(bracketBody, Color.Firebrick, null);
            foreach (NominalBody solid in new[] { blockBody, bracketBody })
            {
                // Mesh settings are stored as strings: the enum's integer value turned into text
                // with ToString.
                solid.MeshSettings[AnalysisMeshSettingsParameterType.SolidElementShape] = ((int)ElementShapeType.TetraOnly).ToString();
                solid.MeshSettings[AnalysisMeshSettingsParameterType.MidsideNodes] = ((int)MidsideNodesType.Kept).ToString();
            }
            // The coolant and the enclosures below use water and quality 3.
            new NominalBody(document, "Body (Coolant)") { Parent = part, IsSolid = true, OverrideMaterial = water, Display = new BodyDisplay { TessellationQuality = 3 } };
            // CustomTessellationQuality selects the shared custom TessellationInfo; both
            // midsurfaces are 2 mm thick and differ only in offset type, middle and top.
            new MidsurfaceBody(document, "Midsurface (Lid)") { Parent = part, Thickness = 0.002, BodyOffsetType = MidSurfaceOffsetType.Middle, Display = new BodyDisplay { TessellationQuality = TessellationInfo.CustomTessellationQuality, TessellationInfo = custom } };
            new MidsurfaceBody(document, "Midsurface (Floor)") { Parent = part, Thickness = 0.002, BodyOffsetType = MidSurfaceOffsetType.Top, Display = new BodyDisplay { TessellationQuality = TessellationInfo.CustomTessellationQuality, TessellationInfo = custom } };
            // One cushion object, with three ranges, serves both box enclosures.
            var cushion = new BoxEnclosureCushion(new CushionRange(0.01, 0.01), new CushionRange(0.01, 0.01), new CushionRange(0.005, 0.02));
            new NominalBody(document, "Enclosure (Box 1)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Box, Cushion = cushion }, Display = new BodyDisplay { TessellationQuality = 3 } };
            new NominalBody(document, "Enclosure (Box 2)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Box, Cushion = cushion }, Display = new BodyDisplay { TessellationQuality = 3 } };
            // The cylinder enclosure takes a cushion type of its own with three values.
            new NominalBody(document, "Enclosure (Cylinder)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Cylinder, Cushion = new CylinderEnclosureCushion(0.01, 0.01, 0.015) }, Display = new BodyDisplay { TessellationQuality = 3 } };
            // Only this face carries a NominalHole; the other thread faces are plain cylindrical
            // faces.
            var tappedHole = new CylindricalFace(document, 0.0034, new Line(new Point3D(0.03, 0, 0), z)) { Hole = new NominalHole() };
            // The M8 and 1/4-20 threads give a length, 0.012 and 0.01, and the M10 and custom
            // threads pass null; all sizes come from a named standard except the last, a custom
            // size.
            new NominalThread(document, "Thread M8 (tapped hole)", tappedHole, true, NominalThreadStandardSizeChoiceBase.Create("ISO Metric Coarse", "M8"), 0.012);
            new NominalThread(document, "Thread M10 (bolt)", new CylindricalFace(document, 0.005, new Line(new Point3D(0.06, 0, 0), z)), false, NominalThreadStandardSizeChoiceBase.Create("ISO Metric Coarse", "M10"), null);
            new NominalThread(document, "Thread 1/4-20 (stud)", new CylindricalFace(document, 0.003175, new Line(new Point3D(0.09, 0, 0), z)), false, NominalThreadStandardSizeChoiceBase.Create("UNC", "1/4-20"), 0.01);
            new NominalThread(document, "Thread custom (bore)", new CylindricalFace(document, 0.00425, new Line(new Point3D(0.12, 0, 0), x)), true, new NominalThreadCustomSizeChoice(0.00075), null);
            // Beam profiles are parts of type BeamProfile holding section properties; CentroidY
            // and ShearCenterY are 0.1, half of the 200 in the name.
            var iProfile = new Part(document, "I-Profile 200x100", PartType.BeamProfile) { OverrideMaterial = steel };
            iProfile.BeamProfileAspect = new BeamProfileAspect(new BeamProperties { Area = 2.848e-3, CentroidY = 0.1, ShearCenterY = 0.1, Ixx = 1.943e-5, Iyy = 1.424e-6, TorsionalConstant = 6.98e-8, WarpingConstant = 1.299e-8 });
            var tube = new Part(document, "Square Tube 80x80", PartType.BeamProfile) { OverrideMaterial = aluminium };
            // The tube's centroid and shear centre are 0.04, half of 80 mm, in both directions,
            // and its Ixx equals Iyy, as for a square section.
            tube.BeamProfileAspect = new BeamProfileAspect(new BeamProperties { Area = 1.17e-3, CentroidX = 0.04, CentroidY = 0.04, ShearCenterX = 0.04, ShearCenterY = 0.04, Ixx = 1.11e-6, Iyy = 1.11e-6, TorsionalConstant = 1.79e-6 });
            // All sketch curves share one container on the master part; the pen strokes below use
            // it too.
            var sketch = new SketchCurveContainer(Design.Of(document).MasterPart, SketchCurveContainerType.Geometry);
            // Both lines run along x, trimmed to the interval 0 to 2, and lie 0.5 apart in y; the
            // beams below are placed on them.
            var line1 = new SketchCurve(document, "Sketch Line 1", sketch, TrimmedCurve.Create(new Line(new Point3D(0, 0, 0), x), new Interval(0, 2)));
            var line2 = new SketchCurve(document, "Sketch Line 2", sketch, TrimmedCurve.Create(new Line(new Point3D(0, 0.5, 0), x), new Interval(0, 2)));
            // A Polygon with 6 as its last argument, taken over the parameter range 0 to 1; the
            // thread edges below use the same call with 64.
            var hexagon = new SketchCurve(document, "Sketch Hexagon", sketch, TrimmedCurve.Create(new Polygon(new Point3D(1, 1, 0), x, y, 0.25, 6), new Interval(0, 1)));
            // A spline through three points, trimmed without an explicit interval.
            var spline = new SketchCurve(document, "Sketch Spline", sketch, TrimmedCurve.Create(new Spline(new[] { new Point3D(0, 1, 0), new Point3D(0.5, 1.5, 0), new Point3D(1, 1.2, 0) }, false)));
            // The three straight and polygon curves share one colour; the spline gets another.
            foreach (var curve in new[] { line1, line2, hexagon })
                AppearanceHelper.SetColor(curve, Color.RoyalBlue, null);
            AppearanceHelper.SetColor(spline, Color.DarkOrange, null);
            // Both beams use the I-profile; the second is turned by π/2, 90°.
            new Beam(document, "Beam 1", line1, iProfile);
            new Beam(document, "Beam 2", line2, iProfile) { Orientation = Math.PI / 2 };
            // Sheet metal: a 1 mm bracket with a bend table, two bends and two corners, and a folded box.
            var table = new BendTable("Steel 1 mm");
            // Four compensation pairs; three share the first value 0.001 and one of them has no
            // second value.
            table.Compensations.Add(new Pair<double, double?>(0.001, 0.008));
            table.Compensations.Add(new Pair<double, double?>(0.001, 0.012));
            table.Compensations.Add(new Pair<double, double?>(0.001, null));
            table.Compensations.Add(new Pair<double, double?>(0.002, 0.016));
            // The table is registered in BendTableDB, and the bracket's behaviour below holds it
            // by table.Name, a string, not by reference.
            BendTableDB.Add(table);
            var bracket = new Part(document, "Bracket");
            // The bracket's sheet is 1 mm, the first number here; the box below uses 1.5 mm.
            new SheetMetalBehavior(bracket, 0.001, 0.44, 0.002) { BendTable = table.Name };
            // Two bends with the same values, 0.002 and π/2, and rounded reliefs; each bend has
            // its own Relief object, set through bend.Relief.
            foreach (string name in new[] { "Bend 1", "Bend 2" })
            {
                var bend = new SheetMetalJunction(document, name, bracket, SheetMetalJunctionType.Bend, 0.002, Math.PI / 2);
                bend.Relief.Type = SheetMetalBendReliefType.Rounded;
                bend.Relief.Radius = 0.0005;
                bend.Relief.ReliefDepth = 0.0015;
                bend.Relief.Width = 0.001;
            }
            // The corners pass zero where the bends pass radius and angle, with overlap proportion
            // 0.5; the second adds a 0.2 mm gap.
            new SheetMetalJunction(document, "Corner 1", bracket, SheetMetalJunctionType.PartialOverlap, 0, 0) { OverlapProportion = 0.5 };
            new SheetMetalJunction(document, "Corner 2", bracket, SheetMetalJunctionType.PartialOverlap, 0, 0) { OverlapProportion = 0.5, JunctionGap = 0.0002 };
            // The folded box is a Part of type Folding; its single fold has a square relief
            // instead of a rounded one.
            var box = new Part(document, "Folded Box") { Type = PartType.Folding };
            new SheetMetalBehavior(box, 0.0015, 0.5, 0.0015);
            var fold = new SheetMetalJunction(document, "Fold 1", box, SheetMetalJunctionType.Bend, 0.0015, Math.PI / 2);
            fold.Relief.Type = SheetMetalBendReliefType.Square;
            fold.Relief.ReliefDepth = 0.002;
            fold.Relief.Width = 0.0015;
            // Sheet-metal features of the bracket (the bends' reliefs are listed after their junctions).
            foreach (string name in new[] { "Bead 1", "Bead 2" })
            {
                // Sheet-metal features take their shape values through SetParameter, keyed by a
                // per-feature enum; lengths are in metres and angles in radians.
                var bead = new SheetMetalBead(document, name, bracket, SheetMetalBeadType.Circular);
                bead.SetParameter(SheetMetalBeadParameterType.Radius, 0.002);
                bead.SetParameter(SheetMetalBeadParameterType.Height, 0.001);
                bead.SetParameter(SheetMetalBeadParameterType.RoundRadius, 0.0005);
            }
            foreach (string name in new[] { "Corner Relief 1", "Corner Relief 2" })
            {
                // Circular corner reliefs measured from the corner, with a 0.5 mm offset and 3 mm
                // diameter.
                var cornerRelief = new SheetMetalCornerRelief(document, name, bracket, SheetMetalCornerReliefType.Circular, SheetMetalReliefReferenceType.Corner);
                cornerRelief.SetParameter(SheetMetalCornerReliefParameterType.Offset, 0.0005);
                cornerRelief.SetParameter(SheetMetalCornerReliefParameterType.Diameter, 0.003);
            }
            // The 2D corner relief is rectangular, measured from the middle, with L1 and L2 of 2
            // and 3 mm; the custom relief below sets no parameters.
            var flatCorner = new SheetMetalCornerRelief(document, "Corner Relief 3 (2D)", bracket, SheetMetalCornerReliefType.Rectangular, SheetMetalReliefReferenceType.Middle) { Is2DCorner = true };
            flatCorner.SetParameter(SheetMetalCornerReliefParameterType.L1, 0.002);
            flatCorner.SetParameter(SheetMetalCornerReliefParameterType.L2, 0.003);
            new SheetMetalCornerRelief(document, "Corner Relief 4 (custom)", bracket, SheetMetalCornerReliefType.Custom, SheetMetalReliefReferenceType.Corner);
            foreach (string name in new[] { "Flange Form 1", "Flange Form 2" })
            {
                // Flange forms use the library shape; the bend angle π/2 is given in radians.
                var flange = new SheetMetalForm(document, name, bracket, SheetMetalFormType.ComplexFlangeForm, SheetMetalFormShape.Library);
                flange.SetParameter(SheetMetalFormParameterType.FlangeExtension, 0.01);
                flange.SetParameter(SheetMetalFormParameterType.InnerRadius, 0.001);
                flange.SetParameter(SheetMetalFormParameterType.BendAngle, Math.PI / 2);
            }
            foreach (string name in new[] { "Tapped Form 1", "Tapped Form 2" })
            {
                // The thread size is text, so it is wrapped in
                // SheetMetalObjectStringParameterValue; the other values are plain numbers.
                var tapped = new SheetMetalForm(document, name, bracket, SheetMetalFormType.CutoutForm, SheetMetalFormShape.Library);
                tapped.SetParameter(SheetMetalFormParameterType.OuterRadius, 0.004);
                tapped.SetParameter(SheetMetalFormParameterType.Depth, 0.002);
                tapped.SetParameter(SheetMetalFormParameterType.Rotation, 0);
                tapped.SetParameter(SheetMetalFormParameterType.ThreadSize, new SheetMetalObjectStringParameterValue("M4"));
            }
            foreach (string name in new[] { "Gusset 1", "Gusset 2" })
            {
                // Basic gussets set angle, depth, width and round radius; the cylindrical gusset
                // below sets Radius in place of width and round radius.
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
                // Simple hems set length and gap; the continuous rolled hem below sets gap and
                // radial hole diameter instead.
                var hem = new SheetMetalHem(document, name, bracket, SheetMetalHemType.SimpleHem);
                hem.SetParameter(SheetMetalHemParameterType.Length, 0.006);
                hem.SetParameter(SheetMetalHemParameterType.Gap, 0.0005);
            }
            var rolledHem = new SheetMetalHem(document, "Hem 3 (continuous)", bracket, SheetMetalHemType.Rolled) { IsContinuous = true };
            rolledHem.SetParameter(SheetMetalHemParameterType.Gap, 0.002);
            rolledHem.SetParameter(SheetMetalHemParameterType.RadialHoleDiameter, 0.003);
            foreach (string name in new[] { "Hinge 1", "Hinge 2" })
            {
                // Both hinges get the same five values.
                var hinge = new SheetMetalHinge(document, name, bracket);
                hinge.SetParameter(SheetMetalHingeParameterType.PinDiameter, 0.003);
                hinge.SetParameter(SheetMetalHingeParameterType.Pitch, 0.02);
                hinge.SetParameter(SheetMetalHingeParameterType.KnuckleLength, 0.008);
                hinge.SetParameter(SheetMetalHingeParameterType.EndPlay, 0.0005);
                hinge.SetParameter(SheetMetalHingeParameterType.PaintClearance, 0.0001);
            }
            // Joggles 1 and 2 are identical; the sharp one passes null as its last value and π/2
            // as its angle.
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
            // SetParameter is called directly on the new notch; the constructor has already put it
            // in the document.
            new SheetMetalNotch(document, "Notch 3 (radius)", bracket, SheetMetalNotchType.Radius).SetParameter(SheetMetalNotchParameterType.Radius, 0.001);
            foreach (string name in new[] { "Panel Bend 1", "Panel Bend 2" })
            {
                // Both panel bends: angle π/2, radius 1 mm, height 15 mm, flat length 40 mm.
                var panelBend = new SheetMetalPanelBend(document, name, bracket);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Angle, Math.PI / 2);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Radius, 0.001);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.Height, 0.015);
                panelBend.SetParameter(SheetMetalPanelBendParameterType.FlatLength, 0.04);
            }
            foreach (string name in new[] { "Tab 1", "Tab 2", "Tab 3 (T-tab)" })
            {
                // Only the third tab is a T-tab: straight, with full overlap and its second frame
                // along y; the other two are beveled, partial two-sided, with their second frame
                // along z.
                bool tTab = name == "Tab 3 (T-tab)";
                var tab = new SheetMetalTab(document, name, bracket, tTab ? SheetMetalTabType.Straight : SheetMetalTabType.Beveled,
                    tTab ? SheetMetalTabOverlap.Full : SheetMetalTabOverlap.PartialTwoSided, new Frame(new Point3D(0, 0, 0), y), new Frame(new Point3D(0, 0, 0), tTab ? y : z)) { IsTTab = tTab };
                // All three tabs then get the same seven values.
                tab.SetParameter(SheetMetalTabParameterType.Length, 0.01);
                tab.SetParameter(SheetMetalTabParameterType.Space, 0.02);
                tab.SetParameter(SheetMetalTabParameterType.Clearance1, 0.0002);
                tab.SetParameter(SheetMetalTabParameterType.Height, 0.005);
                tab.SetParameter(SheetMetalTabParameterType.Clearance2, 0.0003);
                tab.SetParameter(SheetMetalTabParameterType.RoundRadius, 0.001);
                tab.SetParameter(SheetMetalTabParameterType.ChamferDistance, 0.0005);
            }
            // Picture builds the PNG bytes in memory; the front and top images differ in
            // background colour, and the top one also has its lock set to Location and
            // transparency 0.5.
            new RefImage(document, "Reference Image (front)", "front.png", Picture(Color.SkyBlue)) { KeepAspect = true };
            new RefImage(document, "Reference Image (top)", "top.png", Picture(Color.Khaki)) { KeepAspect = true, Lock = RefImageLock.Location, Transparency = 0.5f };
            // The video passes null for the image bytes.
            new RefImage(document, "Reference Video", "walkthrough.mp4", null);
            // The assembly takes three names after its title; Traceline 1 repeats two of them,
            // Traceline 2 one.
            var gearbox = new AssemblyPart(document, "Gearbox (assembly)", "Default", "Open", "Service");
            new Traceline(document, "Traceline 1", gearbox, "Default", "Open");
            new Traceline(document, "Traceline 2", gearbox, "Default");
            // Mating conditions are one of the two kinds made as common properties; each of the
            // three has a different type.
            new MatingCondition(document, "Mate (distance)", MatingConditionType.Distance) { Offset = 0.005 };
            new MatingCondition(document, "Mate (angle)", MatingConditionType.Angle) { IsReversed = true };
            new MatingCondition(document, "Mate (cylindrical)", MatingConditionType.Cylindrical);

            // Drawing views and sections: a part drawn on two sheets, its views (front, top
            // projected and aligned, a section view on the second sheet, a detail of it), views being
            // placed, sections, arrows, body intersections, break handles, symbols, clip views,
            // sketch points and face curves.
            var housing = new Part(document, "Housing");
            // A named view added to the housing part, alongside the standard views the drawing
            // views take by index below.
            housing.NamedViews.Add(new NamedProjectionView("Mounting Side", "MountingSide"));
            // Sheet 1 takes the pair (1, 2) and sheet 2 (1, 1); the front view's scaling below
            // repeats sheet 1's pair.
            var sheet1 = new DrawingSheet(document, "Sheet 1", "1", new ScaleValuePair(1, 2));
            var sheet2 = new DrawingSheet(document, "Sheet 2", "2", new ScaleValuePair(1, 1));
            // View names A to D label the front, top, section and detail views, which project in a
            // chain: top and section from front, detail from section.
            var frontView = new DrawingView(document, "Front View", sheet1, housing) { ViewName = "A", NamedView = NamedProjectionView.StandardViews[0], ShowViewSpaceAnnotations = true };
            frontView.Scaling.Value = new ScaleValuePair(1, 2);
            var topView = new DrawingView(document, "Top View", sheet1, housing) { ViewName = "B", ShowProjectionArrow = true, ShowProjectedViewLabel = true, RenderingMode = DrawingViewRenderingModes.HiddenLine };
            // ProjectFrom ties the top view to the front view; its alignment is set afterwards.
            topView.ProjectFrom(frontView, DrawingViewOrientationType.FromTopView);
            topView.AlignmentType = DrawingViewAlignmentType.Aligned;
            // The section view is on sheet 2 but projects from the front view on sheet 1; its
            // scale option is independent of the sheet, at (1, 1).
            var sectionView = new DrawingView(document, "Section View", sheet2, housing) { ViewName = "C", StructureTreeNameOverride = "Section A-A", RenderingMode = DrawingViewRenderingModes.HiddenLineRemoved };
            sectionView.ProjectFrom(frontView, DrawingViewOrientationType.Projected);
            sectionView.Scaling.ScaleOption = ViewScaleOptions.IndependentFromSheet;
            sectionView.Scaling.Value = new ScaleValuePair(1, 1);
            // The detail view takes its rendering mode from its parent and is clipped by boundary.
            var detailView = new DrawingView(document, "Detail View", sheet2, housing) { ViewName = "D", UseParentRenderingMode = true, BoundaryType = ClippingBoundaryType.ByBoundary };
            detailView.ProjectFrom(sectionView, DrawingViewOrientationType.Detailed);
            // Views still being placed: the general ones carry their own scale and named view, the
            // second linked to its sheet's scale; the projected ones name the view they project
            // from.
            new NewGeneralDrawingView(document, "New General View", sheet1, housing) { Scale = new ScaleValuePair(1, 2), NamedView = NamedProjectionView.StandardViews[6] };
            new NewGeneralDrawingView(document, "New General View (linked scale)", sheet2, housing) { ScaleOption = ViewScaleOptions.LinkedToSheet, Scale = new ScaleValuePair(1, 1), RenderingMode = DrawingViewRenderingModes.HiddenLine };
            new NewProjectedDrawingView(document, "New Projected View (right of A)", sheet1, frontView, NamedProjectionView.StandardViews[5]);
            new NewProjectedDrawingView(document, "New Projected View (below C)", sheet2, sectionView, NamedProjectionView.StandardViews[3]) { RenderingMode = DrawingViewRenderingModes.HiddenLine };
            // Section A-A is the plane of x and y at z 0.005; B-B is the plane of y and z through
            // x 0.02.
            var sectionAA = new PlanarCrossSection(document, "Section A-A", new Plane(new Point3D(0, 0, 0.005), x, y));
            new PlanarCrossSection(document, "Section B-B", new Plane(new Point3D(0.02, 0, 0), y, z));
            // A section enters a view through its CrossSectionInfoTable, keyed by the section,
            // with an info object that the body intersections below refer to.
            var sectionInView = new ViewCrossSectionInfo(sectionAA, DrawingViewCrossSectionChoice.Area);
            sectionView.CrossSectionInfoTable.Add(sectionAA, sectionInView);
            // The broken-out section is keyed the same way in the detail view, with the Total
            // choice instead of Area.
            var brokenOutSection = new BrokenOutCrossSection(0.004);
            var brokenOut = new ViewCrossSectionInfo(brokenOutSection, DrawingViewCrossSectionChoice.Total);
            detailView.CrossSectionInfoTable.Add(brokenOutSection, brokenOut);
            // Both arrows are on the front view with car-grid labels; only the first has a
            // description reference, and only the second is marked suitable for one.
            new CrossSectionArrow(document, "Section Arrow A-A", frontView) { CarGridDescriptionLabel = "A-A", HasCarGridDescriptionReference = true };
            new CrossSectionArrow(document, "Section Arrow B-B", frontView) { CarGridDescriptionLabel = "B-B", IsSuitableForCarGridDescription = true };
            // One hatch object serves both intersections in the section view; the broken-out
            // intersection hatches at -π/4, the mirror of π/4.
            var hatch = new HatchCosmetics(false, false, System.Math.PI / 4, 0.002, 0.25);
            new CrossSectionBodyIntersection(document, "Body Intersection (housing)", sectionView, sectionInView, hatch);
            new CrossSectionBodyIntersection(document, "Body Intersection (bushing)", sectionView, sectionInView, hatch);
            new CrossSectionBodyIntersection(document, "Body Intersection (broken out)", detailView, brokenOut, new HatchCosmetics(false, false, -System.Math.PI / 4, 0.003, 0));
            // Break-line handles on the front view, both at π/2; boundary handles on the detail
            // view at 0.004 and 0.006, the first equal to the broken-out section's 0.004.
            new BrokenViewCutHandle(document, "Break Line Handle 1", frontView, System.Math.PI / 2);
            new BrokenViewCutHandle(document, "Break Line Handle 2", frontView, System.Math.PI / 2);
            new BrokenOutBoundaryHandle(document, "Broken-Out Boundary Handle 1", detailView, 0.004);
            new BrokenOutBoundaryHandle(document, "Broken-Out Boundary Handle 2", detailView, 0.006);
            // The weld-symbol block is the one instanced twice below.
            var weldSymbol = new Block(document, "Block (weld symbol)", 0.0035) { AttachmentPreference = AttachmentMethod.PerpendicularAutomaticFlip };
            new Block(document, "Block (surface symbol)", 0.0035) { UseOriginalColor = true };
            // The first instance is framed on document.Objects[0], the XY datum plane, so it
            // relies on that plane being created first; the second is scaled by 2 in view space.
            new BlockInstance(document, "Weld Symbol 1", weldSymbol) { TextHeight = 0.0035, EvaluatedFrame = new AnnotationOnDatumAndGeometryFrame(document.Objects[0], false) };
            new BlockInstance(document, "Weld Symbol 2", weldSymbol) { TextHeight = 0.0035, Scale = 2, OverrideCosmeticSpace = CosmeticSpaceType.ViewSpace };
            new ClipViewSphere(document, "Clip View Sphere 1");
            new ClipViewSphere(document, "Clip View Sphere 2");
            // The solved sketch lives on document.Objects[0], cast to IDatum; the cast throws if
            // the first object is not a datum.
            var solvedSketch = new SketchCurveContainer((IDatum)document.Objects[0], SketchCurveContainerType.Geometry) { IsDCubedSketch = true };
            var solvedLine = new SketchCurve(document, "Sketch Line (solved sketch)", solvedSketch, TrimmedCurve.Create(new Line(new Point3D(0, 0, 0), x), new Interval(0, 0.02)));
            // Four constraints, all on the one line: two of kind Constraint, one Internal and one
            // Dimension.
            solvedSketch.Constraints.Add(new SketchConstraint(ConstraintType.Coincident, ConstraintKind.Constraint, solvedLine));
            solvedSketch.Constraints.Add(new SketchConstraint(ConstraintType.Horizontal, ConstraintKind.Constraint, solvedLine));
            solvedSketch.Constraints.Add(new SketchConstraint(ConstraintType.Coincident, ConstraintKind.Internal, solvedLine));
            solvedSketch.Constraints.Add(new SketchConstraint(ConstraintType.Distance, ConstraintKind.Dimension, solvedLine));
            // The start point sets 2 degrees of freedom; the end point keeps the default.
            new CurvePoint(document, "Sketch Line Start", solvedLine) { DegreesOfFreedom = 2 };
            new CurvePoint(document, "Sketch Line End", solvedLine);
            // Selecting face curves starts the sketch-on-solid tool through ProxyFactory; the
            // second curve is periodic.
            new FaceCurve(document, "Face Curve 1");
            new FaceCurve(document, "Face Curve 2") { Periodic = true };
            // Tables: two parts lists, a hole table, a hole chart and a plain table. A parts list
            // or hole table table has a single column of cells picked, so its column rows show.
            var gearboxList = new PartsList(document, "Gearbox Parts List (source)") { ItemCount = 6, GroupingProperty = "Vendor", GroupsStartingStep = 100 };
            // Vendor appears both among the custom property names and as the grouping property and
            // the custom column; the gearbox list adds two more names.
            gearboxList.CustomPropertyNames.AddRange(new[] { "Vendor", "Finish", "Cost Center" });
            // Column ids 1 to 5 given here are the ids that the grid columns' data sources use
            // below.
            gearboxList.AddColumn(1, BomColumnCategory.Item, "Item");
            gearboxList.AddColumn(2, BomColumnCategory.Quantity, "Quantity");
            gearboxList.AddColumn(3, BomColumnCategory.PartName, "Part Name");
            gearboxList.AddColumn(4, BomColumnCategory.CustomProperty, "Vendor");
            gearboxList.AddColumn(5, BomColumnCategory.DocumentProperty, "Author");
            // Five columns by one row, bound to the parts list by the kind string; the loop gives
            // grid column i the data source id i + 1, so column 0 shows id 1.
            var gearboxTable = new Table(document, "Parts List Table (Gearbox)", 5, 1, gearboxList, "BillOfMaterials");
            for (int i = 0; i < 5; i++)
                gearboxTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            // The first and third arguments are equal, 3, so a single column is picked; the other
            // pair runs from 1 to 6, the list's ItemCount.
            gearboxTable.SelectCells(3, 1, 3, 6);
            // The pump list is parts only, with four columns in another order, quantity third.
            var pump = new PartsList(document, "Pump Parts List (source)") { ItemCount = 4, Type = BillOfMaterialsType.PartsOnly };
            pump.CustomPropertyNames.AddRange(new[] { "Vendor", "Weight Class" });
            pump.AddColumn(1, BomColumnCategory.Item, "Item");
            pump.AddColumn(2, BomColumnCategory.PartName, "Part Name");
            pump.AddColumn(3, BomColumnCategory.Quantity, "Quantity");
            pump.AddColumn(4, BomColumnCategory.DocumentProperty, "Title");
            // Four grid columns, bound with ids 1 to 4 like the gearbox table.
            var pumpTable = new Table(document, "Parts List Table (Pump)", 4, 1, pump, "BillOfMaterials");
            for (int i = 0; i < 4; i++)
                pumpTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            // Again a single column, 2, spanning 1 to 4, the pump's item count.
            pumpTable.SelectCells(2, 1, 2, 4);
            // Hole table columns come from the shared HoleTableColumn set; the depth column is
            // retitled by its Id.
            var holes = new HoleTable(document, "Housing Holes (source)") { HoleCount = 5 };
            foreach (IHoleTableColumn column in new[] { HoleTableColumn.Hole, HoleTableColumn.X, HoleTableColumn.Y, HoleTableColumn.Depth })
                holes.AddColumn(column);
            holes.ColumnTitles.Add(HoleTableColumn.Depth.Id, "Hole Depth");
            // Its selection, (3, 0, 3, 5), starts at 0 rather than 1 as for the parts lists, and
            // ends at the 5 holes.
            var holeTable = new Table(document, "Hole Table", 4, 1, holes, "HoleTable");
            for (int i = 0; i < 4; i++)
                holeTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            holeTable.SelectCells(3, 0, 3, 5);
            // The hole chart uses chart columns, and its grid data sources take the columns' own
            // Ids instead of 1-based numbers.
            var chart = new HoleTable(document, "Cover Holes (source)") { HoleCount = 3 };
            chart.AddHoleChartColumn(HoleTableColumn.HoleChartHole);
            chart.AddHoleChartColumn(HoleTableColumn.HoleChartQty);
            var holeChart = new Table(document, "Hole Chart", 2, 1, chart, "HoleChart");
            holeChart.Grid.Columns[0].DataSource = new DataSource(HoleTableColumn.HoleChartHole.Id, string.Empty);
            holeChart.Grid.Columns[1].DataSource = new DataSource(HoleTableColumn.HoleChartQty.Id, string.Empty);
            // A single column, 1, spanning 0 to 3, the chart's three holes.
            holeChart.SelectCells(1, 0, 1, 3);
            // The revision table passes only its size, 3 by 4, and no source.
            new Table(document, "Revision Table", 3, 4);

            // Car grids on a sheet in the XY plane: one whose X and Y axes lie in the sheet, and
            // one tilted about X, of which only the X lines show.
            var sheet = new DrawingSheet(document, "Sheet 3 (car grids)", new Plane(new Point3D(0, 0, 0), x, y));
            // The first grid lies in the sheet's plane, spanned by x and y; the second's second
            // axis is (0, 1, 1), 45° out of the sheet about x, and it also sets interval 0.2 and
            // balloons.
            new CarGrid(document, "Car Grid (Top View)", sheet, new Plane(new Point3D(0, 0, 0), x, y));
            new CarGrid(document, "Car Grid (Tilted)", sheet, new Plane(new Point3D(0, 0, 0), x, new Direction(0, 1, 1))) { Interval = 0.2, DrawBalloon = true };

            // Surface finishes, with the document's templates.
            var standard = new SurfaceFinishTemplate("Standard");
            // Templates go into document.Materials before any finish refers to one; both finishes
            // use Standard.
            document.Materials.SurfaceFinishTemplates.Add(standard);
            document.Materials.SurfaceFinishTemplates.Add(new SurfaceFinishTemplate("With Lay Symbol"));
            new SurfaceFinish(document, "Surface Finish (Ra 1.6)", standard) { MaterialRemovalAllowance = SurfaceFinishMaterialRemovalAllowance.Required };
            new SurfaceFinish(document, "Surface Finish (Ra 3.2)", standard) { MaterialRemovalAllowance = SurfaceFinishMaterialRemovalAllowance.Required, AllAroundSymbol = true };

            // Barcode labels of each symbology (sizes in metres).
            new BarcodeLabel(document, "Barcode (Part Number)", BarcodeType.Code128, "PN-20417", 0.04, 0.01);
            // Both Code128 labels are 0.04 by 0.01; the QR, Data Matrix and Aztec labels have
            // equal sizes, PDF417 0.06 by 0.02.
            new BarcodeLabel(document, "Barcode (Serial)", BarcodeType.Code128, "20417001", 0.04, 0.01);
            new BarcodeLabel(document, "QR Code (Service Link)", BarcodeType.QRCode, "https://service.example/parts/20417", 0.02, 0.02);
            new BarcodeLabel(document, "Data Matrix (Lot)", BarcodeType.DataMatrix, "LOT 2026-12", 0.015, 0.015);
            new BarcodeLabel(document, "PDF417 (Shipping)", BarcodeType.PDF417, "SHIP 20417 QTY 12", 0.06, 0.02);
            new BarcodeLabel(document, "Aztec (Ticket)", BarcodeType.Aztec, "TICKET 0042", 0.015, 0.015);

            // Faces, edges and edge points. A 100 x 40 x 5 mm plate: its top and bottom faces form
            // a thin wall and are meshed by Face Mesh Control 1, with rounds (one of varying
            // radius), chamfers, a side face that bevels two faces, a painted hole, and two edges
            // meshed by the edge mesh controls with two points on the first. Then the faces and
            // edges of two threads, the bracket's bend faces and edges, and a thin wall of the
            // bracket's sheet. The sheet-metal parts' faces lie on the parts' bodies.
            var plateBody = new NominalBody(document, "Plate (body)") { Parent = Design.Of(document).MasterPart, IsSolid = true };
            // The sheet-metal parts get bodies so that their faces have a body to lie on; the
            // bracket's body is found again below through its Parent.
            new NominalBody(document, "Bracket (body)") { Parent = bracket };
            new NominalBody(document, "Folded Box (body)") { Parent = box };
            // Area 0.004 m² is 0.1 × 0.04, the plate's 100 by 40 mm; the midpoint (0.05, 0.02) is
            // its centre, at the top's z of 0.005.
            var top = new NominalFace(document, "Top Face", plateBody, new Plane(new Point3D(0, 0, 0.005), x, y)) { ModelerFace = { Area = 0.004, MidPoint = new Point3D(0.05, 0.02, 0.005), Normal = z } };
            var bottom = new NominalFace(document, "Bottom Face", plateBody, new Plane(new Point3D(0, 0, 0), x, y)) { ModelerFace = { Area = 0.004, MidPoint = new Point3D(0.05, 0.02, 0), Normal = new Direction(0, 0, -1) } };
            // The offset -0.005 from top to bottom is the plate's 5 mm thickness.
            new OffsetRelationship(top, bottom, -0.005);
            // First takes the earliest face control created, Face Mesh Control 1; a face control
            // created before it would take its place here.
            var faceMeshControl = document.Objects.OfType<AnalysisMeshFaceControl>().First();
            faceMeshControl.Faces.Add(top);
            faceMeshControl.Faces.Add(bottom);
            // Round 1 and 2 differ only in radius, 2 and 3 mm; the varying-radius round differs
            // from Round 1 only in FilletInfo's last value.
            new NominalFace(document, "Round 1", plateBody, new Cylinder(0.002)) { ModelerFace = { FilletInfo = new Modeler.FilletInfo(0.002, true, false) } };
            new NominalFace(document, "Round 2", plateBody, new Cylinder(0.003)) { ModelerFace = { FilletInfo = new Modeler.FilletInfo(0.003, true, false) } };
            new NominalFace(document, "Round (varying radius)", plateBody, new Cylinder(0.002)) { ModelerFace = { FilletInfo = new Modeler.FilletInfo(0.002, true, true) } };
            // Chamfer 2's ChamferInfo and Bevel both give 1 and 2 mm; Chamfer 1's Bevel gives 1 mm
            // on both sides.
            new NominalFace(document, "Chamfer 1", plateBody, new Plane(new Point3D(0, 0, 0.004), x, new Direction(0, 1, 1))) { ChamferInfo = new ChamferInfo(0.001, 0), Bevel = new Commands.Chamfer3DHelper.ChamferInformation { LeftDist = 0.001, RightDist = 0.001 } };
            new NominalFace(document, "Chamfer 2", plateBody, new Plane(new Point3D(0, 0.04, 0.004), x, new Direction(0, -1, 2))) { ChamferInfo = new ChamferInfo(0.001, 0.002), Bevel = new Commands.Chamfer3DHelper.ChamferInformation { LeftDist = 0.001, RightDist = 0.002 } };
            // The side face lies at x 0.1, the plate's far end, with a gold colour and a bevel
            // only.
            new NominalFace(document, "Side Face", plateBody, new Plane(new Point3D(0.1, 0, 0), y, z)) { OverrideColor = Color.Gold, Bevel = new Commands.Chamfer3DHelper.ChamferInformation { LeftDist = 0.0015, RightDist = 0.0015 } };
            // The hole's colour is set as a named surface colour through SurfaceColor, not through
            // OverrideColor.
            var hole = new NominalFace(document, "Hole Face", plateBody, new Cylinder(0.004));
            SurfaceColor.SetSurfaceColor(hole, new SurfaceColor(new ColorMaterial("Anodized Red", Color.Firebrick)));
            // Both edges run 0.1 along x at the top face's height: Edge 1 at y 0, Edge 2 at y
            // 0.04, the plate's two long top edges.
            var edge1 = new Modeler.NominalEdge(document, "Edge 1", plateBody, new Modeler.Edge(TrimmedCurve.Create(new Line(new Point3D(0, 0, 0.005), x), new Interval(0, 0.1))));
            var edge2 = new Modeler.NominalEdge(document, "Edge 2", plateBody, new Modeler.Edge(TrimmedCurve.Create(new Line(new Point3D(0, 0.04, 0.005), x), new Interval(0, 0.1))));
            // First with a name predicate throws if no edge control carries exactly that name.
            document.Objects.OfType<AnalysisMeshEdgeControl>().First(c => c.Name == "Edge Mesh Control 1").Edges.Add(edge1);
            document.Objects.OfType<AnalysisMeshEdgeControl>().First(c => c.Name == "Edge Mesh Control 2").Edges.Add(edge2);
            // Points at x 0 and x 0.05 of the 0.1 long Edge 1, its start and its middle.
            new EdgePoint(document, "Edge 1 Start Point", edge1, new Point3D(0, 0, 0.005));
            new EdgePoint(document, "Edge 1 Midpoint", edge1, new Point3D(0.05, 0, 0.005));
            // StartsWith("Thread M") keeps the M8 and M10 threads only; ToList snapshots them
            // before the loop adds faces and edges to the document.
            foreach (NominalThread thread in document.Objects.OfType<NominalThread>().Where(t => t.Name.StartsWith("Thread M")).ToList())
            {
                var threadBody = new NominalThreadBody(thread);
                // Split(' ')[1] takes the second word: "Thread M8 (tapped hole)" gives "M8", so
                // the face is named "M8 Thread Face".
                new NominalFace(document, thread.Name.Split(' ')[1] + " Thread Face", threadBody, new Cylinder(thread.Face.Radius));
                // The thread edge is the same Polygon call as the sketch hexagon, with 64 in place
                // of 6, at the thread face's radius around its axis origin.
                new Modeler.NominalEdge(document, thread.Name.Split(' ')[1] + " Thread Edge", threadBody, new Modeler.Edge(TrimmedCurve.Create(new Polygon(thread.Face.Axis.Origin, x, y, thread.Face.Radius, 64), new Interval(0, 1))));
            }
            // Only "Bend 1" and "Bend 2" start with "Bend "; Fold 1 and the corners are skipped.
            // ToList is needed because the loop adds to document.Objects.
            foreach (SheetMetalJunction bend in document.Objects.OfType<SheetMetalJunction>().Where(j => j.Name.StartsWith("Bend ")).ToList())
            {
                // Bend faces and edges come from the junction rather than a document constructor,
                // so they are renamed and added to document.Objects here.
                var bendFace = (NominalFace)bend.Faces.First();
                bendFace.Name = bend.Name + " Inner Face";
                document.Objects.Add(bendFace);
                // The first edge gets its curve before its nominal edge is fetched and cast to
                // Modeler.NominalEdge.
                bend.FirstEdge.Curve = TrimmedCurve.Create(new Line(new Point3D(0, 0.02, 0), x), new Interval(0, 0.05));
                var bendEdge = (Modeler.NominalEdge)bend.FirstEdge.GetOneNominalEdge();
                bendEdge.Name = bend.Name + " Edge";
                document.Objects.Add(bendEdge);
            }
            // The bracket's body is the NominalBody whose Parent is bracket, made above; the
            // bottom face reuses that body through bracketTop.Parent.
            var bracketTop = new NominalFace(document, "Bracket Top Face", document.Objects.OfType<NominalBody>().First(b => b.Parent == bracket), new Plane(new Point3D(0, 0, 0.001), x, y));
            var bracketBottom = new NominalFace(document, "Bracket Bottom Face", bracketTop.Parent, new Plane(new Point3D(0, 0, 0), x, y));
            // Offset -0.001 matches the bracket's 1 mm sheet, as -0.005 does for the plate.
            new OffsetRelationship(bracketTop, bracketBottom, -0.001);
            // Welds (steel, 7850 kg/m³): intermittent segments can be changed while the host's
            // incubator option for fillet-weld changes is on, as here.
            IncubatorOptions.FilletWeldModifications = true;
            // Two straight edges along x, 0.02 apart in z, shared by the welds.
            var flangeEdge = new Line(new Point3D(0, 0.05, 0), x);
            var webEdge = new Line(new Point3D(0, 0.05, 0.02), x);
            // Fillet welds 1 and 2 are intermittent with segment length 0.05 and pitch 0.1; they
            // differ in weld count, 4 and 6, in the fifth constructor value, 0.4 and 0.6, and in
            // their edges.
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
            // The continuous weld sets its side count and rod length through methods rather than
            // properties.
            var thirdFillet = new FilletWeldData("Fillet Weld 3", "W-03", 0.006, 0.004, 0.25, 7850);
            thirdFillet.SetNumberOfSides(2);
            thirdFillet.SetRodLength(0.35);
            new Weld(document, "Fillet Weld 3 (continuous)", thirdFillet, new WeldGeometry(new[] { webEdge }));
            // The groove weld uses the base WeldData with a type name instead of FilletWeldData.
            new Weld(document, "Groove Weld", new WeldData("Groove", "Groove Weld", "W-04", 0.008, 0.004, 0.2, 7850), new WeldGeometry(new[] { flangeEdge }));
            // One SpotWeldFace instance is shared by all three spot welds.
            var chosenFace = new SpotWeldFace(0.001, true);
            // Spot welds 1 and 2 fix a count of 5 points; the second spans two loops and two
            // faces.
            new SpotWeld(document, "Spot Weld 1 (5 points)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0, 0), x, 0.3) }, new[] { chosenFace })
                { StartOffset = 0.01, EndOffset = 0.01, EdgeOffset = 0.008, SearchRange = 0.002, NumberOfPoints = 5 };
            new SpotWeld(document, "Spot Weld 2 (5 points, two edges)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0.1, 0), x, 0.3), new SpotWeldLoop(new Point3D(0.3, 0.1, 0), y, 0.3) },
                new[] { chosenFace, new SpotWeldFace(0.0015, false) })
                { StartOffset = 0.01, EndOffset = 0.01, EdgeOffset = 0.008, SearchRange = 0.002, NumberOfPoints = 5 };
            // Spot weld 3 sets Increment 0.025 instead of a count; its start and end offsets,
            // 0.0125, are half that increment.
            new SpotWeld(document, "Spot Weld 3 (25 mm apart)", 0.02, new[] { new SpotWeldLoop(new Point3D(0, 0.2, 0), x, 0.25) }, new[] { chosenFace })
                { StartOffset = 0.0125, EndOffset = 0.0125, EdgeOffset = 0.008, SearchRange = 0.002, Increment = 0.025 };
            new WeldPoint(document, "Weld Point 1", new Point3D(0.01, 0.008, 0));
            new WeldPoint(document, "Weld Point 2", new Point3D(0.08, 0.008, 0));
            // Pen strokes go into the same sketch container as the sketch curves, which is why
            // ProxyFactory keeps them out of the sketch-curve proxy; Stroke lifts each one 0.1
            // higher in y.
            new PenStroke(document, "Pen Stroke 1", System.Drawing.Color.Red, sketch, Stroke(0));
            new PenStroke(document, "Pen Stroke 2", System.Drawing.Color.Red, sketch, Stroke(0.1));
            new PenStroke(document, "Pen Stroke 3 (construction)", System.Drawing.Color.Blue, sketch, Stroke(0.2)) { IsConstruction = true };

            // Parts and components. The document's file and custom properties show for each part of
            // it; the root part ("Design") shows its document's name, path and lock, and its mesh
            // settings (an incubator option and the host's meshing mode, both on here).
            IncubatorOptions.MelmedexMeshingIntegration = true;
            UICommandManager.Instance.GetUICommand("Ami.MeshingMode").Checked = true;
            // The same master part as part above, fetched again; its mesh settings are strings,
            // the physics enum's integer and "True".
            var design = (Part)Design.Of(document).MasterPart;
            design.MeshSettings[AnalysisMeshSettingsParameterType.Physics] = ((int)PhysicsType.Structural).ToString();
            design.MeshSettings[AnalysisMeshSettingsParameterType.RetryOnMeshFailure] = "True";
            document.Path = "Gearbox Housing.scdoc";
            document.Properties.Title = "Gearbox Housing";
            document.Properties.Creator = "A. Designer";
            document.Properties.Created = new DateTime(2024, 3, 1, 9, 30, 0);
            document.Properties.Revision = "B";
            // Custom document properties of four value types: text, number, bool and date.
            document.CustomProperties.Properties.Add(new CustomDocumentTextProperty("Part Number") { Value = "GH-1001" });
            document.CustomProperties.Properties.Add(new CustomDocumentNumberProperty("Weight Limit") { Value = 12.5 });
            document.CustomProperties.Properties.Add(new CustomDocumentBoolProperty("Released") { Value = true });
            document.CustomProperties.Properties.Add(new CustomDocumentDateProperty("Release Date") { Value = new DateTime(2024, 6, 14) });
            // Custom component properties (user attributes) of the sheet-metal parts.
            foreach (var sheetPart in new[] { bracket, box })
            {
                // Both sheet-metal parts get the same text and bool attributes; only Unit Cost
                // differs below, 4.25 and 7.5.
                new CustomUserAttribute(document, sheetPart, "Supplier", "Acme Sheet Metal");
                new CustomUserAttribute(document, sheetPart, "Purchased", false);
            }
            new CustomUserAttribute(document, bracket, "Unit Cost", 4.25);
            new CustomUserAttribute(document, box, "Unit Cost", 7.5);
            // Two components of the bracket, and two of a bolt from another document, in its
            // configuration "M8 x 20"; a configuration's operation sets the bolt's parameters.
            new Component(document, "Bracket (1)", design, bracket);
            // The second bracket component is shifted 0.1 along x.
            new Component(document, "Bracket (2)", design, bracket) { Transform = Matrix.CreateTranslation(new Vector(0.1, 0, 0)) };
            // A second document that Create does not return; it is reached only through the bolt
            // components' master part.
            var boltDocument = new Document { Path = "Bolt M8.scdoc" };
            ((Part)Design.Of(boltDocument).MasterPart).Name = "Bolt M8";
            // Each size gets a configuration with a Bolt Size operation holding Length and Head
            // Height; ?? keeps only the first, so after the loop shortBolt is "M8 x 20", and both
            // bolt components are set to it by Moniker.
            IConfiguration shortBolt = null;
            foreach (var size in new[] { new Pair<string, double>("M8 x 20", 0.02), new Pair<string, double>("M8 x 30", 0.03) })
            {
                var configuration = new Configuration(boltDocument, size.First);
                var operation = new OperationWrapper(boltDocument, configuration, "Bolt Size", null, new IComponent[0]);
                // Length is the pair's second value: 0.02 for "M8 x 20", 0.03 for "M8 x 30"; head
                // height is the same for both.
                new Parameter(boltDocument, operation, "Length", size.Second);
                new Parameter(boltDocument, operation, "Head Height", 0.0053);
                shortBolt = shortBolt ?? configuration;
            }
            foreach (string name in new[] { "Bolt (1)", "Bolt (2)" })
                Configuration.SetConfiguration(new Component(document, name, design, Design.Of(boltDocument).MasterPart), shortBolt.Moniker);
            // Custom objects of an add-in, with the add-in's properties.
            CustomObjectProperty.Register("Supplier Code", "Add-In");
            // Properties are registered under one group before any object sets a value for them;
            // values are strings, even the stock level.
            CustomObjectProperty.Register("Stock Level", "Add-In");
            // Both custom objects set the same two keys; Stock Level is equal, Supplier Code
            // differs.
            var valve = new CustomObject(document, "Valve (add-in object)");
            valve.Values["Supplier Code"] = "V-220";
            valve.Values["Stock Level"] = "12";
            var sensor = new CustomObject(document, "Sensor (add-in object)");
            sensor.Values["Supplier Code"] = "S-17";
            sensor.Values["Stock Level"] = "12";
            // Patterns of a part's geometry: linear, circular and fill; and evaluated patterns.
            new Pattern(document, "Linear Pattern (holes 4 x 1)", new LinearPatternGenerator(new Vector(0.01, 0, 0), 4, new Vector(0, 0.01, 0), 1, null), new Point3D(0, 0.05, 0));
            // Linear patterns pass an x step with a count and a y step with a count; the counts, 4
            // and 1, 4 and 2, 3 and 2, are those in the names.
            new Pattern(document, "Linear Pattern (pins 4 x 2)", new LinearPatternGenerator(new Vector(0.01, 0, 0), 4, new Vector(0, 0.015, 0), 2, null), new Point3D(0, 0.08, 0));
            new Pattern(document, "Linear Pattern (slots 3 x 2)", new LinearPatternGenerator(new Vector(0.012, 0, 0), 3, new Vector(0, 0.015, 0), 2, null), new Point3D(0, 0.11, 0));
            // In each circular pattern the angle times the count is a full turn: π/3 × 6, π/4 × 8
            // and π/6 × 12 all equal 2π; the third passes 2 where the others pass 1, matching its
            // two rings.
            new Pattern(document, "Circular Pattern (6 bolts)", new CircularPatternGenerator(new Line(new Point3D(0.2, 0, 0), z), Math.PI / 3, 6, new Vector(0.01, 0, 0), 1, null), new Point3D(0.23, 0, 0));
            new Pattern(document, "Circular Pattern (8 bolts)", new CircularPatternGenerator(new Line(new Point3D(0.3, 0, 0), z), Math.PI / 4, 8, new Vector(0.01, 0, 0), 1, null), new Point3D(0.33, 0, 0));
            new Pattern(document, "Circular Pattern (2 rings of 12)", new CircularPatternGenerator(new Line(new Point3D(0.4, 0, 0), z), Math.PI / 6, 12, new Vector(0.008, 0, 0), 2, null), new Point3D(0.42, 0, 0));
            // The grid and offset fill patterns leave four values null; only the skewed pattern
            // sets them.
            new Pattern(document, "Fill Pattern (grid)", new FillPatternGenerator(FillPatternType.Grid, 0.005, 0.005, null, null, null, null, 0.001), new Point3D(0.5, 0, 0));
            new Pattern(document, "Fill Pattern (offset)", new FillPatternGenerator(FillPatternType.Offset, 0.005, 0.006, null, null, null, null, 0.001), new Point3D(0.6, 0, 0));
            new Pattern(document, "Fill Pattern (skewed)", new FillPatternGenerator(FillPatternType.Skewed, 0.004, 0.004, 0.004, 0, 0.002, 0.0035, 0.0005), new Point3D(0.7, 0, 0));
            // Evaluated patterns take the same generators; the two circular ones again make a full
            // turn, π/2 × 4 and π/3 × 6.
            new EvaluationPattern(document, "Component Pattern (3 brackets)", new LinearPatternGenerator(new Vector(0.02, 0, 0), 3, new Vector(0, 0.02, 0), 1, null), new Point3D(0, 0.2, 0));
            new EvaluationPattern(document, "Component Pattern (5 brackets)", new LinearPatternGenerator(new Vector(0.02, 0, 0), 5, new Vector(0, 0.02, 0), 1, null), new Point3D(0, 0.25, 0));
            new EvaluationPattern(document, "Component Pattern (4 clamps)", new CircularPatternGenerator(new Line(new Point3D(0, 0.3, 0), z), Math.PI / 2, 4, new Vector(0.01, 0, 0), 1, null), new Point3D(0.025, 0.3, 0));
            new EvaluationPattern(document, "Component Pattern (6 clamps)", new CircularPatternGenerator(new Line(new Point3D(0.1, 0.3, 0), z), Math.PI / 3, 6, new Vector(0.01, 0, 0), 1, null), new Point3D(0.125, 0.3, 0));

            // Datum target points; the document's settings give point size, hatch spacing and angle where a target sets none.
            new DatumTargetPoint(document, "Target Point A1 (circular)", DatumTargetPointType.Circular) { Radius = 0.002 };
            // Only A2 sets its own hatch spacing, 0.5 mm, on its Definition; the others use the
            // document's settings.
            var a2 = new DatumTargetPoint(document, "Target Point A2 (circular)", DatumTargetPointType.Circular) { Radius = 0.002 };
            a2.Definition.HatchSpacing = 0.0005;
            // The rectangular target is 4 by 2 mm, turned by π/6, 30°.
            new DatumTargetPoint(document, "Target Point B1 (rectangular)", DatumTargetPointType.Rectangular) { Width = 0.004, Height = 0.002, Rotation = Math.PI / 6 };
            // A plain point target sets no size.
            new DatumTargetPoint(document, "Target Point C1 (point)", DatumTargetPointType.Point);

            // Mesh points on two meshes of the blue Scans layer; the casting mesh has its own colour and no fill.
            var scans = new Layer("Scans", Color.Blue);
            // Both mesh bodies lie in the steel part: the scan takes the part's steel, the casting has steel of its own.
            var scan = new MeshBody(document, "Scan Mesh", scans) { Parent = part, FacetCount = 12480 };
            // FacetCount is set directly on each mesh body: 12480 for the scan, 3216 for the
            // casting.
            var casting = new MeshBody(document, "Casting Mesh", scans) { Parent = part, OverrideMaterial = steel, FacetCount = 3216 };
            AppearanceHelper.SetColor(casting, Color.Red, null);
            AppearanceHelper.SetFillStyle(casting, FillStyle.None);
            // The scan has one point coded for the entire mesh and one for its body; the casting
            // has two body points, the second with an orange colour override.
            new MeshPoint(document, "Mesh Point (scan, entire)", scan, MeshPointCode.Entire);
            new MeshPoint(document, "Mesh Point (scan, body)", scan, MeshPointCode.Body);
            new MeshPoint(document, "Mesh Point (casting, body)", casting, MeshPointCode.Body);
            new MeshPoint(document, "Mesh Point (casting, marked)", casting, MeshPointCode.Body) { IsColorOverridden = true, OverrideColor = Color.Orange };
            return document;
        }

        /// <summary>A freehand stroke, drawn at the given height above the sketch's origin.</summary>
        private static ITrimmedCurve Stroke(double y)
        {
            // Three spline points: start and end at height y, the middle 0.02 higher at x 0.05, so
            // each stroke bows upward over 0.1 in x.
            return TrimmedCurve.Create(new Spline(new[] { new Point3D(0, y, 0), new Point3D(0.05, y + 0.02, 0), new Point3D(0.1, y, 0) }, false));
        }

        /// <summary>A small picture of a few flat colours, encoded as PNG, for a reference image.</summary>
        private static byte[] Picture(Color background)
        {
            // A 160 by 120 pixel bitmap; the stream and bitmap are disposed when the method
            // returns.
            using (var bitmap = new Bitmap(160, 120))
            using (var stream = new MemoryStream())
            {
                // Drawing ends, and the Graphics is disposed, before the bitmap is encoded.
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(background);
                    // A green band over the bottom 40 rows, 80 to 119, and a 40-pixel circle
                    // centred at (80, 40), the middle of the width.
                    graphics.FillRectangle(Brushes.ForestGreen, 0, 80, 160, 40);
                    graphics.FillEllipse(Brushes.OrangeRed, 60, 20, 40, 40);
                }
                bitmap.Save(stream, ImageFormat.Png);
                // ToArray copies the bytes out, so the returned array is independent of the stream
                // that is disposed next.
                return stream.ToArray();
            }
        }
    }
}
