using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Scene;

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
            new RefImage(document, "Reference Image (front)", "front.png", Picture(Color.SkyBlue)) { KeepAspect = true };
            new RefImage(document, "Reference Image (top)", "top.png", Picture(Color.Khaki)) { KeepAspect = true, Lock = RefImageLock.Location, Transparency = 0.5f };
            new RefImage(document, "Reference Video", "walkthrough.mp4", null);
            var gearbox = new AssemblyPart(document, "Gearbox (assembly)", "Default", "Open", "Service");
            new Traceline(document, "Traceline 1", gearbox, "Default", "Open");
            new Traceline(document, "Traceline 2", gearbox, "Default");
            new MatingCondition(document, "Mate (distance)", MatingConditionType.Distance) { Offset = 0.005 };
            new MatingCondition(document, "Mate (angle)", MatingConditionType.Angle) { IsReversed = true };
            new MatingCondition(document, "Mate (cylindrical)", MatingConditionType.Cylindrical);
            return document;
        }

        /// <summary>A small picture of a few flat colours, encoded as PNG, for a reference image.</summary>
        private static byte[] Picture(Color background)
        {
            using (var bitmap = new Bitmap(160, 120))
            using (var stream = new MemoryStream())
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(background);
                    graphics.FillRectangle(Brushes.ForestGreen, 0, 80, 160, 40);
                    graphics.FillEllipse(Brushes.OrangeRed, 60, 20, 40, 40);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
