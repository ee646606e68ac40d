using OblaLio.Annotations;
using OblaLio.Drawing;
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

            // Tables: two parts lists, a hole table, a hole chart and a plain table. A parts list
            // or hole table table has a single column of cells picked, so its column rows show.
            var gearbox = new PartsList(document, "Gearbox Parts List (source)") { ItemCount = 6, GroupingProperty = "Vendor", GroupsStartingStep = 100 };
            gearbox.CustomPropertyNames.AddRange(new[] { "Vendor", "Finish", "Cost Center" });
            gearbox.AddColumn(1, BomColumnCategory.Item, "Item");
            gearbox.AddColumn(2, BomColumnCategory.Quantity, "Quantity");
            gearbox.AddColumn(3, BomColumnCategory.PartName, "Part Name");
            gearbox.AddColumn(4, BomColumnCategory.CustomProperty, "Vendor");
            gearbox.AddColumn(5, BomColumnCategory.DocumentProperty, "Author");
            var gearboxTable = new Table(document, "Parts List Table (Gearbox)", 5, 1, gearbox, "BillOfMaterials");
            for (int i = 0; i < 5; i++)
                gearboxTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            gearboxTable.SelectCells(3, 1, 3, 6);
            var pump = new PartsList(document, "Pump Parts List (source)") { ItemCount = 4, Type = BillOfMaterialsType.PartsOnly };
            pump.CustomPropertyNames.AddRange(new[] { "Vendor", "Weight Class" });
            pump.AddColumn(1, BomColumnCategory.Item, "Item");
            pump.AddColumn(2, BomColumnCategory.PartName, "Part Name");
            pump.AddColumn(3, BomColumnCategory.Quantity, "Quantity");
            pump.AddColumn(4, BomColumnCategory.DocumentProperty, "Title");
            var pumpTable = new Table(document, "Parts List Table (Pump)", 4, 1, pump, "BillOfMaterials");
            for (int i = 0; i < 4; i++)
                pumpTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            pumpTable.SelectCells(2, 1, 2, 4);
            var holes = new HoleTable(document, "Housing Holes (source)") { HoleCount = 5 };
            foreach (IHoleTableColumn column in new[] { HoleTableColumn.Hole, HoleTableColumn.X, HoleTableColumn.Y, HoleTableColumn.Depth })
                holes.AddColumn(column);
            holes.ColumnTitles.Add(HoleTableColumn.Depth.Id, "Hole Depth");
            var holeTable = new Table(document, "Hole Table", 4, 1, holes, "HoleTable");
            for (int i = 0; i < 4; i++)
                holeTable.Grid.Columns[i].DataSource = new DataSource((ulong)i + 1, string.Empty);
            holeTable.SelectCells(3, 0, 3, 5);
            var chart = new HoleTable(document, "Cover Holes (source)") { HoleCount = 3 };
            chart.AddHoleChartColumn(HoleTableColumn.HoleChartHole);
            chart.AddHoleChartColumn(HoleTableColumn.HoleChartQty);
            var holeChart = new Table(document, "Hole Chart", 2, 1, chart, "HoleChart");
            holeChart.Grid.Columns[0].DataSource = new DataSource(HoleTableColumn.HoleChartHole.Id, string.Empty);
            holeChart.Grid.Columns[1].DataSource = new DataSource(HoleTableColumn.HoleChartQty.Id, string.Empty);
            holeChart.SelectCells(1, 0, 1, 3);
            new Table(document, "Revision Table", 3, 4);

            // Car grids on a sheet in the XY plane: one whose X and Y axes lie in the sheet, and
            // one tilted about X, of which only the X lines show.
            var sheet = new DrawingSheet(document, "Sheet 1", new Plane(new Point3D(0, 0, 0), x, y));
            new CarGrid(document, "Car Grid (Top View)", sheet, new Plane(new Point3D(0, 0, 0), x, y));
            new CarGrid(document, "Car Grid (Tilted)", sheet, new Plane(new Point3D(0, 0, 0), x, new Direction(0, 1, 1))) { Interval = 0.2, DrawBalloon = true };

            // Surface finishes, with the document's templates.
            var standard = new SurfaceFinishTemplate("Standard");
            document.Materials.SurfaceFinishTemplates.Add(standard);
            document.Materials.SurfaceFinishTemplates.Add(new SurfaceFinishTemplate("With Lay Symbol"));
            new SurfaceFinish(document, "Surface Finish (Ra 1.6)", standard) { MaterialRemovalAllowance = SurfaceFinishMaterialRemovalAllowance.Required };
            new SurfaceFinish(document, "Surface Finish (Ra 3.2)", standard) { MaterialRemovalAllowance = SurfaceFinishMaterialRemovalAllowance.Required, AllAroundSymbol = true };

            // Barcode labels of each symbology (sizes in metres).
            new BarcodeLabel(document, "Barcode (Part Number)", BarcodeType.Code128, "PN-20417", 0.04, 0.01);
            new BarcodeLabel(document, "Barcode (Serial)", BarcodeType.Code128, "20417001", 0.04, 0.01);
            new BarcodeLabel(document, "QR Code (Service Link)", BarcodeType.QRCode, "https://service.example/parts/20417", 0.02, 0.02);
            new BarcodeLabel(document, "Data Matrix (Lot)", BarcodeType.DataMatrix, "LOT 2026-12", 0.015, 0.015);
            new BarcodeLabel(document, "PDF417 (Shipping)", BarcodeType.PDF417, "SHIP 20417 QTY 12", 0.06, 0.02);
            new BarcodeLabel(document, "Aztec (Ticket)", BarcodeType.Aztec, "TICKET 0042", 0.015, 0.015);
            return document;
        }
    }
}
