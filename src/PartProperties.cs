/*
 * Builds the property-grid tables that describe drawing views. Two converters attach a display
 * string to each enum value for clipping boundary and cross-section choice.
 * BaseDrawingViewProperties creates eleven PropertyData descriptors, adds them to the table and
 * sorts it, and offers typed accessors that read and write the table by localized key.
 * ProjectedDrawingViewPropertiesProxy then connects getter and setter delegates to those
 * descriptors and marks most of them read-only. It fills the initial values by calling each getter
 * once and raises DrawingViewPropertiesChanged whenever the rendering mode is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Registers a display string for each of the three ClippingBoundaryType values; the
    /// partial-section and by-boundary labels come from DrawingViewHelper rather than the resource
    /// table.
    /// </summary>
    internal class ClippingBoundaryTypeConverter : EnumConverterWithValidValues<Drawing.ClippingBoundaryType>
    {
        public ClippingBoundaryTypeConverter()
        {
            AddMapping(Drawing.ClippingBoundaryType.None, OblaLio.Properties.Resources.ClippingNone);
            AddMapping(Drawing.ClippingBoundaryType.PartialSection, Drawing.DrawingViewHelper.DrawingViewClippingPartialString);
            AddMapping(Drawing.ClippingBoundaryType.ByBoundary, Drawing.DrawingViewHelper.DrawingViewClippingDetailString);
        }
    }

    /// <summary>
    /// Attaches a resource label to each of the three DrawingViewCrossSectionChoice values, so the
    /// grid shows localized text instead of enum names.
    /// </summary>
    internal class CrossSectionChoiceTypeConverter : MappedEnumConverter
    {
        public CrossSectionChoiceTypeConverter()
        {
            AddMapping(Drawing.DrawingViewCrossSectionChoice.NoCrossSection, OblaLio.Properties.Resources.NoCrossSection);
            AddMapping(Drawing.DrawingViewCrossSectionChoice.AreaCrossSection, OblaLio.Properties.Resources.AreaCrossSection);
            AddMapping(Drawing.DrawingViewCrossSectionChoice.TotalCrossSection, OblaLio.Properties.Resources.TotalCrossSection);
        }
    }

    /// <summary>
    /// Shared descriptor set for drawing-view property grids; subclasses reach each descriptor
    /// through the PropertyData accessors to assign delegates and attributes after this constructor
    /// has run.
    /// </summary>
    public abstract class BaseDrawingViewProperties : DynamicPropertyTable
    {
        private readonly PropertyData scaleTypeProperty;
        private readonly PropertyData scaleValueProperty;
        private readonly PropertyData renderingModeProperty;
        private readonly PropertyData orientationModeProperty;
        private readonly PropertyData orientationTypeProperty;
        private readonly PropertyData alignmentProperty;
        private readonly PropertyData crossSectionTypeProperty;
        private readonly PropertyData clippingBoundaryPropertyData;
        /// <summary>
        /// Kept as a field so a subclass can fill its ItemDictionary after construction; it reaches
        /// the grid through the EditorInstanceAttribute placed on the orientation descriptor.
        /// </summary>
        private readonly CustomImageComboTypeEditor orientationUIEditor;
        private readonly PropertyData overrideNameProperty;
        private readonly PropertyData showPrefixProperty;
        private readonly PropertyData nameProperty;

        public static string Depth =>
            OblaLio.Properties.Resources.Depth;

        public CustomImageComboTypeEditor OrientationUIEditor => orientationUIEditor;

        /// <summary>
        /// Only descriptors and attributes are set up here; values and delegates are left to
        /// derived classes, as the projected proxy shows.
        /// </summary>
        public BaseDrawingViewProperties(bool modifiesDocument)
            : base(modifiesDocument)
        {
            // The typed accessors further down index the table by the second, localized argument
            // (ScaleType here), not by the fixed first string, so a change to that argument must
            // be matched in the accessor.
            scaleTypeProperty =
                new PropertyData("Type", OblaLio.Properties.Resources.ScaleType, typeof(Drawing.ViewScaleOptions),
                                 OblaLio.Properties.Resources.ScaleSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(ViewScaleOptionsConverter),
                                 null, null, null, null, false, OblaLio.Properties.Resources.ChangeViewScaleType);
            scaleValueProperty =
                new PropertyData("Scale", OblaLio.Properties.Resources.ScaleValue, typeof(Annotations.ScaleValuePair),
                                 OblaLio.Properties.Resources.ScaleSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(Annotations.ScaleValuePairTypeConverter),
                                 null, null, null, null, false, OblaLio.Properties.Resources.ChangeViewScale);
            // The only descriptor that passes an editor type (RenderingModesCombo) in the sixth
            // argument; the others leave it null.
            renderingModeProperty =
                new PropertyData("Rendering mode", OblaLio.Properties.Resources.RenderingMode, typeof(Drawing.DrawingViewRenderingModes),
                                 OblaLio.Properties.Resources.RenderSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, typeof(RenderingModesCombo),
                                 typeof(DrawingViewRenderingModesConverter),
                                 null, null, null, null, false, OblaLio.Properties.Resources.ChangeViewRenderingStyle);

            // Passes no converter and no editor type; its editor is attached below as an instance
            // attribute instead.
            orientationModeProperty =
                new PropertyData(
                    "Orientation", OblaLio.Properties.Resources.Orientation, typeof(UserInterface.NamedProjectionView),
                    OblaLio.Properties.Resources.OrientationSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, null, null, null, null, null, false, OblaLio.Properties.Resources.ChangeViewOrientation);

            orientationTypeProperty =
                new PropertyData("Orientation Type", OblaLio.Properties.Resources.OrientationType, typeof(Drawing.DrawingViewOrientationType),
                                                        OblaLio.Properties.Resources.OrientationSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(DrawingViewOrientationTypeConverter),
                                                        null, null, null, null, false, OblaLio.Properties.Resources.ChangeViewOrientationType);

            alignmentProperty =
                new PropertyData("Alignment", OblaLio.Properties.Resources.Alignment, typeof(Drawing.DrawingViewAlignmentType),
                                 OblaLio.Properties.Resources.OrientationSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(DrawingViewAlignmentTypeConverter),
                                 null, null, null, null, false, Drawing.DrawingViewHelper.ChangeViewAlignment);

            crossSectionTypeProperty =
                new PropertyData("Section Type", OblaLio.Properties.Resources.CrossSectionType, typeof(Drawing.DrawingViewCrossSectionChoice),
                                OblaLio.Properties.Resources.CrossSectionSettingsGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(CrossSectionChoiceTypeConverter),
                                null, null, null, null, false, OblaLio.Properties.Resources.ChangeCrossSectionType);

            clippingBoundaryPropertyData =
                new PropertyData("Boundary", OblaLio.Properties.Resources.ClippingBoundary, typeof(Drawing.ClippingBoundaryType),
                                 OblaLio.Properties.Resources.DetailViewSettingsGroups, OblaLio.Properties.Resources.EmptyHelp, null, typeof(ClippingBoundaryTypeConverter),
                                 null, null, null, null, false, OblaLio.Properties.Resources.ChangeClippingBoundaryType);

            // Uses the shorter constructor overload without the boolean, like nameProperty; both
            // sit in the NameProperty group alongside showPrefixProperty.
            overrideNameProperty =
                new PropertyData("Structure Tree Override Name", Drawing.DrawingViewHelper.StructureTreeOverrideNameString, typeof(string), OblaLio.Properties.Resources.NameProperty,
                                 OblaLio.Properties.Resources.EmptyHelp, null, null,
                                 null, null,
                                 Drawing.DrawingViewHelper.ChangeOverrideUndoTag);
            showPrefixProperty = new PropertyData("Show Prefix In Structure Tree", Drawing.DrawingViewHelper.ShowPrefixInStructureTreeString, typeof(bool), OblaLio.Properties.Resources.NameProperty,
                                 OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                 null, null, null, null, false,
                                 Drawing.DrawingViewHelper.ChangeShowPrefixUndoTag);
            nameProperty = new PropertyData("View Name", Drawing.DrawingViewHelper.ViewNameString, typeof(string), OblaLio.Properties.Resources.NameProperty,
                                 OblaLio.Properties.Resources.EmptyHelp, null, null,
                                 null, null,
                                 Drawing.DrawingViewHelper.ChangeNameUndoTag);

            orientationUIEditor = new CustomImageComboTypeEditor();
            // Subclasses that add attributes to this descriptor must append to this array, as the
            // projected proxy does, because assigning a new array would drop the editor.
            OrientationModePropertyData.Attributes = new Attribute[] {new EditorInstanceAttribute(OrientationUIEditor)};

            // All eleven descriptors are in Properties before the single Sort call.
            Properties.Add(scaleTypeProperty);
            Properties.Add(scaleValueProperty);
            Properties.Add(renderingModeProperty);
            Properties.Add(orientationModeProperty);
            Properties.Add(orientationTypeProperty);
            Properties.Add(alignmentProperty);
            Properties.Add(crossSectionTypeProperty);
            Properties.Add(clippingBoundaryPropertyData);
            Properties.Add(overrideNameProperty);
            Properties.Add(showPrefixProperty);
            Properties.Add(nameProperty);
            Sort();
        }

        public PropertyData OverrideNameProperty { get { return overrideNameProperty; } }
        public PropertyData ShowPrefixProperty { get { return showPrefixProperty; } }
        public PropertyData NameProperty { get { return nameProperty; } }
        public PropertyData ScaleTypePropertyData { get { return scaleTypeProperty; } }

        public PropertyData ScaleValuePropertyData { get { return scaleValueProperty; } }

        public PropertyData RenderingModePropertyData { get { return renderingModeProperty; } }

        public PropertyData CrossSectionTypePropertyData { get { return crossSectionTypeProperty; } }

        public PropertyData ClippingBoundaryPropertyData { get { return clippingBoundaryPropertyData; } }

        public PropertyData OrientationModePropertyData { get { return orientationModeProperty; } }

        public PropertyData OrientationTypePropertyData { get { return orientationTypeProperty; } }

        public PropertyData AlignmentPropertyData { get { return alignmentProperty; } }

        /// <summary>
        /// Unboxing the table entry to the enum throws if the entry holds null, so the value must
        /// have been set first, as the projected proxy's constructor does.
        /// </summary>
        public Drawing.ViewScaleOptions ViewScaleOptionsProperty
        {
            get { return (Drawing.ViewScaleOptions)this[OblaLio.Properties.Resources.ScaleType]; }
            set { this[OblaLio.Properties.Resources.ScaleType] = value; }
        }

        public Annotations.ScaleValuePair ViewScaleProperty
        {
            get { return (Annotations.ScaleValuePair)this[OblaLio.Properties.Resources.ScaleValue]; }
            set { this[OblaLio.Properties.Resources.ScaleValue] = value; }
        }

        public Drawing.DrawingViewRenderingModes DrawingViewRenderingModesProperty
        {
            get { return (Drawing.DrawingViewRenderingModes)this[OblaLio.Properties.Resources.RenderingMode]; }
            set { this[OblaLio.Properties.Resources.RenderingMode] = value; }
        }

        public UserInterface.NamedProjectionView ProjectionViewProperty
        {
            get { return (UserInterface.NamedProjectionView)this[OblaLio.Properties.Resources.Orientation]; }
            set { this[OblaLio.Properties.Resources.Orientation] = value; }
        }

        /// <summary>
        /// Reads the earlier orientation from OldValues under the same localized key; only
        /// subclasses can record it because the setter is protected.
        /// </summary>
        public UserInterface.NamedProjectionView OldProjectionViewProperty
        {
            get { return (UserInterface.NamedProjectionView)OldValues[OblaLio.Properties.Resources.Orientation]; }
            protected set { OldValues[OblaLio.Properties.Resources.Orientation] = value; }
        }


        /// <summary>
        /// Keys each icon item by the NamedProjectionView object itself and stores the view again
        /// as the item's Value, so the editor can return the view the user picked; a view occurring
        /// twice would make Dictionary.Add throw ArgumentException. The evaluation context from
        /// GetNamedViews is not used.
        /// </summary>
        protected static Dictionary<object, IconItem> CreateNamedViewToIconItemMapping(IPart part)
        {
            Dictionary<object, IconItem> toReturn = new Dictionary<object, IconItem>();
            IEvalContext evalContext;
            foreach (UserInterface.NamedProjectionView view in  UserInterface.WindowViewHelper.GetNamedViews((IEvaluation)part, out evalContext).Values)
            {
                IconItem item = new IconItem(view.Name, view.Icon);
                item.Value = view;
                toReturn.Add(view, item);
            }
            return toReturn;
        }
    }

    /// <summary>
    /// This class handles the properties of a single Projected DrawingView.
    /// </summary>
    public class ProjectedDrawingViewPropertiesProxy : BaseDrawingViewProperties, IDrawingViewOrientationTypeConverterContext, IValidValuesProvider<Drawing.DrawingViewOrientationType>
    {
        /// <summary>
        /// May be null; the orientation-converter context returns null in that case instead of
        /// calling it.
        /// </summary>
        private readonly GetValue<Drawing.IDrawingView> getSingleDeterminantView;
        private readonly Drawing.IDrawingSheet sheet;

        public event EventHandler DrawingViewPropertiesChanged;

        /// <summary>
        /// Raises the event only when at least one handler is subscribed.
        /// </summary>
        protected void OnDrawingViewPropertiesChanged(EventArgs e)
        {
            if (DrawingViewPropertiesChanged != null)
                DrawingViewPropertiesChanged(this, e);
        }

        /// <summary>
        /// Alignment is derived rather than stored: Projected when a determinant view exists,
        /// Unrelated when the delegate returns null.
        /// </summary>
        private object GetProjectedAlignment()
        {
            Drawing.IDrawingView view = getSingleDeterminantView();
            return view == null ? Drawing.DrawingViewAlignmentType.Unrelated : Drawing.DrawingViewAlignmentType.Projected;
        }

        /// <summary>
        /// Constructs a ViewProperties object for a Projected DrawingView.
        /// </summary>
        /// <param name="sheet">Sheet on which the DrawingView lies.</param>
        /// <param name="getScaleTypeDelegate">Delegate that reads the single selected Scale Type.</param>
        /// <param name="getScaleValueDelegate">Delegate that reads the single selected Scale.</param>
        /// <param name="getOrientationDelegate">Delegate that reads the single selected ProjectionView.</param>
        /// <param name="getSingleDeterminantView">Gets the determinant view of the selected ProjectionView.</param>
        /// <param name="defaultRenderMode">The rendering mode to use by default.</param>
        /// <param name="modifiesDocument">Whether undo actions should be used.</param>
        public ProjectedDrawingViewPropertiesProxy(
            Drawing.IDrawingSheet sheet,
            GetterDelegate getScaleTypeDelegate, GetterDelegate getScaleValueDelegate, GetterDelegate getOrientationDelegate,
            GetValue<Drawing.IDrawingView> getSingleDeterminantView,
            Drawing.DrawingViewRenderingModes defaultRenderMode, bool modifiesDocument) : base(modifiesDocument)
        {
            // Getter delegates are attached before the values are seeded further down, so the grid
            // reads live data from the selection rather than the stored values.
            this.sheet = sheet;
            ScaleTypePropertyData.GetterDelegate = getScaleTypeDelegate;
            ScaleValuePropertyData.GetterDelegate = getScaleValueDelegate;
            OrientationModePropertyData.GetterDelegate = getOrientationDelegate;
            // Rendering mode is the only descriptor given a setter here, so editing it goes
            // through SetRenderingMode and raises DrawingViewPropertiesChanged.
            RenderingModePropertyData.SetterDelegate = SetRenderingModeDelegate;
            AlignmentPropertyData.GetterDelegate = GetProjectedAlignment;
            // The getter always returns NoCrossSection, and the read-only attribute stops the grid
            // from offering other choices.
            CrossSectionTypePropertyData.GetterDelegate = () => Drawing.DrawingViewCrossSectionChoice.NoCrossSection;
            //No concept of cross section of a projection - override getter
            DynamicPropertyList.AddPropertyAttribute(CrossSectionTypePropertyData, ReadOnlyAttribute.Yes);
            DynamicPropertyList.AddPropertyAttribute(AlignmentPropertyData, ReadOnlyAttribute.Yes);
            //Only meant for detail views - disable
            ClippingBoundaryPropertyData.GetterDelegate = () => Drawing.ClippingBoundaryType.None;
            DynamicPropertyList.AddPropertyAttribute(ClippingBoundaryPropertyData, ReadOnlyAttribute.Yes);

            // Orientation type is fixed to SingleSelection and shown read-only.
            OrientationTypePropertyData.GetterDelegate = () => Drawing.DrawingViewOrientationType.SingleSelection;
            DynamicPropertyList.AddPropertyAttribute(OrientationTypePropertyData, ReadOnlyAttribute.Yes);

            // These two get a new Attributes array instead of AddPropertyAttribute; any attributes
            // set earlier on them are replaced.
            ScaleTypePropertyData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            ScaleValuePropertyData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };

            DynamicPropertyList.AddPropertyAttribute(OverrideNameProperty, ReadOnlyAttribute.Yes);
            DynamicPropertyList.AddPropertyAttribute(NameProperty, ReadOnlyAttribute.Yes);
            DynamicPropertyList.AddPropertyAttribute(ShowPrefixProperty, ReadOnlyAttribute.Yes);

            // Maps each named view to its JournalledName for string conversion; appended together
            // with ReadOnly so the editor attribute set in the base constructor stays in place.
            var associationAttribute = new ComplexTypesToStringConverterAttribute(ConverterAssociation);
            OrientationModePropertyData.Attributes = OrientationModePropertyData.Attributes.Append(ReadOnlyAttribute.Yes, associationAttribute);

            // Each getter is called once to seed the stored values; these direct casts need
            // non-null results, unlike GetScaleType and GetScaleValue, which return null.
            ViewScaleOptionsProperty = (Drawing.ViewScaleOptions)getScaleTypeDelegate();
            ViewScaleProperty = (Annotations.ScaleValuePair)getScaleValueDelegate();
            ProjectionViewProperty = (UserInterface.NamedProjectionView)getOrientationDelegate();
            DrawingViewRenderingModesProperty = defaultRenderMode;
            //Set up the editor
            OrientationUIEditor.ItemDictionary = Mapping;

            // Assigned last; until this line the alignment getter and the converter context have
            // no determinant-view delegate to call.
            this.getSingleDeterminantView = getSingleDeterminantView;
        }

        /// <summary>
        /// Rebuilds the dictionary on every read, passing null as the part to list the named views.
        /// </summary>
        private static Dictionary<object, IconItem> Mapping
        {
            get
            {
                return CreateNamedViewToIconItemMapping(null);
            }
        }

        /// <summary>
        /// Like Mapping, rebuilt on each read from GetNamedViews with a null evaluation; each view
        /// maps to its JournalledName.
        /// </summary>
        private static Association<object, string> ConverterAssociation
        {
            get
            {
                Association<object, string> toReturn = new Association<object, string>();
                IEvalContext evalContext;
                foreach (UserInterface.NamedProjectionView view in UserInterface.WindowViewHelper.GetNamedViews((IEvaluation)null, out evalContext).Values)
                {
                    toReturn.Add(view, view.JournalledName);
                }
                return toReturn;
            }
        }

        /// <summary>
        /// Adapts the object-typed setter delegate; a value that is not a DrawingViewRenderingModes
        /// throws InvalidCastException.
        /// </summary>
        void SetRenderingModeDelegate(object value)
        {
            SetRenderingMode((Drawing.DrawingViewRenderingModes)value);
        }

        /// <summary>
        /// The stored value is updated before the event is raised, so handlers that read
        /// DrawingViewRenderingModesProperty see the new mode.
        /// </summary>
        public void SetRenderingMode(Drawing.DrawingViewRenderingModes modes)
        {
            DrawingViewRenderingModesProperty = modes;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reads through the getter delegate instead of the stored value, so it reflects the
        /// current selection; a null result becomes a null nullable instead of an unboxing failure.
        /// </summary>
        public Drawing.ViewScaleOptions? GetScaleType()
        {
            object value = ScaleTypePropertyData.GetterDelegate();
            if (value == null)
            {
                return null;
            }
            return (Drawing.ViewScaleOptions)value;
        }

        /// <summary>
        /// Same pattern as GetScaleType: a null from the delegate is returned as null rather than
        /// cast.
        /// </summary>
        public Annotations.ScaleValuePair? GetScaleValue()
        {
            var value = ScaleValuePropertyData.GetterDelegate();
            if (value == null)
            {
                return null;
            }
            return (Annotations.ScaleValuePair)value;
        }

        Drawing.IDrawingView IDrawingViewOrientationTypeConverterContext.OrientationSingleDeterminantView
        {
            get
            {
                if (getSingleDeterminantView != null)
                {
                    return getSingleDeterminantView();
                }
                return null;
            }
        }

        Drawing.IDrawingSheet IDrawingViewOrientationTypeConverterContext.CurrentSheet
        {
            get { return sheet; }
        }

        /// <summary>
        /// Returns a new list of every DrawingViewOrientationType value in Enum.GetValues order,
        /// which is ascending by underlying value; callers may change it without affecting later
        /// calls.
        /// </summary>
        ICollection<Drawing.DrawingViewOrientationType> IValidValuesProvider<Drawing.DrawingViewOrientationType>.ValidValues
        {
            get
            {
                var vals = Enum.GetValues(typeof(Drawing.DrawingViewOrientationType));
                var toReturn = new List<Drawing.DrawingViewOrientationType>(vals.Length);
                foreach (Drawing.DrawingViewOrientationType value in vals)
                {
                    toReturn.Add(value);
                }
                return toReturn;
            }
        }
    }
}
