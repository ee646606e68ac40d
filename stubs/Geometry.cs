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

        public static bool operator ==(Point3D a, Point3D b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        public static bool operator !=(Point3D a, Point3D b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Point3D && this == (Point3D)obj;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 961);
        }

        /// <summary>"(x, y, z)" in metres, as the grid shows a point that has no converter.</summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "({0}, {1}, {2})", X, Y, Z);
        }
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

    public class Plane : IPlane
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

        /// <summary>The origin in metres and the normal.</summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Origin = ({0}, {1}, {2}) m, Normal = {3}",
                Origin.X, Origin.Y, Origin.Z, DirZ.ToString("0.#####"));
        }
    }

    public class Line : ILine
    {
        public Line(Point3D origin, Direction direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Point3D Origin { get; private set; }

        public Direction Direction { get; private set; }
    }

    /// <summary>The tolerances within which the host counts numbers, lengths and angles as equal.</summary>
    public static class Accuracy
    {
        public const double LengthAccuracy = 1e-8;
        public const double AngleAccuracy = 1e-6;
        public const double DoubleAccuracy = 1e-12;

        /// <summary>How far apart, in metres, two values the host fits to each other may lie.</summary>
        public const double FitTolerance = 1e-6;

        public static bool LengthIsPositive(double length)
        {
            return length > LengthAccuracy;
        }

        public static bool AngleIsPositive(double angle)
        {
            return angle > AngleAccuracy;
        }

        public static bool DoubleIsPositive(double value)
        {
            return value > DoubleAccuracy;
        }

        public static bool LengthIsNegative(double length)
        {
            return length < -LengthAccuracy;
        }

        public static bool LengthIsZero(double length)
        {
            return Math.Abs(length) <= LengthAccuracy;
        }

        public static bool EqualDoubles(double a, double b)
        {
            return Math.Abs(a - b) <= DoubleAccuracy * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        /// <summary>Lengths (in metres) within a hundredth of a micrometre are equal.</summary>
        public static bool EqualLengths(double first, double second)
        {
            return Math.Abs(first - second) <= LengthAccuracy;
        }
    }
}
