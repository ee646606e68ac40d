// Stand-in for the CAD host window's clip volume (a sphere or box that clips the scene), the
// clip-view objects, the commands that change or record the volume, and the host's deferred call.
// In memory; nothing is drawn.
using System;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio
{
    public enum ClipViewShape
    {
        Sphere,
        Box
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>A clip-view object of a window.</summary>
    public interface IClipView : IEvaluation
    {
    }

    public class ClipViewSphere : Evaluation, IClipView
    {
        public ClipViewSphere(Document document, string name)
            : base(document, name)
        {
        }
    }

    /// <summary>The window's clip volume (at first a 50 mm sphere at the origin) and its active tool.</summary>
    public partial class InteractionWindow
    {
        public ClipViewShape ClipViewShape { get; set; }

        public IFrame ClipViewFrame { get; set; } = new Frame(new Point3D(0, 0, 0));

        /// <summary>In metres.</summary>
        public double ClipViewRadius { get; set; } = 0.05;

        /// <summary>Whether the clip view is the window's selection.</summary>
        public bool IsClipViewSelected { get; private set; }

        public ITool ActiveTool { get; set; }

        /// <summary>Moves the clip volume by the matrix's translation.</summary>
        public void TransformClipView(Matrix delta, bool recordChange)
        {
            Point3D origin = ClipViewFrame.Origin;
            ClipViewFrame = new Frame(new Point3D(origin.X + delta.Translation.X, origin.Y + delta.Translation.Y, origin.Z + delta.Translation.Z));
        }

        public void SelectClipView()
        {
            IsClipViewSelected = true;
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.UserInterface;

    public static class ChangeClipVolumeShapeCommand
    {
        public static bool Execute(InteractionWindow window, ClipViewShape shape)
        {
            return Session.Current.ExecuteCommand("Change Clip Volume Shape", () => window.ClipViewShape = shape);
        }
    }

    /// <summary>Records a centre the window already moved to; the stand-in keeps no undo, so only the name stays.</summary>
    public static class EditClipVolumeCenterCommand
    {
        public static bool Execute(InteractionWindow window, ClipViewShape initialShape, IFrame initialFrame, double initialRadius)
        {
            return Session.Current.ExecuteCommand("Edit Clip Volume Center", () => { });
        }
    }

    /// <summary>Records a radius the window already took; the stand-in keeps no undo, so only the name stays.</summary>
    public static class ResizeClipVolumeCommand
    {
        public static bool Execute(InteractionWindow window, ClipViewShape initialShape, IFrame initialFrame, double initialRadius)
        {
            return Session.Current.ExecuteCommand("Resize Clip Volume", () => { });
        }
    }
}

namespace OblaLio
{
    public static class InvokeHelper
    {
        /// <summary>Runs the method on a later pass of the thread's message loop, or at once on a thread without one.</summary>
        public static void BeginInvoke(MethodInvoker method)
        {
            BeginInvoke((Delegate)method);
        }

        public static void BeginInvoke(Delegate method)
        {
            var context = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            if (context != null && System.Windows.Forms.Application.MessageLoop)
                context.Post(state => method.DynamicInvoke(), null);
            else
                method.DynamicInvoke();
        }
    }
}

// Also used by geometry.
namespace OblaLio.Geometry
{
    /// <summary>The host's point helpers; the panel calls none of them.</summary>
    public static class Point
    {
    }

    public interface IFrame
    {
        Point3D Origin { get; }

        Direction DirY { get; }

        Direction DirZ { get; }

        IFrame CreateTransformedCopy(Matrix matrix);
    }

    /// <summary>An origin and three axes; DirZ is DirX × DirY.</summary>
    public class Frame : IFrame
    {
        /// <summary>A frame at the point, with the world's axes.</summary>
        public Frame(Point3D origin)
            : this(origin, new Direction(0, 1, 0))
        {
        }

        /// <summary>A frame at the point whose Y axis is dirY; its X axis is dirY × Z (dirY × X when dirY is along Z).</summary>
        public Frame(Point3D origin, Direction dirY)
            : this(origin, Direction.Cross(dirY, Math.Abs(dirY.Z) < 0.9 ? new Direction(0, 0, 1) : new Direction(1, 0, 0)), dirY)
        {
        }

        public Frame(Point3D origin, Direction dirX, Direction dirY)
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

        public IFrame CreateTransformedCopy(Matrix matrix)
        {
            return new Frame(matrix * Origin, matrix * DirX, matrix * DirY);
        }
    }

    /// <summary>The vector stands in Patterns.cs; this is its constructor from one point to another.</summary>
    public partial struct Vector
    {
        public Vector(Point3D from, Point3D to)
            : this(to.X - from.X, to.Y - from.Y, to.Z - from.Z)
        {
        }
    }

    /// <summary>The stand-in's matrices scale evenly about the origin (a note's view to model), then move.</summary>
    public struct Matrix
    {
        private Matrix(double scale, Vector translation)
            : this()
        {
            Scale = scale;
            Translation = translation;
        }

        public static Matrix Identity
        {
            get { return new Matrix(1, new Vector()); }
        }

        public double Scale { get; private set; }

        public Vector Translation { get; private set; }

        public Matrix Inverse
        {
            get { return new Matrix(1 / Scale, new Vector(-Translation.X / Scale, -Translation.Y / Scale, -Translation.Z / Scale)); }
        }

        public static Matrix CreateTranslation(Vector translation)
        {
            return new Matrix(1, translation);
        }

        public bool IsIdentity
        {
            get { return Scale == 1 && Translation.X == 0 && Translation.Y == 0 && Translation.Z == 0; }
        }

        public static Point3D operator *(Matrix matrix, Point3D point)
        {
            return new Point3D(matrix.Scale * point.X, matrix.Scale * point.Y, matrix.Scale * point.Z) + matrix.Translation;
        }

        /// <summary>An even scale and a move turn no direction.</summary>
        public static Direction operator *(Matrix matrix, Direction direction)
        {
            return direction;
        }
    }
}
