using System.Drawing;
using AnsysInterfaces.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.GraphicsInterface;
using OblaLio.UICommands;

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

            // Bodies of a steel part, with document and library materials; the host's meshing
            // mode is on, so the bodies' mesh rows show too.
            UICommand.Create("Ami.MeshingMode").Checked = true;
            var steel = new Material(document.Materials, "Steel", 7850);
            var aluminum = new Material(document.Materials, "Aluminum", 2700);
            var water = new Material(document.Materials, "Water", 1000) { IsFluid = true };
            var library = new MaterialSettings();
            var copper = new Material(library, "Copper", 8960);
            var titanium = new Material(library, "Titanium", 4500);
            copper.MaterialProperties.SetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(MaterialPropertyType.Density), copper.Density);
            titanium.MaterialProperties.SetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(MaterialPropertyType.Density), titanium.Density);
            bool libraryChanged;
            MaterialLibraryTable.AddMaterials(new[] { copper, titanium }, out libraryChanged);
            var part = new Part(document, "Part") { OverrideMaterial = steel };
            var custom = new TessellationInfo(0.00005, 10, 0.005);
            var blockBody = new NominalBody(document, "Body (Block)") { Parent = part, IsSolid = true, Display = new BodyDisplay { TessellationQuality = 5 } };
            var bracket = new NominalBody(document, "Body (Bracket)") { Parent = part, IsSolid = true, OverrideMaterial = aluminum, Color = Color.Firebrick, Display = new BodyDisplay { TessellationQuality = 5 } };
            foreach (NominalBody solid in new[] { blockBody, bracket })
            {
                solid.MeshSettings[AnalysisMeshSettingsParameterType.SolidElementShape] = ((int)ElementShapeType.TetraOnly).ToString();
                solid.MeshSettings[AnalysisMeshSettingsParameterType.MidsideNodes] = ((int)MidsideNodesType.Kept).ToString();
            }
            new NominalBody(document, "Body (Coolant)") { Parent = part, IsSolid = true, OverrideMaterial = water, Display = new BodyDisplay { TessellationQuality = 3 } };
            new MidsurfaceBody(document, "Midsurface (Lid)") { Parent = part, Thickness = 0.002, BodyOffsetType = MidSurfaceOffsetType.Middle, Display = new BodyDisplay { TessellationQuality = TessellationInfo.CustomTessellationQuality, TessellationInfo = custom } };
            new MidsurfaceBody(document, "Midsurface (Floor)") { Parent = part, Thickness = 0.002, BodyOffsetType = MidSurfaceOffsetType.Top, Display = new BodyDisplay { TessellationQuality = TessellationInfo.CustomTessellationQuality, TessellationInfo = custom } };
            var cushion = new BoxEnclosureCushion(new CushionRange(0.01, 0.01), new CushionRange(0.01, 0.01), new CushionRange(0.005, 0.02));
            new NominalBody(document, "Enclosure (Box 1)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Box, Cushion = cushion }, Display = new BodyDisplay { TessellationQuality = 3 } };
            new NominalBody(document, "Enclosure (Box 2)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Box, Cushion = cushion }, Display = new BodyDisplay { TessellationQuality = 3 } };
            new NominalBody(document, "Enclosure (Cylinder)") { Parent = part, IsSolid = true, OverrideMaterial = water, EnclosureAspect = new EnclosureBodyAspect { EnclosureType = EnclosureType.Cylinder, Cushion = new CylinderEnclosureCushion(0.01, 0.01, 0.015) }, Display = new BodyDisplay { TessellationQuality = 3 } };
            return document;
        }
    }
}
