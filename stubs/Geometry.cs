// Stand-in for the CAD host's geometry types (OblaLio.Geometry): points, directions, planes and
// lines as plain values, in metres.
using System;
using System.Globalization;

namespace OblaLio.Geometry
{
    public partial struct Point3D
    {
        public Point3D(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }
    }

    /// <summary>A unit vector.</summary>
    public partial struct Direction
    {
        public Direction(double x, double y, double z)
            : this()
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0)
                throw new ArgumentException("A direction needs a non-zero vector.");
            X = x / length;
            Y = y / length;
            Z = z / length;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public static Direction Cross(Direction a, Direction b)
        {
            return new Direction(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>"(x, y, z)" with each coordinate in the given numeric format.</summary>
        public string ToString(string format)
        {
            return string.Format(CultureInfo.CurrentCulture, "({0}, {1}, {2})",
                X.ToString(format), Y.ToString(format), Z.ToString(format));
        }

        public override string ToString()
        {
            return ToString("G");
        }
    }

    public partial class Plane
    {
        /// <summary>A plane through the origin with the given normal; DirX and DirY complete the frame.</summary>
        public Plane(Point3D origin, Direction dirX, Direction dirY)
        {
            Origin = origin;
            DirX = dirX;
            DirY = dirY;
            DirZ = Direction.Cross(dirX, dirY);
        }

        public Point3D Origin { get; private set; }

        public Direction DirX { get; private set; }

        public Direction DirY { get; private set; }

        public Direction DirZ { get; private set; }
    }

    public class Line
    {
        public Line(Point3D origin, Direction direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Point3D Origin { get; private set; }

        public Direction Direction { get; private set; }
    }
}
