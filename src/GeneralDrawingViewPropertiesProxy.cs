/*
 * Wraps drawing-view display settings as a dynamic property list that a property grid can edit,
 * and reports each edit through the DrawingViewPropertiesChanged event. The constructor sets the
 * initial scale, render mode and projection view, installs setter delegates that react to scale,
 * rendering-mode and orientation edits, and makes cross-section, alignment, orientation type and
 * the name-related properties read-only. Orientation values are named projection views belonging
 * to the current root part. They convert to and from their journalled names through an attribute
 * on the orientation property, and the editor's item list is rebuilt whenever OnRootPartChanged
 * finds a different root part.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using System.ComponentModel;

using OblaLio.Annotations;
using System.Drawing.Design;

namespace OblaLio
{
    public class GeneralDrawingViewPropertiesProxy : BaseDrawingViewProperties
    {
        /// <summary>
        /// Called again on every lookup instead of cached, so named-view conversion and the editor
        /// mapping always use whatever root part is current at that moment.
        /// </summary>
        private readonly GetValue<IPart> getRootPartMaster;

        private readonly IPart initialRootPart;
        private readonly NamedProjectionView initialProjectionView;

        /// <summary>
        /// Root part seen by the last UpdateOrientationUIEditor call; it starts null, so the first
        /// call always fills the orientation editor.
        /// </summary>
        private IPart lastRootPart;
        /// <summary>
        /// Scale restored whenever the scale type leaves Values, and compared against when a new
        /// scale value arrives; the constructor replaces the empty initial value with
        /// defaultScaleValue.
        /// </summary>
        private readonly ScaleValuePair originalScale = ScaleValuePair.Empty;

        public GeneralDrawingViewPropertiesProxy(
            GetValue<IPart> getRootPartMaster,
            ViewScaleOptions defaultScaleType,
            ScaleValuePair defaultScaleValue,
            DrawingViewRenderingModes defaultRenderMode,
            NamedProjectionView initialProjectionView,
            bool modifiesDocument)
            : base(modifiesDocument)
        {
            this.getRootPartMaster = getRootPartMaster;

            // Captured once, so InitialRootPart keeps reporting the constructor-time part even
            // after the root part changes.
            initialRootPart = getRootPartMaster();
            this.ViewScaleOptionsProperty = defaultScaleType;
            this.ViewScaleProperty = defaultScaleValue;
            this.DrawingViewRenderingModesProperty = defaultRenderMode;
            this.initialProjectionView = initialProjectionView;
            this.ProjectionViewProperty = initialProjectionView;

            // Edits from the grid go through these delegates, which keep scale type and scale
            // value consistent with each other before raising the change event.
            this.ScaleValuePropertyData.SetterDelegate = SetScaleValueDelegate;
            this.ScaleTypePropertyData.SetterDelegate = SetScaleTypeDelegate;

            // Rendering-mode and orientation edits need no extra work here; their delegates only
            // raise DrawingViewPropertiesChanged.
            this.RenderingModePropertyData.SetterDelegate = (val) =>
            {
                OnChangeDelegate(val);
            };

            this.OrientationModePropertyData.SetterDelegate = (val) =>
            {
                OnChangeDelegate(val);
            };

            // These getters always report None, and the read-only attributes added below stop the
            // grid from editing them.
            this.CrossSectionTypePropertyData.GetterDelegate =
                () => DrawingViewCrossSectionChoice.None;

            this.AlignmentPropertyData.GetterDelegate =
                () => DrawingViewAlignmentType.None;

            DynamicPropertyList.AddPropertyAttribute(
                this.CrossSectionTypePropertyData,
                ReadOnlyAttribute.Yes);

            DynamicPropertyList.AddPropertyAttribute(
                this.AlignmentPropertyData,
                ReadOnlyAttribute.Yes);

            this.OrientationTypePropertyData.GetterDelegate =
                () => DrawingViewOrientationType.None;

            DynamicPropertyList.AddPropertyAttribute(
                this.OrientationTypePropertyData,
                ReadOnlyAttribute.Yes);

            DynamicPropertyList.AddPropertyAttribute(
                this.OverrideNameProperty,
                ReadOnlyAttribute.Yes);

            DynamicPropertyList.AddPropertyAttribute(
                this.NameProperty,
                ReadOnlyAttribute.Yes);

            DynamicPropertyList.AddPropertyAttribute(
                this.ShowPrefixProperty,
                ReadOnlyAttribute.Yes);

            // Must be set before the scale setter delegates first run; UpdateOrientationUIEditor
            // then finds lastRootPart null and loads the named-view mapping.
            originalScale = defaultScaleValue;
            UpdateOrientationUIEditor();

            // Gives the orientation property a converter pair, so PropertyData.ComplexConverter
            // can turn a named view into its journalled name and back.
            ComplexTypesToStringConverterAttribute att = new ComplexTypesToStringConverterAttribute(ConvertNamedViewObjectToJournalledName, ConvertJournalledNameToNamedView);
            OrientationModePropertyData.Attributes =
              OblaLio.Collections.ArrayHelper.Append<Attribute>(OrientationModePropertyData.Attributes, att);
        }

        private void UpdateOrientationUIEditor()
        {
            var rootPart = getRootPartMaster();
            // A null lastRootPart counts as a change, so even a null root part on the first call
            // rebuilds the mapping and resets the projection view.
            if (lastRootPart == null || lastRootPart != rootPart)
            {
                OrientationUIEditor.ItemDictionary = Mapping;
                // Exceptions from resetting the projection view are swallowed; the new item
                // dictionary and lastRootPart are kept either way.
                try
                {
                    this.OldProjectionViewProperty = this.initialProjectionView;
                    this.ProjectionViewProperty = this.initialProjectionView;
                }
                catch (Exception)
                {
                }
            }

            lastRootPart = rootPart;
        }

        public event EventHandler DrawingViewPropertiesChanged;

        protected void OnDrawingViewPropertiesChanged(EventArgs e)
        {
            if (DrawingViewPropertiesChanged != null)
                DrawingViewPropertiesChanged(this, e);
        }

        public void OnRootPartChanged(EventArgs e)
        {
            UpdateOrientationUIEditor();
        }

        public IPart InitialRootPart => initialRootPart;

        /// <summary>
        /// Rebuilt from the current root part on every access instead of cached.
        /// </summary>
        private Dictionary<object, IconItem> Mapping =>
            CreateNamedViewToIconItemMapping(getRootPartMaster());

        private string ConvertNamedViewObjectToJournalledName(Object obj)
        {
            NamedProjectionView namedView = obj as NamedProjectionView;
            IPart rootPart = getRootPartMaster();
            // A non-view argument, or a view with no equivalent among the root part's named views,
            // reaches the KeyNotFoundException; otherwise the first equivalent candidate's
            // journalled name is returned.
            if (namedView != null)
            {
                IEvalContext evalContext;
                foreach (NamedProjectionView candidate in WindowViewHelper.GetNamedViews((IEvaluation)rootPart, out evalContext).Values)
                {
                    if (candidate != null && NamedProjectionView.EquivalentNamedProjectionViewComparer.Instance.Equals(namedView, candidate)) // NB not candidate.Equals(namedView) because NamedProjectionView is a baseclass
                        return candidate.JournalledName;
                }
            }

            throw new KeyNotFoundException(string.Format("The name view \"{0}\" was not found in the list of named views for \"{1}\"", StringHelper.SafeToString(obj), StringHelper.SafeToString(rootPart)));
        }

        private object ConvertJournalledNameToNamedView(string name)
        {
            IPart rootPart = getRootPartMaster();
            IEvalContext evalContext;
            // Returns the first candidate whose journalled name equals the string exactly
            // (ordinal, case-sensitive); no match throws KeyNotFoundException.
            foreach (NamedProjectionView candidate in WindowViewHelper.GetNamedViews((IEvaluation)rootPart, out evalContext).Values)
            {
                if (candidate != null && name == candidate.JournalledName)
                    return candidate;
            }
            throw new KeyNotFoundException(string.Format("The name \"{0}\" was not found in the list of named views for \"{1}\"", name, StringHelper.SafeToString(rootPart)));
        }

        /// <summary>
        /// Keeps the replaced view as the old value, then runs the orientation setter delegate and
        /// OnChangeDelegate; with the constructor's delegate each of these raises
        /// DrawingViewPropertiesChanged, so subscribers see it twice.
        /// </summary>
        public void RestoreView(NamedProjectionView projection)
        {
            this.OldProjectionViewProperty = this.ProjectionViewProperty;
            this.ProjectionViewProperty = projection;

            this.OrientationModePropertyData.SetterDelegate(projection);
            OnChangeDelegate(projection);
        }

        public void SetRenderingMode(DrawingViewRenderingModes renderMode)
        {
            this.DrawingViewRenderingModesProperty = renderMode;
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void SetScaleType(ViewScaleOptions scaleType)
        {
            // The property is assigned before the delegate runs, so the delegate and event
            // subscribers both see the new type.
            this.ViewScaleOptionsProperty = scaleType;
            // The delegate may reset the scale value to originalScale and raises the event itself,
            // so subscribers are notified twice per call.
            this.SetScaleTypeDelegate(scaleType);
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        public void SetScaleValue(ScaleValuePair value)
        {
            // Stored even if the delegate then rejects the value as invalid, and the event below
            // still fires in that case.
            this.ViewScaleProperty = value;
            this.SetScaleValueDelegate(value);
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }

        // SetDelegates for Scale properties
        private void SetScaleTypeDelegate(Object value)
        {
            // For example, switching from Values to any other type discards a user scale and
            // restores originalScale; switching to Values keeps the current scale.
            if ((ViewScaleOptions)value != ViewScaleOptions.Values)
            {
                this.ViewScaleProperty = originalScale;
            }

            OnChangeDelegate(value);
        }

        private void SetScaleValueDelegate(Object value)
        {
            ScaleValuePair scaleValue = (ScaleValuePair)value;
            // An invalid scale returns without changing the scale type and without raising the
            // event from this delegate.
            if (false == scaleValue.IsValid)
            {
                return;
            }

            // Only a scale that differs from originalScale forces the type to Values; re-entering
            // the original scale leaves a non-Values type untouched.
            if (this.ViewScaleOptionsProperty != ViewScaleOptions.Values &&
                scaleValue.EqualScales(originalScale) == false)
            {
                this.ViewScaleOptionsProperty = ViewScaleOptions.Values;
            }

            OnChangeDelegate(value);
        }

        /// <summary>
        /// The value is ignored; every change, whatever its kind, raises the same argument-less
        /// event.
        /// </summary>
        private void OnChangeDelegate(Object value)
        {
            OnDrawingViewPropertiesChanged(EventArgs.Empty);
        }
    }
}
#pragma warning restore 1591
