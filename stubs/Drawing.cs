// Stand-in for the CAD host's drawings (OblaLio.Drawing): sheets, drawing views and the views
// being placed, cross-sections with their arrows, body intersections and hatching, broken-view
// handles, the views' named orientations, and the helpers and commands the panel calls on them.
// Plain in-memory objects; a command changes them at once through the session.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>The context an object is evaluated in, such as a configuration of a document that components use.</summary>
    public interface IEvalContext
    {
        /// <summary>The value overriding the parameter, or null when it is not overridden.</summary>
        object GetOverrideParameter(OblaLio.Configurations.IParameter parameter);
    }

    /// <summary>What a named view shows the parts through.</summary>
    public interface IRepresentParts
    {
    }

    public interface IHasName
    {
        string Name { get; set; }
    }

    /// <summary>A section of the model by a plane.</summary>
    public interface IPlanarCrossSection : IEvaluation
    {
        string Name { get; }

        Plane Plane { get; }
    }

    public class PlanarCrossSection : Evaluation, IPlanarCrossSection, IHasName, OblaLio.Drawing.ICrossSection
    {
        public PlanarCrossSection(Document document, string name, Plane plane)
            : base(document, name)
        {
            Plane = plane;
        }

        public Plane Plane { get; set; }
    }
}

namespace OblaLio.Drawing
{
    public enum ClippingBoundaryType
    {
        None,
        PartialSection,
        ByBoundary
    }

    public enum DrawingViewAlignmentType
    {
        None,
        Independent,
        Aligned,
        Projected,
        Unrelated
    }

    public enum DrawingViewOrientationType
    {
        None,
        General,
        Projected,
        FromTopView,
        FromBottomView,
        FromLeftView,
        FromRightView,
        Auxiliary,
        Detailed,
        Linked,
        SingleSelection
    }

    public enum DrawingViewRenderingModes
    {
        Shaded,
        WireframeNoSilhouette,
        HiddenLine,
        HiddenLineRemoved,
        LinkedToParent
    }

    /// <summary>
    /// How a view takes its scale. The panel's files name the view's own scale Independent,
    /// IndependentFromSheet and Values: one option under three names.
    /// </summary>
    public enum ViewScaleOptions
    {
        LinkedToSheet,
        IndependentFromSheet,
        LinkedToPart,
        Independent = IndependentFromSheet,
        Values = IndependentFromSheet
    }

    /// <summary>
    /// The kind of a view's sections. The files name them both short (None, Area, Total) and long
    /// (NoCrossSection, AreaCrossSection, TotalCrossSection); Optimal is a section of neither kind.
    /// </summary>
    public enum DrawingViewCrossSectionChoice
    {
        None,
        Area,
        Total,
        Optimal,
        NoCrossSection = None,
        AreaCrossSection = Area,
        TotalCrossSection = Total
    }

    /// <summary>Whether a view can carry a projected view label.</summary>
    public enum ProjectionViewLabelType
    {
        NotSupport,
        Supported
    }

    public interface IDrawingSheet : IEvaluation
    {
        string Label { get; }

        IPlane Plane { get; }
    }

    /// <summary>A sheet of a drawing, in its plane; views linked to the sheet take its scale.</summary>
    public class DrawingSheet : Evaluation, IDrawingSheet
    {
        public DrawingSheet(Document document, string name, string label, ScaleValuePair scale)
            : base(document, name)
        {
            Label = label;
            Scale = scale;
        }

        public DrawingSheet(Document document, string name, Plane plane)
            : base(document, name)
        {
            Plane = plane;
        }

        public string Label { get; set; }

        public ScaleValuePair Scale { get; set; }

        public IPlane Plane { get; set; }
    }

    /// <summary>How a view takes its scale, and its own scale.</summary>
    public class ViewScaling
    {
        public ViewScaleOptions ScaleOption { get; set; }

        public ScaleValuePair Value { get; set; }
    }

    /// <summary>The one view that decides a view's orientation or placement, if any.</summary>
    public class ViewDependency
    {
        public IDrawingView SingleDeterminantView { get; set; }
    }

    /// <summary>What cuts a view: a planar or broken-out section.</summary>
    public interface ICrossSection
    {
    }

    /// <summary>
    /// A section shown in a view: what cuts (a planar or broken-out section) and its kind, and how
    /// it hatches each body: as cached, and as the user set it.
    /// </summary>
    public interface IViewCrossSectionInfo
    {
        object Subject { get; }

        IDictionary<INominalBody, IHatchCosmetics> UnversionedHatchCosmeticsTable { get; }

        IDictionary<INominalBody, IHatchCosmetics> VersionedHatchCosmeticsTable { get; }
    }

    public class ViewCrossSectionInfo : IViewCrossSectionInfo
    {
        public ViewCrossSectionInfo(object subject, DrawingViewCrossSectionChoice sectionType)
        {
            Subject = subject;
            SectionType = sectionType;
        }

        public object Subject { get; private set; }

        public DrawingViewCrossSectionChoice SectionType { get; set; }

        public IDictionary<INominalBody, IHatchCosmetics> UnversionedHatchCosmeticsTable { get; } = new Dictionary<INominalBody, IHatchCosmetics>();

        public IDictionary<INominalBody, IHatchCosmetics> VersionedHatchCosmeticsTable { get; } = new Dictionary<INominalBody, IHatchCosmetics>();
    }

    /// <summary>A section that cuts a view only to a depth.</summary>
    public interface IBrokenOutCrossSection
    {
        double Depth { get; set; }
    }

    public class BrokenOutCrossSection : IBrokenOutCrossSection, ICrossSection
    {
        public BrokenOutCrossSection(double depth)
        {
            Depth = depth;
        }

        public double Depth { get; set; }
    }

    public interface IDrawingView : IEvaluation
    {
        new IDrawingSheet Parent { get; }

        bool IsReorientable { get; }

        IDictionary<ICrossSection, IViewCrossSectionInfo> CrossSectionInfoTable { get; }

        bool CanHaveProjectionArrow { get; }

        ProjectionViewLabelType ValidProjectionViewLabelType { get; }

        string StructureTreeNameOverride { get; set; }

        bool StructureTreeShowPrefix { get; set; }

        bool ShowProjectedViewLabel { get; set; }

        bool ShowProjectionArrow { get; set; }

        bool ShowViewSpaceAnnotations { get; set; }

        IPart RootPart { get; }

        IPart RootPartMaster { get; }

        DrawingViewAlignmentType AlignmentType { get; set; }

        DrawingViewOrientationType OrientationType { get; set; }

        bool UseParentRenderingMode { get; }

        DrawingViewRenderingModes RenderingMode { get; }

        ViewScaling Scaling { get; }

        ClippingBoundaryType BoundaryType { get; set; }

        bool HasTotalSections { get; }

        bool HasAreaSections { get; }

        ViewDependency Orientation { get; }

        ViewDependency Placement { get; }

        IEnumerable<IDrawingView> ValidNewAlignmentViews { get; }

        bool ValidNewOrientationType(DrawingViewOrientationType type);

        bool ValidNewBoundaryType(ClippingBoundaryType type);

        bool ValidNewAlignmentType(DrawingViewAlignmentType type);
    }

    /// <summary>
    /// A view of a part on a sheet. A view projected from another has that view as its orientation
    /// determinant: it can carry a projection arrow and label, can align with it, and follows its
    /// orientation; a view with no determinant is a general view and can be reoriented.
    /// </summary>
    public class DrawingView : Evaluation, IDrawingView
    {
        private readonly Dictionary<ICrossSection, IViewCrossSectionInfo> crossSections = new Dictionary<ICrossSection, IViewCrossSectionInfo>();
        private DrawingViewAlignmentType alignmentType = DrawingViewAlignmentType.Independent;

        public DrawingView(Document document, string name, DrawingSheet sheet, IPart rootPart)
            : base(document, name)
        {
            base.Parent = sheet;
            RootPart = rootPart;
            Scaling = new ViewScaling();
            Orientation = new ViewDependency();
            Placement = new ViewDependency();
            Arrows = new List<ICrossSectionArrow>();
            OrientationType = DrawingViewOrientationType.General;
        }

        public new IDrawingSheet Parent
        {
            get { return (IDrawingSheet)base.Parent; }
        }

        /// <summary>The view's label, such as "A".</summary>
        public string ViewName { get; set; }

        public IPart RootPart { get; set; }

        public IPart RootPartMaster
        {
            get { return Occurrence.GetMaster(RootPart); }
        }

        /// <summary>The named view the view's orientation is linked to; null when none is.</summary>
        public NamedProjectionView NamedView { get; set; }

        public bool IsReorientable
        {
            get { return Orientation.SingleDeterminantView == null; }
        }

        public IDictionary<ICrossSection, IViewCrossSectionInfo> CrossSectionInfoTable
        {
            get { return crossSections; }
        }

        public bool CanHaveProjectionArrow
        {
            get { return Orientation.SingleDeterminantView != null; }
        }

        public ProjectionViewLabelType ValidProjectionViewLabelType
        {
            get { return CanHaveProjectionArrow ? ProjectionViewLabelType.Supported : ProjectionViewLabelType.NotSupport; }
        }

        public string StructureTreeNameOverride { get; set; }

        public bool StructureTreeShowPrefix { get; set; }

        public bool ShowProjectedViewLabel { get; set; }

        public bool ShowProjectionArrow { get; set; }

        public bool ProjectionArrowDouble { get; set; }

        public bool ShowViewSpaceAnnotations { get; set; }

        /// <summary>Aligned places the view in line with its first valid alignment view; any other type frees it.</summary>
        public DrawingViewAlignmentType AlignmentType
        {
            get { return alignmentType; }
            set
            {
                alignmentType = value;
                Placement.SingleDeterminantView = value == DrawingViewAlignmentType.Aligned ? ValidNewAlignmentViews.FirstOrDefault() : null;
            }
        }

        public DrawingViewOrientationType OrientationType { get; set; }

        public bool UseParentRenderingMode { get; set; }

        public DrawingViewRenderingModes RenderingMode { get; set; }

        public ViewScaling Scaling { get; private set; }

        public ClippingBoundaryType BoundaryType { get; set; }

        public bool HasTotalSections
        {
            get { return crossSections.Values.OfType<ViewCrossSectionInfo>().Any(s => s.SectionType == DrawingViewCrossSectionChoice.Total); }
        }

        public bool HasAreaSections
        {
            get { return crossSections.Values.OfType<ViewCrossSectionInfo>().Any(s => s.SectionType == DrawingViewCrossSectionChoice.Area); }
        }

        public ViewDependency Orientation { get; private set; }

        public ViewDependency Placement { get; private set; }

        /// <summary>The arrows of the sections that cut this view.</summary>
        public List<ICrossSectionArrow> Arrows { get; private set; }

        /// <summary>The view's modular grid; null until one is shown.</summary>
        public ICarGridPresentation CarGrid { get; set; }

        /// <summary>A view can align only with the view it is projected from.</summary>
        public IEnumerable<IDrawingView> ValidNewAlignmentViews
        {
            get
            {
                if (Orientation.SingleDeterminantView != null)
                    yield return Orientation.SingleDeterminantView;
            }
        }

        /// <summary>A general view stays general; the projected types need a view to project from.</summary>
        public bool ValidNewOrientationType(DrawingViewOrientationType type)
        {
            switch (type)
            {
                case DrawingViewOrientationType.None:
                case DrawingViewOrientationType.SingleSelection:
                    return false;
                case DrawingViewOrientationType.General:
                    return true;
                default:
                    return Orientation.SingleDeterminantView != null;
            }
        }

        /// <summary>A partial section needs a section in the view; a boundary needs a detail view.</summary>
        public bool ValidNewBoundaryType(ClippingBoundaryType type)
        {
            switch (type)
            {
                case ClippingBoundaryType.PartialSection:
                    return crossSections.Count > 0;
                case ClippingBoundaryType.ByBoundary:
                    return OrientationType == DrawingViewOrientationType.Detailed;
                default:
                    return true;
            }
        }

        public bool ValidNewAlignmentType(DrawingViewAlignmentType type)
        {
            switch (type)
            {
                case DrawingViewAlignmentType.Independent:
                    return true;
                case DrawingViewAlignmentType.Aligned:
                    return ValidNewAlignmentViews.Any();
                default:
                    return false;
            }
        }

        /// <summary>Makes this view one projected from the given view, which then decides its orientation and scale.</summary>
        public void ProjectFrom(IDrawingView view, DrawingViewOrientationType type)
        {
            Orientation.SingleDeterminantView = view;
            OrientationType = type;
        }
    }

    /// <summary>The arrow on a view that marks where a section cuts it.</summary>
    public interface ICrossSectionArrow : IEvaluation
    {
        string CarGridDescriptionLabel { get; set; }

        bool ShowCarGridDescription { get; }
    }

    /// <summary>
    /// An arrow whose modular grid description can be shown when it refers to a grid description
    /// or suits one.
    /// </summary>
    public class CrossSectionArrow : Evaluation, ICrossSectionArrow
    {
        public CrossSectionArrow(Document document, string name, DrawingView view)
            : base(document, name)
        {
            Parent = view;
            view.Arrows.Add(this);
        }

        public string CarGridDescriptionLabel { get; set; }

        public bool ShowCarGridDescription { get; set; }

        public bool HasCarGridDescriptionReference { get; set; }

        public bool IsSuitableForCarGridDescription { get; set; }
    }

    public interface IHatchCosmetics
    {
        bool Exclude { get; }

        bool IgnoreHatchLines { get; }

        /// <summary>In radians.</summary>
        double Angle { get; }

        /// <summary>In metres.</summary>
        double Spacing { get; }

        /// <summary>The offset of the lines, as a fraction of the spacing.</summary>
        double Phase { get; }
    }

    public class HatchCosmetics : IHatchCosmetics
    {
        public HatchCosmetics(bool exclude, bool ignoreHatchLines, double angle, double spacing, double phase)
        {
            Exclude = exclude;
            IgnoreHatchLines = ignoreHatchLines;
            Angle = angle;
            Spacing = spacing;
            Phase = phase;
        }

        public bool Exclude { get; private set; }

        public bool IgnoreHatchLines { get; private set; }

        public double Angle { get; private set; }

        public double Spacing { get; private set; }

        public double Phase { get; private set; }
    }

    /// <summary>The face a section cuts through one body, with its hatching.</summary>
    public interface ICrossSectionBodyIntersection : IEvaluation
    {
        new IViewCrossSectionInfo Parent { get; }

        IHatchCosmetics HatchCosmetics { get; set; }
    }

    public class CrossSectionBodyIntersection : Evaluation, ICrossSectionBodyIntersection
    {
        private readonly IViewCrossSectionInfo section;

        public CrossSectionBodyIntersection(Document document, string name, DrawingView view, IViewCrossSectionInfo section, IHatchCosmetics hatchCosmetics)
            : base(document, name)
        {
            base.Parent = view;
            this.section = section;
            HatchCosmetics = hatchCosmetics;
        }

        public new IViewCrossSectionInfo Parent
        {
            get { return section; }
        }

        public IHatchCosmetics HatchCosmetics { get; set; }
    }

    /// <summary>The handle of a break line of a broken view.</summary>
    public interface IBrokenViewCutHandle : IEvaluation
    {
        /// <summary>In radians.</summary>
        double Angle { get; set; }
    }

    public class BrokenViewCutHandle : Evaluation, IBrokenViewCutHandle
    {
        public BrokenViewCutHandle(Document document, string name, DrawingView view, double angle)
            : base(document, name)
        {
            Parent = view;
            Angle = angle;
        }

        public double Angle { get; set; }
    }

    /// <summary>The handle of the boundary of a broken-out section.</summary>
    public interface IBrokenOutBoundaryHandle : IEvaluation
    {
        /// <summary>In metres.</summary>
        double Depth { get; set; }
    }

    public class BrokenOutBoundaryHandle : Evaluation, IBrokenOutBoundaryHandle
    {
        public BrokenOutBoundaryHandle(Document document, string name, DrawingView view, double depth)
            : base(document, name)
        {
            Parent = view;
            Depth = depth;
        }

        public double Depth { get; set; }
    }

    /// <summary>
    /// A general view being placed with the host's view tool: its part, scale, display and
    /// orientation, which the tool takes from the panel's rows.
    /// </summary>
    public class NewGeneralDrawingView : Evaluation
    {
        public NewGeneralDrawingView(Document document, string name, DrawingSheet sheet, IPart rootPart)
            : base(document, name)
        {
            Parent = sheet;
            RootPart = rootPart;
        }

        public IPart RootPart { get; set; }

        public ViewScaleOptions ScaleOption { get; set; }

        public ScaleValuePair Scale { get; set; }

        public DrawingViewRenderingModes RenderingMode { get; set; }

        public NamedProjectionView NamedView { get; set; }

        /// <summary>What the view tool does when the panel reports a change.</summary>
        public void Update(ViewScaleOptions scaleOption, ScaleValuePair scale, DrawingViewRenderingModes renderingMode, NamedProjectionView namedView)
        {
            ScaleOption = scaleOption;
            Scale = scale;
            RenderingMode = renderingMode;
            NamedView = namedView;
        }
    }

    /// <summary>
    /// A view being projected from an existing one with the host's projection tool: it takes the
    /// scale of the view it is projected from; only its display can be chosen.
    /// </summary>
    public class NewProjectedDrawingView : Evaluation
    {
        public NewProjectedDrawingView(Document document, string name, DrawingSheet sheet, IDrawingView projectedFrom, NamedProjectionView direction)
            : base(document, name)
        {
            Parent = sheet;
            ProjectedFrom = projectedFrom;
            Direction = direction;
        }

        public IDrawingSheet Sheet
        {
            get { return (IDrawingSheet)Parent; }
        }

        public IDrawingView ProjectedFrom { get; private set; }

        public NamedProjectionView Direction { get; private set; }

        public DrawingViewRenderingModes RenderingMode { get; set; }

        public ViewScaleOptions ScaleOption
        {
            get { return DrawingViewHelper.FindDeterminantView(ProjectedFrom).Scaling.ScaleOption; }
        }

        public ScaleValuePair Scale
        {
            get { return new ScaleValuePair(ProjectedFrom); }
        }
    }

    /// <summary>Undo names of the modular grid description rows.</summary>
    public static class CarGridContainerTextReference
    {
        public const string ShowCarGridDescriptionLabel = "Show Modular Grid Description";
        public const string ChangeCarGridDescriptionLabel = "Change Modular Grid Description Label";
    }

    /// <summary>The modular grids of views and the grid descriptions of section arrows.</summary>
    public static class CarGridHelper
    {
        public static ICollection<ICrossSectionArrow> ExtractArrowsFromDrawingView(IEvaluation eval)
        {
            var view = eval as IDrawingView;
            return view == null ? new List<ICrossSectionArrow>() : DrawingViewHelper.GetAllArrowsOnView(view).ToList();
        }

        /// <summary>The arrows the converter finds in the selection; false when there are none.</summary>
        public static bool TryGetCrossSectionArrowsFromSelection(Converter<IEvaluation, ICollection<ICrossSectionArrow>> extract, IEnumerable<IEvaluation> selection, out ICollection<ICrossSectionArrow> arrows)
        {
            arrows = selection.SelectMany(eval => extract(eval)).ToList();
            return arrows.Count > 0;
        }

        public static bool HasAtLeastOneArrowWithCarGridDescriptionReference(ICollection<ICrossSectionArrow> arrows)
        {
            return arrows.OfType<CrossSectionArrow>().Any(arrow => arrow.HasCarGridDescriptionReference);
        }

        public static bool IsAtLeastOneArrowSuitableForCarGridDescription(ICollection<ICrossSectionArrow> arrows)
        {
            return arrows.OfType<CrossSectionArrow>().Any(arrow => arrow.IsSuitableForCarGridDescription);
        }

        /// <summary>Shows the description of an arrow that refers to one or suits one; others stay as they are.</summary>
        public static bool TryShowBansenDescription(ICrossSectionArrow arrow)
        {
            var stored = arrow as CrossSectionArrow;
            if (stored == null || !(stored.HasCarGridDescriptionReference || stored.IsSuitableForCarGridDescription))
                return false;
            stored.ShowCarGridDescription = true;
            return true;
        }

        public static bool TryHideBansenDescription(ICrossSectionArrow arrow)
        {
            var stored = arrow as CrossSectionArrow;
            if (stored == null || !stored.ShowCarGridDescription)
                return false;
            stored.ShowCarGridDescription = false;
            return true;
        }

        public static bool TryGetCarGridPresentation(IDrawingView view, out ICarGridPresentation carGrid)
        {
            var stored = view as DrawingView;
            carGrid = stored == null ? null : stored.CarGrid;
            return carGrid != null;
        }

        public static bool IsCarGridVisible(ICarGridPresentation carGrid)
        {
            return !hiddenCarGrids.Contains(carGrid);
        }

        /// <summary>Shows or hides the view's grid, making one on its sheet when it is shown for the first time.</summary>
        public static void SetCarGridVisibility(IDrawingView view, bool visible, bool allowLinearGrid)
        {
            var stored = view as DrawingView;
            if (stored == null)
                return;
            if (stored.CarGrid == null)
            {
                if (!visible)
                    return;
                stored.CarGrid = new CarGrid(stored.Document, stored.Name + " Modular Grid", stored.Parent,
                    new Plane(new Point3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0)));
            }
            if (visible)
                hiddenCarGrids.Remove(stored.CarGrid);
            else
                hiddenCarGrids.Add(stored.CarGrid);
            stored.CarGrid.AllowLinearGrid = allowLinearGrid;
        }

        private static readonly HashSet<ICarGridPresentation> hiddenCarGrids = new HashSet<ICarGridPresentation>();
    }

    /// <summary>Texts, names and commands of drawing views.</summary>
    public static class DrawingViewHelper
    {
        public const string DrawingViewClippingPartialString = "Partial Section";
        public const string DrawingViewClippingDetailString = "Detail Boundary";
        public const string ChangeViewAlignment = "Change View Alignment";
        public const string StructureTreeOverrideNameString = "Structure Tree Name";
        public const string ChangeOverrideUndoTag = "Change Structure Tree Name";
        public const string ShowPrefixInStructureTreeString = "Show Prefix in Structure Tree";
        public const string ChangeShowPrefixUndoTag = "Change Structure Tree Prefix";
        public const string ViewNameString = "View Name";
        public const string ChangeNameUndoTag = "Rename View";
        public const string OrientationTypeGeneralString = "General";
        public const string OrientationTypeProjectedString = "Projected";
        public const string OrientationTypeTopProjectedString = "Top View";
        public const string OrientationTypeBottomProjectedString = "Bottom View";
        public const string OrientationTypeLeftProjectedString = "Left View";
        public const string OrientationTypeRightProjectedString = "Right View";
        public const string FromFormattedTranslatedString = "from {0}";
        public const string FromFormattedTranslatedStringTwoArgs = "from {0} on {1}";

        /// <summary>The drawing view that shows the body, or null.</summary>
        public static IDrawingView TryGetView(INominalBody body)
        {
            var nominalBody = body as NominalBody;
            return nominalBody == null ? null : nominalBody.View;
        }

        public static IEnumerable<ICrossSectionArrow> GetAllArrowsOnView(IDrawingView view)
        {
            var stored = view as DrawingView;
            return stored == null ? Enumerable.Empty<ICrossSectionArrow>() : stored.Arrows;
        }

        /// <summary>The view that decides the view's scale: the first of the views it is projected from that is projected from none.</summary>
        public static IDrawingView FindDeterminantView(IDrawingView view)
        {
            while (view != null && view.Orientation.SingleDeterminantView != null)
                view = view.Orientation.SingleDeterminantView;
            return view;
        }

        /// <summary>As FindDeterminantView, but stops at the last view on the view's own sheet.</summary>
        public static IDrawingView FindDeterminantViewOnSameSheet(IDrawingView view)
        {
            while (view != null && view.Orientation.SingleDeterminantView != null
                && view.Orientation.SingleDeterminantView.Parent == view.Parent)
                view = view.Orientation.SingleDeterminantView;
            return view;
        }

        public static void SetDrawingViewOrientationMode(IDrawingView view, NamedProjectionView namedView)
        {
            Session.Current.ExecuteCommand("Change View Orientation", () => ((DrawingView)view).NamedView = namedView);
        }

        /// <summary>LinkedToParent links the view to its parent's display; another mode unlinks it and sets the mode.</summary>
        public static void SetDrawingViewRenderingMode(IDrawingView view, DrawingViewRenderingModes mode)
        {
            Session.Current.ExecuteCommand("Change View Display", () =>
            {
                var stored = (DrawingView)view;
                stored.UseParentRenderingMode = mode == DrawingViewRenderingModes.LinkedToParent;
                if (mode != DrawingViewRenderingModes.LinkedToParent)
                    stored.RenderingMode = mode;
            });
        }

        public static void SetDrawingViewScaleIndependentCommand(IDrawingView view, ScaleValuePair scale)
        {
            Session.Current.ExecuteCommand("Change View Scale", () =>
            {
                view.Scaling.ScaleOption = ViewScaleOptions.Independent;
                view.Scaling.Value = scale;
            });
        }

        public static void SetDrawingViewScaleLinkedToSheet(IDrawingView view)
        {
            Session.Current.ExecuteCommand("Link View Scale to Sheet", () => view.Scaling.ScaleOption = ViewScaleOptions.LinkedToSheet);
        }

        /// <summary>Gives every section of the view the chosen kind.</summary>
        public static void SetDrawingViewSectionTypeCommand(IDrawingView view, DrawingViewCrossSectionChoice choice)
        {
            Session.Current.ExecuteCommand("Change Section Type", () =>
            {
                foreach (ViewCrossSectionInfo section in view.CrossSectionInfoTable.Values.OfType<ViewCrossSectionInfo>())
                    section.SectionType = choice;
            });
        }
    }

    /// <summary>The names of drawing views.</summary>
    public static class DrawingViewNameHelper
    {
        /// <summary>What a view's name is made from; false for a view with no root part to name it by.</summary>
        public static bool TryGetDrawingViewNameParameters(IDrawingView view, out ClippingBoundaryType boundaryType,
            out DrawingViewOrientationType orientationType, out bool useParentRenderingMode, out bool showCrossSectionArrow,
            out bool showProjectionArrow, out bool projectionArrowDouble, out int rootPartDepth, out string rootPartName,
            out string overrideName)
        {
            var stored = view as DrawingView;
            boundaryType = view.BoundaryType;
            orientationType = view.OrientationType;
            useParentRenderingMode = view.UseParentRenderingMode;
            showCrossSectionArrow = DrawingViewHelper.GetAllArrowsOnView(view).Any();
            showProjectionArrow = view.ShowProjectionArrow;
            projectionArrowDouble = stored != null && stored.ProjectionArrowDouble;
            // The stand-in has no assemblies: a root part is the top of its tree.
            rootPartDepth = 0;
            rootPartName = Part.GetPartName(view.RootPartMaster, true);
            overrideName = view.StructureTreeNameOverride;
            return view.RootPartMaster != null;
        }

        public static bool TryGetDrawingViewName(IDrawingView view, out string name)
        {
            var stored = view as DrawingView;
            name = stored == null ? null : stored.ViewName;
            return name != null;
        }

        /// <summary>An empty name is refused.</summary>
        public static bool TrySetDrawingViewName(IDrawingView view, string name)
        {
            var stored = view as DrawingView;
            if (stored == null || string.IsNullOrEmpty(name))
                return false;
            stored.ViewName = name;
            return true;
        }

        public static bool TryGetNamedProjectionView(IDrawingView view, out IEvalContext context, out NamedProjectionView namedView)
        {
            var stored = view as DrawingView;
            context = null;
            namedView = stored == null ? null : stored.NamedView;
            return namedView != null;
        }

        /// <summary>The view's name in the structure tree: its override name, else its own.</summary>
        public static string GetDrawingViewNameForStructureView(IDrawingView view)
        {
            return string.IsNullOrEmpty(view.StructureTreeNameOverride) ? view.ToString() : view.StructureTreeNameOverride;
        }

        /// <summary>The text of a projected orientation, to go before "from ..."; false for the other types.</summary>
        public static bool TryGetTranslatedStringForProjectedOrientationType(DrawingViewOrientationType type, out string text)
        {
            switch (type)
            {
                case DrawingViewOrientationType.Projected:
                    text = "Projected";
                    return true;
                case DrawingViewOrientationType.FromTopView:
                    text = "Top View";
                    return true;
                case DrawingViewOrientationType.FromBottomView:
                    text = "Bottom View";
                    return true;
                case DrawingViewOrientationType.FromLeftView:
                    text = "Left View";
                    return true;
                case DrawingViewOrientationType.FromRightView:
                    text = "Right View";
                    return true;
                default:
                    text = null;
                    return false;
            }
        }
    }
}

namespace OblaLio.Annotations
{
    using OblaLio.Drawing;

    /// <summary>A scale as two numbers, such as 1:2; valid when both are positive.</summary>
    public struct ScaleValuePair
    {
        public static readonly ScaleValuePair Empty = new ScaleValuePair();

        public ScaleValuePair(double first, double second)
            : this()
        {
            First = first;
            Second = second;
        }

        /// <summary>
        /// The scale the view is drawn at. A view projected from another on its sheet takes that
        /// one's scale; the deciding view has its sheet's scale when it is linked to the sheet, else its own.
        /// </summary>
        public ScaleValuePair(IDrawingView view)
            : this()
        {
            IDrawingView determinant = DrawingViewHelper.FindDeterminantViewOnSameSheet(view);
            var sheet = determinant.Parent as DrawingSheet;
            this = determinant.Scaling.ScaleOption == ViewScaleOptions.LinkedToSheet && sheet != null ? sheet.Scale : determinant.Scaling.Value;
        }

        public double First { get; private set; }

        public double Second { get; private set; }

        public bool IsValid
        {
            get { return First > 0 && Second > 0 && !double.IsInfinity(First) && !double.IsInfinity(Second); }
        }

        /// <summary>Whether both give the same ratio, as 1:2 and 2:4 do.</summary>
        public bool EqualScales(ScaleValuePair other)
        {
            return IsValid && other.IsValid && Math.Abs(First * other.Second - Second * other.First) <= 1e-12 * Math.Abs(First * other.Second);
        }

        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }

        public string ToString(IFormatProvider culture)
        {
            return First.ToString("G", culture) + ":" + Second.ToString("G", culture);
        }
    }

    /// <summary>Shows a scale as "first:second" and reads it back; a single number n reads as n:1.</summary>
    public class ScaleValuePairTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            culture = culture ?? CultureInfo.CurrentCulture;
            string[] parts = text.Split(':');
            double first, second = 1;
            if (parts.Length > 2 || !double.TryParse(parts[0].Trim(), NumberStyles.Float, culture, out first)
                || (parts.Length == 2 && !double.TryParse(parts[1].Trim(), NumberStyles.Float, culture, out second)))
                throw new FormatException(string.Format("\"{0}\" is no scale.", text));
            return new ScaleValuePair(first, second);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ScaleValuePair)
                return ((ScaleValuePair)value).ToString(culture ?? CultureInfo.CurrentCulture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

namespace OblaLio.UserInterface
{
    using System.Drawing;

    /// <summary>
    /// A saved view direction (front, top, ...), which a drawing view's orientation can follow. The
    /// standard views are the host's own; a part adds its saved ones.
    /// </summary>
    public class NamedProjectionView : IRepresentParts
    {
        public static readonly NamedProjectionView NonStandardProjectionView = new NamedProjectionView("Non-standard", "NonStandard");

        public static readonly IList<NamedProjectionView> StandardViews = new[]
        {
            new NamedProjectionView("Front", "Front"),
            new NamedProjectionView("Back", "Back"),
            new NamedProjectionView("Top", "Top"),
            new NamedProjectionView("Bottom", "Bottom"),
            new NamedProjectionView("Left", "Left"),
            new NamedProjectionView("Right", "Right"),
            new NamedProjectionView("Isometric", "Isometric")
        };

        public NamedProjectionView(string name, string journalledName)
        {
            Name = name;
            JournalledName = journalledName;
        }

        public string Name { get; private set; }

        /// <summary>The name the journal records, the same in every language.</summary>
        public string JournalledName { get; private set; }

        public Image Icon { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>Two named views are equivalent when they have the same journalled name.</summary>
        public sealed class EquivalentNamedProjectionViewComparer : IEqualityComparer<object>
        {
            public static readonly EquivalentNamedProjectionViewComparer Instance = new EquivalentNamedProjectionViewComparer();

            public new bool Equals(object x, object y)
            {
                var a = x as NamedProjectionView;
                var b = y as NamedProjectionView;
                if (a == null || b == null)
                    return object.Equals(x, y);
                return a.JournalledName == b.JournalledName;
            }

            public int GetHashCode(object obj)
            {
                var view = obj as NamedProjectionView;
                return view == null ? (obj == null ? 0 : obj.GetHashCode()) : view.JournalledName.GetHashCode();
            }
        }
    }

    public static class WindowViewHelper
    {
        /// <summary>The standard named views, then those saved in the part; the standard ones alone for no part.</summary>
        public static IDictionary<IRepresentParts, NamedProjectionView> GetNamedViews(IEvaluation part, out IEvalContext context)
        {
            context = null;
            var views = new Dictionary<IRepresentParts, NamedProjectionView>();
            foreach (NamedProjectionView view in NamedProjectionView.StandardViews)
                views.Add(view, view);
            var stored = part as Part;
            if (stored != null)
            {
                foreach (NamedProjectionView view in stored.NamedViews)
                    views.Add(view, view);
            }
            return views;
        }
    }

    /// <summary>A command that sets a property of one object.</summary>
    public static class SetPropertyCommand<T>
    {
        public static bool Execute(T target, Action<T> set, string name)
        {
            return Session.Current.ExecuteCommand(name, () => set(target));
        }
    }
}

// The named views a part keeps, and its name (the part itself stands in Parts.cs)
namespace OblaLio
{
    using OblaLio.UserInterface;

    public partial class Part
    {
        public List<NamedProjectionView> NamedViews { get; } = new List<NamedProjectionView>();

        /// <summary>The part's name; null for no part.</summary>
        public static string GetPartName(IPart part, bool current)
        {
            var stored = part as Evaluation;
            return stored == null ? null : stored.Name;
        }
    }
}
