/*
 * Builds the property-grid entries for surface finish annotations, plus the dropdown editor and
 * converters they use. SurfaceFinishPropertiesProxy creates one PropertyData per editable aspect.
 * Each getter reads the selected finishes through GetCommonValueInLiveTargets, and each setter
 * writes to every target. The font size and template entries each get their own
 * SurfaceFinishComboBox, filled with the values to pick from. The BOM column converters take their
 * lists from the object being edited, and the document property converter maps every enum value to
 * its title.
 */
#region Using directives

using OblaLio.UICommands;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Annotations;
using System.Collections.Generic;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Generic dropdown editor: callers fill ListBox.Items with any objects, and EditValue returns
    /// the picked object itself. The property setter therefore receives that object's type, which
    /// in this file is a double or a string.
    /// </summary>
    public class SurfaceFinishComboBox : UITypeEditor
    {
        #region Private Members

        // Provides editing UI for the ListBox
        private IWindowsFormsEditorService windowsFormsService;
        private ListBox listBox;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a listbox used to display values within the combobox dropdown.
        /// </summary>
        /// <value>The listbox used in the dropdown.</value>
        public ListBox ListBox
        {
            set { listBox = value; }
            get { return listBox; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceFinishComboBox"/> class.
        /// </summary>
        public SurfaceFinishComboBox()
        {
            // One listbox is created per editor instance and reused by every EditValue call, so
            // its items persist between edits.
            this.listBox = new ListBox();
            this.listBox.BorderStyle = BorderStyle.None;
            this.listBox.ItemHeight = 20;
            this.listBox.SelectionMode = SelectionMode.One;

            // Attach the listbox to the selecteditemchanged event.
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Closes the dropdown when a value is selected from the list.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The service is null while EditValue clears the previous selection, so that clearing
            // does not try to close a dropdown.
            if (this.windowsFormsService != null)
                this.windowsFormsService.CloseDropDown();
        }
        #endregion

        #region UITypeEditor methods

        /// <summary>
        /// Gets a value indicating whether GetPaintValue is supported.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns><c>True</c> if the method is supported; otherwise false</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // No preview image is painted beside the value in the grid.
            return false;
        }

        /// <summary>
        /// Gets the editing style used to indicate the presence of a drop down.
        /// </summary>
        /// <param name="context">The context of the editing control.</param>
        /// <returns>DropDown</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the <see cref="GetEditStyle()" />.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">The object/value to edit.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The service is dropped before ClearSelected because clearing can raise
            // SelectedIndexChanged, and the handler must not close a dropdown then. Clearing also
            // leaves SelectedItem null unless the user picks an item in this edit.
            this.windowsFormsService = null;
            this.listBox.ClearSelected();
            this.windowsFormsService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (this.windowsFormsService != null)
            {
                // DropDownControl blocks until the dropdown closes, either through a pick (the
                // handler closes it) or by the user dismissing it.
                this.windowsFormsService.DropDownControl(this.listBox);

                object newObject = this.listBox.SelectedItem;
                if (newObject != null)
                    return newObject;

                // Dismissed without a pick: the original value is returned, leaving the property
                // unchanged.
                return value;
            }

            // Without an editor service, the base editor decides the result.
            return base.EditValue(context, provider, value);
        }
        #endregion
    }

    #region SurfaceFinish

    /// <summary>
    /// Property-grid proxy over one or more surface finishes. The constructor registers the Type,
    /// Show All Around Symbol, Font Size and Template entries, and each getter/setter pair below
    /// backs one of them.
    /// </summary>
    public class SurfaceFinishPropertiesProxy : MultiObjectProxy<ISurfaceFinish>
    {
        #region Public Constructors

        public SurfaceFinishPropertiesProxy(ICollection<ISurfaceFinish> finishes, bool modifiesDocument)
            : base(finishes, modifiesDocument, true, false)
        {
            PropertyData typeData =
                new PropertyData(
                    "Type",
                    Resources.TypeProperty,
                    typeof(SurfaceFinishType),
                    Resources.AppearanceGroup,
                    Resources.EmptyHelp,
                    typeof(SurfaceFinishTypeCombo),
                    typeof(SurfaceFinishTypeConverter),
                    this.GetFinishType(),
                    new SetterDelegate(this.SetFinishType),
                    new GetterDelegate(this.GetFinishType),
                    null,
                    false,
                    Resources.ChangeSurfaceFinishType);

            PropertyData showAllAroundSymbol =
                new PropertyData(
                    "Show All Around Symbol",
                    Resources.SurfaceFinishShowAllAroundSymbol,
                    typeof(bool),
                    Resources.AppearanceGroup,
                    Resources.EmptyHelp,
                    null,
                    typeof(BooleanConverter),
                    this.GetAllAroundSymbol(),
                    new SetterDelegate(this.SetAllAroundSymbol),
                    new GetterDelegate(this.GetAllAroundSymbol),
                    null, // comparer
                    false, // not advanced
                    Resources.ChangeSurfaceFinishType);

            // firstFinish records the first finish, which supplies the default font size list. The
            // loop stops at the first IOccurrence, and finding one decides the read-only state.
            OblaLio.Annotations.ISurfaceFinish firstFinish = null;
            bool foundOccurrence = false;
            foreach (ISurfaceFinish finish in finishes)
            {
                if (firstFinish == null)
                    firstFinish = finish;
                if (finish is IOccurrence)
                {
                    foundOccurrence = true;
                    break;
                }
            }

            // If any selected finish is an occurrence, type and all-around symbol become
            // read-only; font size and template stay editable.
            if (foundOccurrence)
            {
                Attribute[] attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                typeData.Attributes = attributes;
                showAllAroundSymbol.Attributes = attributes;
            }

            // Exposed with type string; SetFontSize parses text, or takes the double returned when
            // a preset is picked in the dropdown.
            PropertyData fontSizePD = new PropertyData(
                "Font Size",
                Resources.FontSize,
                typeof(string),
                Resources.AppearanceGroup,
                Resources.EmptyHelp,
                this.GetFontSize(),
                new SetterDelegate(this.SetFontSize),
                new GetterDelegate(this.GetFontSize),
                null, // comparer
                Resources.ChangeSurfaceFinishType);
            this.Properties.Add(fontSizePD);

            SurfaceFinishComboBox fontSizeComboBox = new SurfaceFinishComboBox();
            // Preset sizes come from the first finish only. They are added as double items, which
            // the editor hands back unchanged.
            IEnumerable<double> fontSizes = AnnotationHelper.DefaultFontSizes(firstFinish);
            foreach (double size in fontSizes)
            {
                fontSizeComboBox.ListBox.Items.Add(size);
            }
            // EditorInstanceAttribute attaches this prebuilt combo, with its filled list, as the
            // property's editor.
            fontSizePD.Attributes = new Attribute[] { new EditorInstanceAttribute(fontSizeComboBox) };

            PropertyData templatePD = new PropertyData(
                "Template",
                Resources.SurfaceFinishTemplate,
                typeof(string),
                Resources.AppearanceGroup,
                Resources.EmptyHelp,
                this.GetTemplate(),
                new SetterDelegate(this.SetTemplate),
                new GetterDelegate(this.GetTemplate),
                null, // comparer
                Resources.ChangeSurfaceFinishType);
            this.Properties.Add(templatePD);

            SurfaceFinishComboBox templateComboBox = new SurfaceFinishComboBox();
            // Only template names present in every document involved in the selection are listed.
            foreach (string name in GetAvailableTemplates())
            {
                templateComboBox.ListBox.Items.Add(name);
            }
            templatePD.Attributes = new Attribute[] { new EditorInstanceAttribute(templateComboBox) };


            this.Properties.Add(typeData);
            this.Properties.Add(showAllAroundSymbol);

            // Sort runs once, after all four entries are in Properties.
            this.Sort();
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Returns the template names available in every document that owns a target. A template
        /// from the first document is kept only if a template with the same name appears in each
        /// other distinct document. Example: documents holding {A, B} and {B, C} give [B], in the
        /// first document's order.
        /// </summary>
        private IEnumerable<string> GetAvailableTemplates()
        {
            List<IDocumentSettings> docSettingsList = new List<IDocumentSettings>();
            foreach (ISurfaceFinish surfaceFinish in this.Targets)
            {
                // Targets from one document share its settings; the Contains check keeps each
                // settings object once, so a document is not compared with itself.
                IDocumentSettings docSettings = DocumentSettings.GetDocumentSettings(surfaceFinish.Context);
                if (!docSettingsList.Contains(docSettings))
                    docSettingsList.Add(docSettings);
            }

            List<string> result = new List<string>();
            foreach (var template in docSettingsList[0].SurfaceFinishTemplates)
            {
                bool found = true;

                for (int i = 1; i < docSettingsList.Count; ++i)
                {
                    bool foundForThisObject = false;
                    foreach (var objectTemplate in docSettingsList[i].SurfaceFinishTemplates)
                    {
                        if (objectTemplate.Name == template.Name)
                        {
                            foundForThisObject = true;
                            break;
                        }
                    }
                    if (!foundForThisObject)
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                    result.Add(template.Name);
            }
            return result;
        }

        #endregion


        #region Inherited Methods


        /// <summary>
        /// Rebuilds the proxy over the targets still alive, and returns null once none remain.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ISurfaceFinish> liveTargets = this.GetLiveTargets();
            return liveTargets.Count == 0 ? null : new SurfaceFinishPropertiesProxy(liveTargets, this.ModifiesDocument);
        }


        #endregion

        /// <summary>
        /// Casts the stored allowance to the SurfaceFinishType enum that the combo and converter
        /// use.
        /// </summary>
        private object GetFinishType()
        {
            object value =
                this.GetCommonValueInLiveTargets(
                    delegate(ISurfaceFinish finish) { return (SurfaceFinishType)finish.MaterialRemovalAllowance; });

            return value;
        }

        /// <summary>
        /// Applies the reverse cast to every target.
        /// </summary>
        private void SetFinishType(object value)
        {
            foreach (ISurfaceFinish finish in this.Targets)
            {
                finish.MaterialRemovalAllowance = (SurfaceFinishMaterialRemovalAllowance)value;
            }
        }


        private object GetAllAroundSymbol()
        {
            object value =
                this.GetCommonValueInLiveTargets(
                    delegate(ISurfaceFinish finish) { return finish.AllAroundSymbol; });

            return value;
        }

        private void SetAllAroundSymbol(object value)
        {
            foreach (ISurfaceFinish finish in this.Targets)
            {
                finish.AllAroundSymbol = (bool)value;
            }
        }

        /// <summary>
        /// Font size is stored in meters. Each finish's value is converted to the text height units
        /// of its own document before the common value is taken.
        /// </summary>
        private object GetFontSize()
        {
            object value =
                this.GetCommonValueInLiveTargets(
                    delegate(ISurfaceFinish finish)
                    {
                        TextHeightUnits units = DocumentUnitHelper.GetUnits(finish).TextHeightUnits;
                        return TextRunProperties.ConvertMetersToTextHeightUnits(finish.FontSize, units);
                    });

            return value;
        }

        /// <summary>
        /// Accepts an int, a double, or a string that parses as a double in the current culture.
        /// Any other value leaves val at 0, and non-positive sizes are ignored. Example: "3.5"
        /// becomes 3.5, which is then converted to meters.
        /// </summary>
        private void SetFontSize(object value)
        {
            double val = 0;
            if (value is int)
                val = (int)value;
            else if (value is double)
                val = (double)value;
            else if (value is string && !double.TryParse((string)value, out val))
                return;

            if (val > 0)
            {
                // Units are read once, from the first target, and reused for every finish, so all
                // targets receive the same meter value.
                TextHeightUnits? units = null;
                foreach (ISurfaceFinish finish in this.Targets)
                {
                    if (units == null)
                        units = DocumentUnitHelper.GetUnits(finish).TextHeightUnits;
                    double meters = TextRunProperties.ConvertTextHeightUnitsToMeters(val, units.Value);
                    // Backup is called on each finish's definition before its font size changes.
                    finish.Definition.Backup();
                    finish.FontSize = meters;
                }
            }
        }

        /// <summary>
        /// Compares template names rather than template objects, since each finish's template comes
        /// from its own document's settings.
        /// </summary>
        private object GetTemplate()
        {
            object value =
                this.GetCommonValueInLiveTargets(
                    delegate(ISurfaceFinish finish) { return finish.Template.Name; });

            return value;
        }

        /// <summary>
        /// Looks the name up in each finish's own document settings. A finish whose document has no
        /// such template keeps its current one, and if several templates share the name, the last
        /// one found wins.
        /// </summary>
        private void SetTemplate(object value)
        {
            string name = (string)value;
            foreach (ISurfaceFinish finish in this.Targets)
            {
                IDocumentSettings docSettings = DocumentSettings.GetDocumentSettings(finish.Context);
                ISurfaceFinishTemplate template = null;
                foreach (var checkTemplate in docSettings.SurfaceFinishTemplates)
                {
                    if (checkTemplate.Name == name)
                        template = checkTemplate;
                }
                if (template != null)
                    finish.Template = template;
            }
        }
    }
    #endregion

    #region BomColumns
    /// <summary>
    /// Takes the category list from the edited object when it provides valid values, otherwise from
    /// the base converter.
    /// </summary>
    internal class BomColumnCategoryUIProxyConverter : BomColumnCategoryProxyConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                IValidValuesProvider<BomColumnCategoryProxy> validValuesProvider = context.Instance as IValidValuesProvider<BomColumnCategoryProxy>;
                if (validValuesProvider != null)
                {
                    return new TypeConverter.StandardValuesCollection(PropertiesHelper.AsTypelessCollection(validValuesProvider.ValidValues));
                }
            }
            return base.GetStandardValues(context);
        }
    }

    /// <summary>
    /// Same list lookup as the category converter, for column properties. It also always reports a
    /// list as supported and lets the edited table proxy decide exclusivity.
    /// </summary>
    public class BomColumnPropertyUIProxyConverter : BomColumnPropertyProxyConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                IValidValuesProvider<BomColumnPropertyProxy> validValuesProvider = context.Instance as IValidValuesProvider<BomColumnPropertyProxy>;
                if (validValuesProvider != null)
                {
                    return new TypeConverter.StandardValuesCollection(PropertiesHelper.AsTypelessCollection(validValuesProvider.ValidValues));
                }
            }
            return base.GetStandardValues(context);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Whether values outside the list are accepted is decided by the edited
        /// TablePropertiesProxy's flag; any other instance defers to the base.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                TablePropertiesProxy validValuesProvider = context.Instance as TablePropertiesProxy;
                if (validValuesProvider != null)
                {
                    return validValuesProvider.BomColumnPropertyProxyValidValuesAreExclusive;
                }
            }
            return base.GetStandardValuesExclusive(context);
        }
    }

    #endregion

    #region DocumentProperties

    /// <summary>
    /// Registers every DocumentPropertyName value with its title from DocumentPropertyHelper, so
    /// new enum members get mappings without a change here.
    /// </summary>
    internal class DocumentPropertyNameConverter : MappedEnumConverter
    {
        public DocumentPropertyNameConverter()
        {
            foreach (DocumentPropertyName entry in Enum.GetValues(typeof(DocumentPropertyName)))
            {
                this.AddMapping(entry, DocumentPropertyHelper.GetDocumentPropertyTitle(entry));
            }
        }
    }

    #endregion

}
