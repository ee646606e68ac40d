// Stand-in for the CAD host's beams: beams along sketch curves, the beam profile parts with their
// section properties (BeamProfileAspect), the commands that change beams, the script recorder's
// section initializers, and the angle, caption and tolerance helpers the beam rows use. Beams are
// plain in-memory objects; the commands change them at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio
{
    public enum SectionAnchor
    {
        AreaCentroid,
        ShearCenter,
        Custom
    }

    public enum BeamType
    {
        Beam,
        Cable,
        Spring,
        Truss,
        Pipe,
        ThermalFluid,
        Straight,
        Rigid
    }

    /// <summary>Section values of a beam profile, in metres to the power of each value.</summary>
    public class BeamProperties
    {
        public BeamProperties()
        {
        }

        public BeamProperties(BeamProperties other)
        {
            Area = other.Area;
            CentroidX = other.CentroidX;
            CentroidY = other.CentroidY;
            WarpingConstant = other.WarpingConstant;
            Ixx = other.Ixx;
            Ixy = other.Ixy;
            Iyy = other.Iyy;
            TorsionalConstant = other.TorsionalConstant;
            ShearCenterX = other.ShearCenterX;
            ShearCenterY = other.ShearCenterY;
        }

        public double Area { get; set; }

        public double CentroidX { get; set; }

        public double CentroidY { get; set; }

        public double WarpingConstant { get; set; }

        public double Ixx { get; set; }

        public double Ixy { get; set; }

        public double Iyy { get; set; }

        public double TorsionalConstant { get; set; }

        public double ShearCenterX { get; set; }

        public double ShearCenterY { get; set; }
    }

    /// <summary>
    /// The section of a beam profile part: the values worked out from its shape, or the custom
    /// values that replace them while set.
    /// </summary>
    public class BeamProfileAspect
    {
        private readonly BeamProperties calculated;

        public BeamProfileAspect(BeamProperties calculated)
        {
            this.calculated = calculated;
        }

        public BeamProperties BeamProperties
        {
            get { return CustomBeamProperties ?? calculated; }
        }

        public BeamProperties CustomBeamProperties { get; set; }

        /// <summary>The section of a beam profile part, or null for another part.</summary>
        public static BeamProfileAspect GetBeamProfileAspect(IPart part)
        {
            var profile = part as Part;
            return profile == null ? null : profile.BeamProfileAspect;
        }
    }

    public interface IBeam : IHasMaterial
    {
        BeamProfileAspect BeamProfileAspect { get; }

        /// <summary>The turn of the section about the path, in radians.</summary>
        double Orientation { get; }

        bool IsPathReversed { get; }

        bool IsRigid { get; }

        SectionAnchor SectionAnchor { get; }

        BeamType BeamType { get; }

        /// <summary>Where the path meets the section, in the section's plane, for a custom anchor.</summary>
        PointUV AnchorLocation { get; }

        /// <summary>The beam profile part whose section the beam sweeps, or null.</summary>
        IPart SectionSource { get; set; }

        bool TryGetTrimmedCurve(out ITrimmedCurve curve);
    }

    /// <summary>A beam along a sketch curve (or along nothing), with the section of a profile part.</summary>
    public class Beam : Evaluation, IBeam
    {
        public Beam(Document document, string name, ISketchCurve path, IPart profile)
            : base(document, name)
        {
            Path = path;
            SectionSource = profile;
        }

        public ISketchCurve Path { get; set; }

        public IPart SectionSource { get; set; }

        public BeamProfileAspect BeamProfileAspect
        {
            get
            {
                var profile = SectionSource as Part;
                return profile == null ? null : profile.BeamProfileAspect;
            }
        }

        public double Orientation { get; set; }

        public bool IsPathReversed { get; set; }

        public bool IsRigid { get; set; }

        public SectionAnchor SectionAnchor { get; set; }

        public BeamType BeamType { get; set; }

        public PointUV AnchorLocation { get; set; }

        public IMaterial OverrideMaterial { get; set; }

        /// <summary>The beam's own material, else that of its profile.</summary>
        public IMaterial EffectiveMaterial
        {
            get { return OverrideMaterial ?? (SectionSource == null ? null : SectionSource.EffectiveMaterial); }
        }

        public bool TryGetTrimmedCurve(out ITrimmedCurve curve)
        {
            curve = Path == null ? null : Path.TrimmedCurve;
            return curve != null;
        }
    }

    /// <summary>The name the host shows for an object.</summary>
    public static partial class CaptionHelper
    {
        public static string GetName(IEvaluation eval, bool includeDefault)
        {
            var named = eval as Evaluation;
            return named != null ? named.Name : eval.ToString();
        }
    }
}

namespace OblaLio.Geometry
{
    /// <summary>A point in a plane's own coordinates, in metres.</summary>
    public struct PointUV
    {
        public PointUV(double u, double v)
            : this()
        {
            U = u;
            V = v;
        }

        public double U { get; private set; }

        public double V { get; private set; }
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>Records the user's actions as a script while recording is on.</summary>
    public class ScriptRecordManager
    {
        public bool IsRecordEnabled { get; set; }

        /// <summary>The script line that the next command leaves in the recording.</summary>
        public IScripter BufferScripter { get; set; }
    }
}

namespace OblaLio.Commands
{
    using System.Linq;

    /// <summary>A command on beams that sets one thing on each of them.</summary>
    public class BeamCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;
        private readonly Action<Beam> change;

        protected BeamCommand(string name, ICollection<IBeam> beams, Action<Beam> change)
        {
            Name = name;
            this.beams = beams.ToList();
            this.change = change;
        }

        public string Name { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (Beam beam in beams)
                change(beam);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    public class SetBeamOrientationCommand : BeamCommand
    {
        private SetBeamOrientationCommand(ICollection<IBeam> beams, double radians)
            : base("Set Beam Orientation", beams, beam => beam.Orientation = radians)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, double radians)
        {
            return new SetBeamOrientationCommand(beams, radians);
        }
    }

    public class ReverseBeamCommand : BeamCommand
    {
        private ReverseBeamCommand(ICollection<IBeam> beams, bool reversed)
            : base("Reverse Beam", beams, beam => beam.IsPathReversed = reversed)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, bool reversed)
        {
            return new ReverseBeamCommand(beams, reversed);
        }
    }

    public class SetBeamRigidityCommand : BeamCommand
    {
        private SetBeamRigidityCommand(ICollection<IBeam> beams, bool rigid)
            : base("Set Beam Rigidity", beams, beam => beam.IsRigid = rigid)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, bool rigid)
        {
            return new SetBeamRigidityCommand(beams, rigid);
        }
    }

    public class SetBeamPositionCommand : BeamCommand
    {
        private SetBeamPositionCommand(ICollection<IBeam> beams, Action<Beam> change)
            : base("Set Beam Position", beams, change)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, SectionAnchor anchor)
        {
            return new SetBeamPositionCommand(beams, beam => beam.SectionAnchor = anchor);
        }

        /// <summary>
        /// Places the section at (u, v) from the path, so the path meets the section at its custom
        /// anchor location (-u, -v).
        /// </summary>
        public static ICommand Create(ICollection<IBeam> beams, double u, double v)
        {
            return new SetBeamPositionCommand(beams, beam =>
            {
                beam.SectionAnchor = SectionAnchor.Custom;
                beam.AnchorLocation = new PointUV(-u, -v);
            });
        }
    }

    public class SetBeamTypeCommand : BeamCommand
    {
        private SetBeamTypeCommand(ICollection<IBeam> beams, BeamType type)
            : base("Set Beam Type", beams, beam => beam.BeamType = type)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, BeamType type)
        {
            return new SetBeamTypeCommand(beams, type);
        }
    }

    public class SetBeamProfileCommand : BeamCommand
    {
        private SetBeamProfileCommand(ICollection<IBeam> beams, IPart profile)
            : base("Set Beam Profile", beams, beam => beam.SectionSource = profile)
        {
        }

        public static ICommand Create(ICollection<IBeam> beams, IPart profile)
        {
            return new SetBeamProfileCommand(beams, profile);
        }
    }

    /// <summary>The script line for a set section area, in metres squared.</summary>
    public class SetBeamProfileAreaCommandInitializer : IScripter
    {
        public SetBeamProfileAreaCommandInitializer(double area)
        {
            Area = area;
        }

        public double Area { get; private set; }
    }

    /// <summary>The script line for a set centroid; the coordinate not set is null.</summary>
    public class SetBeamProfileCentroidCommandInitializer : IScripter
    {
        public SetBeamProfileCentroidCommandInitializer(double? x, double? y)
        {
            X = x;
            Y = y;
        }

        public double? X { get; private set; }

        public double? Y { get; private set; }
    }

    public class SetBeamProfileWarpingConstantCommandInitializer : IScripter
    {
        public SetBeamProfileWarpingConstantCommandInitializer(double warpingConstant)
        {
            WarpingConstant = warpingConstant;
        }

        public double WarpingConstant { get; private set; }
    }

    /// <summary>The script line for a set moment of inertia; the components not set are null.</summary>
    public class SetBeamProfileMomentOfInertiaCommandInitializer : IScripter
    {
        public SetBeamProfileMomentOfInertiaCommandInitializer(double? ixx, double? ixy, double? iyy)
        {
            Ixx = ixx;
            Ixy = ixy;
            Iyy = iyy;
        }

        public double? Ixx { get; private set; }

        public double? Ixy { get; private set; }

        public double? Iyy { get; private set; }
    }

    public class SetBeamProfileTorsionalConstantCommandInitializer : IScripter
    {
        public SetBeamProfileTorsionalConstantCommandInitializer(double torsionalConstant)
        {
            TorsionalConstant = torsionalConstant;
        }

        public double TorsionalConstant { get; private set; }
    }

    public class SetBeamProfileShearCenterCommandInitializer : IScripter
    {
        public SetBeamProfileShearCenterCommandInitializer(double? x, double? y)
        {
            X = x;
            Y = y;
        }

        public double? X { get; private set; }

        public double? Y { get; private set; }
    }
}

// Host namespaces that the beam files import but from which they call nothing.
namespace OblaLio.Custom.Annotation { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.DevelopmentApi.Custom.Material { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.Distribution { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.Model.Custom { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.Nominal.Custom { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.Nominal.GraphicsCommands { internal static class BeamsNamespaceMarker { } }
namespace OblaLio.Scene { internal static class BeamsNamespaceMarker { } }
