// Stand-in for the CAD host's nominal threads (OblaLio, OblaLio.Annotation, OblaLio.Commands): a
// thread on a cylindrical face with a standard or custom size and a blind or through-all depth, the
// standard thread size tables, the thread commands and the thread strings. Lengths are in metres.
using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public enum NominalThreadType
    {
        Unknown,
        StandardTable,
        Custom
    }

    /// <summary>A blind thread has a depth; a through-all thread has none.</summary>
    public enum NominalThreadDepthType
    {
        Blind,
        ThroughAll
    }

    public interface IDeleteStateProvider
    {
        bool IsDeleted { get; }
    }

    public interface INominalThread : IEvaluation
    {
        NominalThreadType ThreadType { get; }

        NominalThreadDepthType DepthType { get; }

        /// <summary>The depth of a blind thread; null for a through-all thread.</summary>
        double? Depth { get; }

        NominalThreadSizeChoice SizeChoice { get; set; }

        T GetSizeChoice<T>() where T : NominalThreadSizeChoice;

        bool IsInner { get; }

        bool IsSatisfied { get; }

        /// <summary>The face the thread was put on.</summary>
        INominalFace LastSeedThreadedFace { get; }

        bool TryGetInnerDiameter(out double diameter);

        bool TryGetOuterDiameter(out double diameter);

        INominalThreadMaster GetMaster();
    }

    public interface INominalThreadMaster : INominalThread
    {
        new double? Depth { get; set; }

        /// <summary>From the face to the other diameter: outwards (positive) for an inner thread, inwards for an outer one.</summary>
        double EffectiveOffset { get; }

        /// <summary>Rebuilds the thread from its size and face; reportErrors reports a size that does not fit.</summary>
        void UpdateGeometry(bool reportErrors);
    }

    /// <summary>
    /// A thread of the document. A standard size takes its diameters from its table; a custom one
    /// from the face: an inner thread's minor diameter is the face's, its major one the face's plus
    /// twice the offset; an outer thread's major diameter is the face's, its minor one less twice
    /// the offset. Changes are recorded in the open transaction, so an uncommitted one undoes them.
    /// </summary>
    public class NominalThread : Evaluation, INominalThreadMaster, IDeleteStateProvider
    {
        private NominalThreadSizeChoice sizeChoice;
        private double? depth;
        private bool isSatisfied;

        public NominalThread(Document document, string name, CylindricalFace face, bool isInner, NominalThreadSizeChoice sizeChoice, double? depth)
            : base(document, name)
        {
            Face = face;
            IsInner = isInner;
            this.sizeChoice = sizeChoice;
            this.depth = depth;
            isSatisfied = ComputeSatisfied();
        }

        public CylindricalFace Face { get; private set; }

        public bool IsInner { get; private set; }

        public INominalFace LastSeedThreadedFace
        {
            get { return Face; }
        }

        public NominalThreadType ThreadType
        {
            get
            {
                if (sizeChoice is NominalThreadStandardSizeChoiceBase)
                    return NominalThreadType.StandardTable;
                if (sizeChoice is NominalThreadCustomSizeChoice)
                    return NominalThreadType.Custom;
                return NominalThreadType.Unknown;
            }
        }

        public NominalThreadDepthType DepthType
        {
            get { return depth.HasValue ? NominalThreadDepthType.Blind : NominalThreadDepthType.ThroughAll; }
        }

        public double? Depth
        {
            get { return depth; }
            set
            {
                double? old = depth;
                Transaction.Record(() => depth = old);
                depth = value;
            }
        }

        public NominalThreadSizeChoice SizeChoice
        {
            get { return sizeChoice; }
            set
            {
                NominalThreadSizeChoice old = sizeChoice;
                Transaction.Record(() => sizeChoice = old);
                sizeChoice = value;
            }
        }

        public T GetSizeChoice<T>() where T : NominalThreadSizeChoice
        {
            return sizeChoice as T;
        }

        public bool IsSatisfied
        {
            get { return isSatisfied; }
        }

        public INominalThreadMaster GetMaster()
        {
            return this;
        }

        public double EffectiveOffset
        {
            get
            {
                double minor, major;
                if (!TryGetInnerDiameter(out minor) || !TryGetOuterDiameter(out major))
                    return 0;
                return (IsInner ? 1 : -1) * (major - minor) / 2;
            }
        }

        public bool TryGetInnerDiameter(out double diameter)
        {
            var standard = sizeChoice as NominalThreadStandardSizeChoiceBase;
            if (standard != null)
                return standard.TryGetMinorDiameter(out diameter);
            var custom = sizeChoice as NominalThreadCustomSizeChoice;
            diameter = 0;
            if (custom == null || Face == null)
                return false;
            diameter = IsInner ? Face.Diameter : Face.Diameter - 2 * custom.Offset;
            return true;
        }

        public bool TryGetOuterDiameter(out double diameter)
        {
            var standard = sizeChoice as NominalThreadStandardSizeChoiceBase;
            if (standard != null)
                return standard.TryGetMajorDiameter(out diameter);
            var custom = sizeChoice as NominalThreadCustomSizeChoice;
            diameter = 0;
            if (custom == null || Face == null)
                return false;
            diameter = IsInner ? Face.Diameter + 2 * custom.Offset : Face.Diameter;
            return true;
        }

        public void UpdateGeometry(bool reportErrors)
        {
            bool old = isSatisfied;
            Transaction.Record(() => isSatisfied = old);
            isSatisfied = ComputeSatisfied();
            if (!isSatisfied && reportErrors)
                Session.Current.StatusQueue.ReportStatus(string.Format(CultureInfo.CurrentCulture, "{0} does not fit its face.", Name), StatusMessageType.Error);
        }

        /// <summary>
        /// Sets a custom thread's minor (inner) or major diameter: the one on the face moves the
        /// face, the other changes the offset. A diameter that leaves no thread is refused.
        /// </summary>
        internal void SetDiameter(bool inner, double diameter)
        {
            var custom = sizeChoice as NominalThreadCustomSizeChoice;
            if (custom == null || Face == null)
                throw new CommandException(string.Format(CultureInfo.CurrentCulture, "{0} has no custom size.", Name));
            bool onFace = inner == IsInner;
            double offset = onFace ? custom.Offset : (IsInner ? diameter - Face.Diameter : Face.Diameter - diameter) / 2;
            double faceDiameter = onFace ? diameter : Face.Diameter;
            if (diameter <= 0 || offset <= 0 || (!IsInner && faceDiameter - 2 * offset <= 0))
                throw new CommandException("The major diameter must be larger than the minor diameter.");
            if (onFace)
                Face.SetRadius(diameter / 2);
            else
                SizeChoice = new NominalThreadCustomSizeChoice(offset);
            UpdateGeometry(true);
        }

        private bool ComputeSatisfied()
        {
            var standard = sizeChoice as NominalThreadStandardSizeChoiceBase;
            if (standard != null)
                return Face == null || standard.IsValidForThreadedFace(Face, Face.Axis, IsInner);
            var custom = sizeChoice as NominalThreadCustomSizeChoice;
            if (custom != null)
                return custom.Offset > 0 && (IsInner || Face == null || 2 * custom.Offset < Face.Diameter);
            return false;
        }
    }

    /// <summary>A cylindrical face of a body, on which a thread is put; a hole's face names its hole.</summary>
    public class CylindricalFace : INominalFace, IDesignFace
    {
        private readonly Definition definition = new Definition();

        public CylindricalFace(Document document, double radius, Line axis)
        {
            Context = document;
            Radius = radius;
            Axis = axis;
        }

        public double Radius { get; private set; }

        public Modeler.Face ModelerFace
        {
            get { return new Modeler.Face(new Cylinder(Radius)); }
        }

        public double Diameter
        {
            get { return 2 * Radius; }
        }

        public Line Axis { get; private set; }

        public NominalHole Hole { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsImplicit { get; set; }

        public IDefinition Definition
        {
            get { return definition; }
        }

        public string Moniker
        {
            get { return "Face:" + definition.Id.ToString("N"); }
        }

        public IEvaluation Parent { get; set; }

        INominalBody INominalFace.Parent
        {
            get { return Parent as INominalBody; }
        }

        public IDesignContext Context { get; private set; }

        internal void SetRadius(double radius)
        {
            double old = Radius;
            Transaction.Record(() => Radius = old);
            Radius = radius;
        }
    }

    /// <summary>The host's thread strings.</summary>
    public static class NominalThreadResources
    {
        public static string NominalThreadType
        {
            get { return "Type"; }
        }

        public static string NominalThreadTypeStandard
        {
            get { return "Standard"; }
        }

        public static string NominalThreadTypeCustom
        {
            get { return "Custom"; }
        }

        public static string NominalThreadTypeUnknown
        {
            get { return "Unknown"; }
        }

        public static string NominalThreadDepthType
        {
            get { return "Depth Type"; }
        }

        public static string NominalThreadBlind
        {
            get { return "Blind"; }
        }

        public static string NominalThreadThroughAll
        {
            get { return "Through All"; }
        }

        public static string NominalThreadDepth
        {
            get { return "Depth"; }
        }

        public static string MinorDiameter
        {
            get { return "Minor Diameter"; }
        }

        public static string MajorDiameter
        {
            get { return "Major Diameter"; }
        }

        public static string InnerThread
        {
            get { return "Inner"; }
        }

        public static string OuterThread
        {
            get { return "Outer"; }
        }
    }
}

namespace OblaLio.Annotation
{
    /// <summary>A hole feature; its faces name it, and a dimension may measure it.</summary>
    public class NominalHole : INominalHole
    {
        private readonly Definition definition = new Definition();

        public static NominalHole GetNominalHole(INominalFace face)
        {
            var cylinder = face as CylindricalFace;
            return cylinder == null ? null : cylinder.Hole;
        }

        public bool IsDeleted { get; set; }

        public bool IsImplicit { get; set; }

        public IDefinition Definition
        {
            get { return definition; }
        }

        public string Moniker
        {
            get { return "Hole:" + definition.Id.ToString("N"); }
        }

        public IEvaluation Parent { get; set; }

        public IDesignContext Context { get; set; }
    }

    public abstract class NominalThreadSizeChoice
    {
    }

    /// <summary>A custom size: the thread's offset from its face.</summary>
    public class NominalThreadCustomSizeChoice : NominalThreadSizeChoice
    {
        public NominalThreadCustomSizeChoice(double offset)
        {
            Offset = offset;
        }

        public double Offset { get; private set; }
    }

    /// <summary>A size of a standard series, named by series and size; equal when both names are.</summary>
    public class NominalThreadStandardSizeChoiceBase : NominalThreadSizeChoice
    {
        private NominalThreadStandardSizeChoiceBase(string seriesName, string sizeName)
        {
            SeriesName = seriesName;
            SizeName = sizeName;
        }

        public static NominalThreadStandardSizeChoiceBase Create(string seriesName, string sizeName)
        {
            return new NominalThreadStandardSizeChoiceBase(seriesName, sizeName);
        }

        public string SeriesName { get; private set; }

        public string SizeName { get; private set; }

        /// <summary>The series' table, or null when there is none of that name.</summary>
        public NominalThreadSizeTable NominalThreadSizeTable
        {
            get
            {
                NominalThreadSizeTable table;
                NominalThreadSizeTable.TryGetTable(SeriesName, out table);
                return table;
            }
        }

        private NominalThreadSize Size
        {
            get
            {
                NominalThreadSizeTable table = NominalThreadSizeTable;
                int index;
                return table != null && table.TryGetSizeIndex(SizeName, out index) ? table[index] : null;
            }
        }

        public bool TryGetMajorDiameter(out double diameter)
        {
            NominalThreadSize size = Size;
            diameter = size == null ? 0 : size.MajorDiameter;
            return size != null;
        }

        public bool TryGetMinorDiameter(out double diameter)
        {
            NominalThreadSize size = Size;
            diameter = size == null ? 0 : size.MinorDiameter;
            return size != null;
        }

        /// <summary>
        /// A hole takes an inner thread from its minor diameter up to, not including, its major
        /// one; a shaft takes an outer thread above its minor diameter up to its major one.
        /// </summary>
        public bool IsValidForThreadedFace(INominalFace face, ILine axis, bool isInner)
        {
            var cylinder = face as CylindricalFace;
            NominalThreadSize size = Size;
            if (cylinder == null || size == null)
                return false;
            double d = cylinder.Diameter;
            bool atMinor = Accuracy.EqualLengths(d, size.MinorDiameter);
            bool atMajor = Accuracy.EqualLengths(d, size.MajorDiameter);
            if (isInner)
                return (d > size.MinorDiameter || atMinor) && d < size.MajorDiameter && !atMajor;
            return d > size.MinorDiameter && !atMinor && (d < size.MajorDiameter || atMajor);
        }

        public override bool Equals(object obj)
        {
            var other = obj as NominalThreadStandardSizeChoiceBase;
            return other != null && other.SeriesName == SeriesName && other.SizeName == SizeName;
        }

        public override int GetHashCode()
        {
            return (SeriesName ?? string.Empty).GetHashCode() ^ (SizeName ?? string.Empty).GetHashCode();
        }
    }

    public class NominalThreadSize
    {
        public NominalThreadSize(string name, double majorDiameter, double minorDiameter)
        {
            Name = name;
            MajorDiameter = majorDiameter;
            MinorDiameter = minorDiameter;
        }

        public string Name { get; private set; }

        public double MajorDiameter { get; private set; }

        public double MinorDiameter { get; private set; }
    }

    /// <summary>A standard series and its sizes, smallest first. SizeTables is the host's library of series.</summary>
    public class NominalThreadSizeTable : ReadOnlyList<NominalThreadSize>
    {
        private static readonly List<NominalThreadSizeTable> sizeTables = new List<NominalThreadSizeTable>
        {
            new NominalThreadSizeTable("ISO Metric Coarse",
                Mm("M3", 3, 2.459), Mm("M4", 4, 3.242), Mm("M5", 5, 4.134), Mm("M6", 6, 4.917),
                Mm("M8", 8, 6.647), Mm("M10", 10, 8.376), Mm("M12", 12, 10.106)),
            new NominalThreadSizeTable("ISO Metric Fine",
                Mm("M8x1", 8, 6.917), Mm("M10x1.25", 10, 8.647), Mm("M12x1.5", 12, 10.376)),
            new NominalThreadSizeTable("UNC",
                Inch("#10-24", 0.190, 0.1449), Inch("1/4-20", 0.250, 0.1959), Inch("5/16-18", 0.3125, 0.2524),
                Inch("3/8-16", 0.375, 0.3073), Inch("1/2-13", 0.500, 0.4167)),
            new NominalThreadSizeTable("UNF",
                Inch("#10-32", 0.190, 0.1562), Inch("1/4-28", 0.250, 0.2113), Inch("5/16-24", 0.3125, 0.2674),
                Inch("3/8-24", 0.375, 0.3299)),
            new NominalThreadSizeTable("BSP Parallel (G)",
                Mm("G1/8", 9.728, 8.566), Mm("G1/4", 13.157, 11.445), Mm("G3/8", 16.662, 14.950))
        };

        public NominalThreadSizeTable(string seriesName, params NominalThreadSize[] sizes)
            : base(sizes)
        {
            SeriesName = seriesName;
        }

        public string SeriesName { get; private set; }

        public static ICollection<NominalThreadSizeTable> SizeTables
        {
            get { return sizeTables; }
        }

        public IEnumerable<string> WalkSizeNames
        {
            get
            {
                foreach (NominalThreadSize size in this)
                    yield return size.Name;
            }
        }

        public static bool TryGetTable(string seriesName, out NominalThreadSizeTable table)
        {
            table = sizeTables.Find(t => t.SeriesName == seriesName);
            return table != null;
        }

        public bool TryGetSizeIndex(string sizeName, out int index)
        {
            for (index = 0; index < Count; index++)
            {
                if (this[index].Name == sizeName)
                    return true;
            }
            index = -1;
            return false;
        }

        private static NominalThreadSize Mm(string name, double major, double minor)
        {
            return new NominalThreadSize(name, major / 1000, minor / 1000);
        }

        private static NominalThreadSize Inch(string name, double major, double minor)
        {
            return new NominalThreadSize(name, major * 0.0254, minor * 0.0254);
        }
    }

    public static class NominalThreadHelper
    {
        /// <summary>The axis of the thread's face; false when the thread has no cylindrical face.</summary>
        public static bool TryGetThreadAxis(INominalThread thread, out ILine axis)
        {
            var face = thread.LastSeedThreadedFace as CylindricalFace;
            axis = face == null ? null : face.Axis;
            return axis != null;
        }
    }

    public static class NominalThreadGeometryHelper
    {
        public static INominalFace GetFirstThreadFace(INominalThread thread)
        {
            return thread.LastSeedThreadedFace;
        }

        /// <summary>A blind thread's default depth is one and a half times its major diameter.</summary>
        public static bool TryCalculateDefaultDepthValue(INominalThreadMaster thread, out double depth)
        {
            double major;
            depth = 0;
            if (!thread.TryGetOuterDiameter(out major))
                return false;
            depth = 1.5 * major;
            return true;
        }

        /// <summary>
        /// For each table in order, the size that fits the face with the reference diameter (the
        /// minor one for an inner thread, the major one for an outer thread) nearest the face's.
        /// </summary>
        public static ICollection<NominalThreadStandardSizeChoiceBase> GetDefaultStandardSeriesAndSizeCollection(ICollection<NominalThreadSizeTable> tables,
            INominalFace seedFace, IDesignFace face, ILine axis, IUnits units, bool isInner)
        {
            var result = new List<NominalThreadStandardSizeChoiceBase>();
            var cylinder = face as CylindricalFace;
            if (cylinder == null)
                return result;
            foreach (NominalThreadSizeTable table in tables)
            {
                NominalThreadStandardSizeChoiceBase best = null;
                double bestDistance = double.MaxValue;
                foreach (NominalThreadSize size in table)
                {
                    NominalThreadStandardSizeChoiceBase choice = NominalThreadStandardSizeChoiceBase.Create(table.SeriesName, size.Name);
                    double distance = Math.Abs((isInner ? size.MinorDiameter : size.MajorDiameter) - cylinder.Diameter);
                    if (choice.IsValidForThreadedFace(cylinder, axis, isInner) && distance < bestDistance)
                    {
                        best = choice;
                        bestDistance = distance;
                    }
                }
                if (best != null)
                    result.Add(best);
            }
            return result;
        }
    }
}

namespace OblaLio.Commands
{
    public static class NominalThreadCommandHelper
    {
        public static string ChangeThreadProperties
        {
            get { return "Change Thread Properties"; }
        }

        public static string NominalThreadPropertyModificationFailed
        {
            get { return "No size could be given to the thread without breaking it."; }
        }

        /// <summary>A length typed in the units, with or without their symbol, in metres; other input fails the command.</summary>
        public static double DemandLength(IUnits units, object value)
        {
            string text = (value as string ?? string.Empty).Trim();
            string symbol = units.LengthProperties.Symbol;
            if (text.EndsWith(symbol, StringComparison.Ordinal))
                text = text.Substring(0, text.Length - symbol.Length).Trim();
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) || double.IsInfinity(number))
                throw new CommandException(string.Format(CultureInfo.CurrentCulture, "\"{0}\" is not a length.", value));
            return number * units.LengthProperties.MetersPerUnit;
        }

        /// <summary>Runs the change as the thread command and redraws the window when it succeeded.</summary>
        internal static bool Run(InteractionWindow window, Task task)
        {
            bool ok = Session.Current.ExecuteCommand(ChangeThreadProperties, task);
            if (ok && window != null)
                window.UpdateScenes();
            return ok;
        }
    }

    /// <summary>Applies a change to the master of each thread, each in its own transaction, kept when the change says it made one.</summary>
    public class ModifyNominalThreadWorker<T>
    {
        private readonly List<INominalThread> threads;
        private readonly Func<INominalThreadMaster, INominalThread, T, bool> apply;
        private readonly T value;

        public ModifyNominalThreadWorker(IEnumerable<INominalThread> threads, Func<INominalThreadMaster, INominalThread, T, bool> apply, T value)
        {
            this.threads = new List<INominalThread>(threads);
            this.apply = apply;
            this.value = value;
        }

        public void SetValue()
        {
            foreach (INominalThread thread in threads)
            {
                using (var transaction = new Transaction())
                {
                    if (apply(thread.GetMaster(), thread, value))
                        transaction.Commit();
                }
            }
        }
    }

    public static class SetNominalThreadDepthCommand
    {
        public static bool Execute(InteractionWindow window, IEnumerable<INominalThread> threads, object value)
        {
            var list = new List<INominalThread>(threads);
            return NominalThreadCommandHelper.Run(window, delegate
            {
                double depth = NominalThreadCommandHelper.DemandLength(SetUnitsCommand.GetUnits(window), value);
                if (depth <= 0)
                    throw new CommandException("The depth must be larger than zero.");
                foreach (INominalThread thread in list)
                    thread.GetMaster().Depth = depth;
            });
        }
    }

    public static class SetNominalThreadCustomOffsetCommand
    {
        public static bool Execute(InteractionWindow window, IEnumerable<INominalThread> threads, object value)
        {
            var list = new List<INominalThread>(threads);
            return NominalThreadCommandHelper.Run(window, delegate
            {
                double offset = NominalThreadCommandHelper.DemandLength(SetUnitsCommand.GetUnits(window), value);
                if (offset <= 0)
                    throw new CommandException("The offset must be larger than zero.");
                foreach (INominalThread thread in list)
                {
                    INominalThreadMaster master = thread.GetMaster();
                    master.SizeChoice = new NominalThreadCustomSizeChoice(offset);
                    master.UpdateGeometry(true);
                }
            });
        }
    }

    public static class SetNominalThreadDiameterCommand
    {
        /// <summary>Only a custom thread's diameters can be set; a standard size fixes them.</summary>
        public static bool CanSetDiameter(INominalThread thread, bool inner)
        {
            return thread.GetMaster() is NominalThread && thread.ThreadType == NominalThreadType.Custom;
        }

        public static bool Execute(InteractionWindow window, IEnumerable<INominalThread> threads, bool inner, object value)
        {
            var list = new List<INominalThread>(threads);
            return NominalThreadCommandHelper.Run(window, delegate
            {
                double diameter = NominalThreadCommandHelper.DemandLength(SetUnitsCommand.GetUnits(window), value);
                foreach (INominalThread thread in list)
                    ((NominalThread)thread.GetMaster()).SetDiameter(inner, diameter);
            });
        }
    }

    public static class UpdateNominalThreadCommand
    {
        /// <summary>Rebuilds the thread from its current size, reporting a size that does not fit.</summary>
        public static void Execute(InteractionWindow window, INominalThread thread)
        {
            thread.GetMaster().UpdateGeometry(true);
            if (window != null)
                window.UpdateScenes();
        }
    }
}

// Also used by other areas.
namespace OblaLio.Collections
{
    public class ReadOnlyCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        public ReadOnlyCollection(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        public int Count
        {
            get { return items.Count; }
        }

        protected T GetItem(int index)
        {
            return items[index];
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ReadOnlyList<T> : ReadOnlyCollection<T>
    {
        public ReadOnlyList(IEnumerable<T> items)
            : base(items)
        {
        }

        public T this[int index]
        {
            get { return GetItem(index); }
        }
    }
}
