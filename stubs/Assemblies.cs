// Stand-in for the CAD host's assemblies: the configurations of an assembly, the tracelines drawn
// in it and their affiliation with configurations, the mating conditions between its components
// with their offset's value info, and the component constraint solver that reverses a mate or sets
// one of its properties. All of it is plain in-memory state; the solver places no components.
using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>A named configuration of an assembly.</summary>
    public interface IAssemblyConfiguration
    {
        string Name { get; }
    }

    /// <summary>The definition of a part that holds assembly configurations.</summary>
    public interface IAssemblyConfigurations
    {
        ICollection<IAssemblyConfiguration> Configurations { get; }
    }

    /// <summary>The top of a design, whose configurations apply to what lies in it.</summary>
    public interface IConfigurableRoot
    {
        bool TryGetPart(out IPart part);
    }

    /// <summary>A line traced in an assembly, shown in the configurations it is affiliated with.</summary>
    public interface ITraceline : IEvaluation
    {
        new IPart Parent { get; }

        ICollection<IAssemblyConfiguration> AffiliatedWith { get; }

        bool TryAffiliateWith(IAssemblyConfiguration configuration);

        void RemoveAffiliationWith(IAssemblyConfiguration configuration);
    }

    public enum MatingConditionType
    {
        Cylindrical,
        Planar,
        Angle,
        Distance,
        Coincident
    }

    /// <summary>A constraint between two components of an assembly.</summary>
    public interface IMatingCondition : IEvaluation
    {
        MatingConditionType Type { get; }

        bool IsReversed { get; }

        bool IsRotationDirectionReversed { get; set; }

        /// <summary>In metres.</summary>
        double Offset { get; set; }

        /// <summary>How the offset is written and read, or null when the mate has no offset.</summary>
        IValueInfo OffsetValueInfo { get; }
    }

    public class AssemblyConfiguration : IAssemblyConfiguration
    {
        public AssemblyConfiguration(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A part whose definition holds the configurations of the assembly it is the top of.</summary>
    public class AssemblyPart : Part, IEvaluation, IConfigurableRoot
    {
        private readonly AssemblyDefinition definition = new AssemblyDefinition();

        public AssemblyPart(Document document, string name, params string[] configurations)
            : base(document, name)
        {
            foreach (string configuration in configurations)
                definition.Configurations.Add(new AssemblyConfiguration(configuration));
        }

        public ICollection<IAssemblyConfiguration> Configurations
        {
            get { return definition.Configurations; }
        }

        IDefinition IEvaluation.Definition
        {
            get { return definition; }
        }

        public bool TryGetPart(out IPart part)
        {
            part = this;
            return true;
        }

        private class AssemblyDefinition : Definition, IAssemblyConfigurations
        {
            public ICollection<IAssemblyConfiguration> Configurations { get; } = new List<IAssemblyConfiguration>();
        }
    }

    public class Traceline : Evaluation, ITraceline
    {
        /// <summary>A line in the part, affiliated with the part's configurations of the given names.</summary>
        public Traceline(Document document, string name, AssemblyPart part, params string[] configurations)
            : base(document, name)
        {
            Parent = part;
            foreach (IAssemblyConfiguration configuration in part.Configurations)
            {
                if (Array.IndexOf(configurations, configuration.Name) >= 0)
                    AffiliatedWith.Add(configuration);
            }
        }

        IPart ITraceline.Parent
        {
            get { return (IPart)Parent; }
        }

        public ICollection<IAssemblyConfiguration> AffiliatedWith { get; } = new List<IAssemblyConfiguration>();

        /// <summary>False when the line is affiliated with the configuration already.</summary>
        public bool TryAffiliateWith(IAssemblyConfiguration configuration)
        {
            if (AffiliatedWith.Contains(configuration))
                return false;
            AffiliatedWith.Add(configuration);
            return true;
        }

        public void RemoveAffiliationWith(IAssemblyConfiguration configuration)
        {
            AffiliatedWith.Remove(configuration);
        }
    }

    public class MatingCondition : Evaluation, IMatingCondition
    {
        public MatingCondition(Document document, string name, MatingConditionType type)
            : base(document, name)
        {
            Type = type;
            OffsetValueInfo = LengthValueInfo.Instance;
        }

        public MatingConditionType Type { get; private set; }

        public bool IsReversed { get; set; }

        public bool IsRotationDirectionReversed { get; set; }

        public double Offset { get; set; }

        public IValueInfo OffsetValueInfo { get; set; }
    }
}

namespace OblaLio.Numeric
{
    /// <summary>How a value of one kind is written and read in given units.</summary>
    public interface IValueInfo
    {
        string Format(double value, IUnits units);

        bool TryParse(string text, IUnits units, out double value);
    }

    /// <summary>Lengths, given in metres, in the units' length unit.</summary>
    public class LengthValueInfo : IValueInfo
    {
        public static readonly LengthValueInfo Instance = new LengthValueInfo();

        public string Format(double value, IUnits units)
        {
            return Length.Format(value, units, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true, true);
        }

        /// <summary>A number in the current culture, with or without the unit's symbol.</summary>
        public bool TryParse(string text, IUnits units, out double value)
        {
            return Length.Parse(text, units, out value);
        }
    }
}

namespace OblaLio.ComponentConstraintSolver
{
    public static class ComponentConstraintSolver
    {
        /// <summary>Flips the mate's direction and solves; the window, if any, is redrawn.</summary>
        public static void ReverseMate(IMatingCondition mate, IInteractionWindow window)
        {
            var condition = (MatingCondition)mate;
            condition.IsReversed = !condition.IsReversed;
            if (window != null)
                window.UpdateScenes(UpdateSceneType.Update, false, false);
        }

        /// <summary>Sets a property of the mate; there are no components to place, so solving changes nothing more. The window, if any, is redrawn.</summary>
        public static void SetMatePropertyAndSolve(IMatingCondition mate, IInteractionWindow window, Action setProperty, bool solve)
        {
            setProperty();
            if (window != null)
                window.UpdateScenes(UpdateSceneType.Update, false, false);
        }
    }
}

namespace OblaLio.Actions
{
    // Imported by the mating conditions' proxy, which calls nothing from it.
    internal static class NamespaceMarker { }
}
