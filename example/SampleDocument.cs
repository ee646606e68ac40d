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
            return document;
        }
    }
}
