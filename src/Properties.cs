/*
 * Holds property-grid support types: drop-down editors, attributes that attach a converter or a
 * ready-made editor instance to a property, a command that applies queued property setters, and
 * two enum-to-text converters. Each drop-down editor follows the same pattern. EditValue gets the
 * IWindowsFormsEditorService from the provider and shows a list control with DropDownControl,
 * which does not return until the drop-down closes. Picking an item fires SelectedIndexChanged,
 * which calls CloseDropDown, and the selection is then read back as the new value. Property
 * changes made through the command pass through Session.Current.ExecuteCommand rather than being
 * set directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Win32;
using OblaLio.Api.V20.Display;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.HideInUI;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Drop-down editor for a material property; it only acts when the grid's selected object is an
    /// IMaterialPropertiesProxy.
    /// </summary>
    internal class MaterialSelectionUITypeEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService windowsFormsService;

        public MaterialSelectionUITypeEditor() { }

        public override bool IsDropDownResizable { get { return true; } }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The service is stored in a field and passed to the control so the control can close
            // the drop-down itself.
            windowsFormsService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            IMaterialPropertiesProxy materialPropertiesProxy = context.Instance as IMaterialPropertiesProxy;
            // For any other edited object the value comes back unchanged and no control is built.
            if (materialPropertiesProxy == null)
                return value;

            var anyMaterial = (IMaterial)materialPropertiesProxy.GetAnyMaterial();
            // A new selection control is built on every edit, so no selection carries over from an
            // earlier drop-down.
            var cur = new MaterialSelectionUserControl(windowsFormsService, context.Instance as IMaterialPropertiesProxy, anyMaterial);
            // The current material's name pre-selects the matching entry; with no material the
            // selection starts as null.
            cur.SelectedMaterialName = materialPropertiesProxy.GetMaterial() != null ? (materialPropertiesProxy.GetMaterial() as IMaterial).Name : null;
            // Without the editor service the control is never shown, but CanApplyChange is still
            // checked below.
            if (windowsFormsService != null)
            {
                windowsFormsService.DropDownControl(cur);
            }
            // The control's CanApplyChange decides the result: the chosen material when true,
            // otherwise the original value.
            if (cur.CanApplyChange)
                return cur.SelectedMaterial;
            return value;
        }
    }

    /// <summary>
    /// This attribute can be used to delegate the string conversion of a complex type to any type of object.
    /// A fixed conversion can be given as an Association with the single parameter constructor; a dynamic
    /// conversion can be given as a pair of delegates with the 2 parameter constructor.
    /// </summary>
    // This attribute allows to specify to the propertyGrid that the string conversion of a complex type
    // should be delegated to the user rather than the type converters, default or custom
    [AttributeUsage(AttributeTargets.Property)]
    public class ComplexTypesToStringConverterAttribute : Attribute
    {
        /// <summary>
        /// Set once by whichever constructor ran; the Converter property hands it out.
        /// </summary>
        readonly ComplexTypeConverter converter;

        /// <summary>
        /// Delegating conversion to the Association implementation.
        /// </summary>
        public ComplexTypesToStringConverterAttribute(Association<object, string> association)
        {
            // Fixed form: conversion goes through the given association in both directions.
            this.converter = new FixedComplexTypeConverter(association);
        }

        /// <summary>
        /// Delegating the conversion to a dynamic implementation. Very useful in the case when the complex type
        /// has 1 field.
        /// </summary>
        public ComplexTypesToStringConverterAttribute(GetValue<object, string> convertToString, GetValue<string, object> convertFromString)
        {
            // Dynamic form: each direction is a separate delegate, held by the converter.
            this.converter = new DynamicComplexTypeConverter(convertToString, convertFromString);
        }

        public ComplexTypeConverter Converter { get { return converter; } }
    }

    /// <summary>
    /// Drop-down editor that lists IconItem entries and also paints the current value's icon in the
    /// grid cell.
    /// </summary>
    public class CustomImageComboTypeEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService windowsFormsService;
        /// <summary>
        /// One list box per editor instance, reused for every drop-down it shows.
        /// </summary>
        private readonly ImageListBox listBox;
        /// <summary>
        /// Maps each property value to its icon item; PaintValue looks items up here, and the list
        /// box shows the same items.
        /// </summary>
        private Dictionary<object, IconItem> itemDictionary;
        public Dictionary<object, IconItem> ItemDictionary { get { return itemDictionary; }
            set
            {
                // Replacing the dictionary rebuilds the list box from its values, keeping both in
                // step.
                itemDictionary = value;
                ListBox.Items.Clear();
                foreach (IconItem item in itemDictionary.Values)
                {
                    ListBox.Items.Add(item);
                }

            } }
        protected ImageListBox ListBox { get { return listBox; } }

        public void AddItemToDictionary(object value, IconItem item)
        {
            // The item records its own value so EditValue can return it straight from the selected
            // list entry.
            item.Value = value;
            // Dictionary.Add throws on a duplicate value; item.Value has already been set by then,
            // but the list box is left unchanged.
            ItemDictionary.Add(value, item);
            ListBox.Items.Add(item);
        }

        public CustomImageComboTypeEditor()
        {
            this.itemDictionary = new Dictionary<object, IconItem>();
            this.listBox = new ImageListBox();
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox.ItemHeight = 20;
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
            // When the list box is disposed, the selection handler is removed.
            listBox.Disposed += (sender, e) =>
            {
                this.listBox.SelectedIndexChanged -= new EventHandler(this.listBox_SelectedIndexChanged);
            };
        }

        /// <summary>
        /// Closes the drop-down as soon as a selection is made, which lets DropDownControl in
        /// EditValue return.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.CloseDropDown();
            }
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The service is cleared before ClearSelected, so any SelectedIndexChanged raised
            // while clearing finds no service and closes nothing.
            this.windowsFormsService = null;
            this.listBox.ClearSelected();
            this.windowsFormsService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.DropDownControl(this.listBox);
                // Null selection means the drop-down closed without a pick; the old value is kept.
                IconItem iconItem = (IconItem)listBox.SelectedItem;
                if (iconItem != null)
                {
                    return iconItem.Value;
                }
                return value;
            }
            // With no editor service, the base UITypeEditor returns the value unchanged.
            return base.EditValue(context, provider, value);
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // Nothing is painted for a null value or for a value that has no entry or no image.
            if (e.Value == null)
                return;
            try
            {
                IconItem iconItem;
                if (this.ItemDictionary.TryGetValue(e.Value, out iconItem) && iconItem != null)
                {
                    Image image = iconItem.Image;
                    if (image != null)
                    {
                        // Centres using the image's own width; for example a 40-pixel-wide cell
                        // and a 16-pixel image give (40 − 16) / 2 = 12. The image is then drawn as
                        // a square whose side is the cell height.
                        int offset = (int)((e.Bounds.Width - image.Width) / 2.0);
                        e.Graphics.DrawImage(image, offset+e.Bounds.Left, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
                    }
                }
            }
            catch (NullReferenceException)
            { }
        }
    }

    /// <summary>
    /// Drop-down editor that offers every integer in an inclusive range.
    /// </summary>
    public class CustomIntegerComboBoxTypeEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService windowsFormsService;
        private readonly System.Windows.Forms.ListBox listBox;
        /// <summary>
        /// Both hold −1 until SetRange is called.
        /// </summary>
        private int minValue = -1;
        private int maxValue = -1;

        /// <summary>
        /// Rebuilds the list with every integer from min to max inclusive; for example SetRange(2,
        /// 5) lists 2, 3, 4, 5. If min is greater than max the list is empty.
        /// </summary>
        public void SetRange(int min, int max)
        {
            minValue = min;
            maxValue = max;
            this.listBox.Items.Clear();
            for (int i = min; i <= max; ++i)
                this.listBox.Items.Add(i);
        }

        public CustomIntegerComboBoxTypeEditor()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Uses the parameterless constructor for the list box and handler, then fills the range.
        /// </summary>
        public CustomIntegerComboBoxTypeEditor(int min, int max)
            : this()
        {
            SetRange(min, max);
        }

        /// <summary>
        /// Selecting an entry closes the drop-down, which ends the wait in EditValue.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.CloseDropDown();
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Same ordering as the other editors: the service is cleared before ClearSelected so
            // clearing cannot close anything.
            this.windowsFormsService = null;
            this.listBox.ClearSelected();
            this.windowsFormsService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.DropDownControl(this.listBox);
                object selectedItem = listBox.SelectedItem;
                // List entries are boxed ints added by SetRange, so the unboxing cast holds for
                // them.
                if (selectedItem != null)
                    return (int)selectedItem;

                return value;
            }
            return base.EditValue(context, provider, value);
        }
    }

    /// <summary>
    /// Drop-down editor for string values; its list always begins with the localized Default entry,
    /// and callers can add to or replace the public ListBox.
    /// </summary>
    public class EditableComboBoxTypeEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService windowsFormsService;
        private System.Windows.Forms.ListBox listBox;

        public System.Windows.Forms.ListBox ListBox
        {
            get
            {
                return listBox;
            }
            set
            {
                // A replacing list box is used as given: no handler is attached to it and no
                // Default entry is added.
                listBox = value;
            }
        }

        public EditableComboBoxTypeEditor()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox.ItemHeight = 20;
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
            // Default is listed first.
            this.listBox.Items.Add(Properties.Resources.Default);
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.CloseDropDown();
            }
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            this.windowsFormsService = null;
            this.listBox.ClearSelected();
            this.windowsFormsService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.DropDownControl(this.listBox);
                // The cast means every list entry must be a string.
                string selectedItem = (string)listBox.SelectedItem;
                // A pick matching Default in any letter case returns the resource string itself,
                // so the stored value is always the exact Default text.
                if (selectedItem != null && selectedItem.Equals(Properties.Resources.Default, StringComparison.CurrentCultureIgnoreCase))
                    return Properties.Resources.Default;
                
                // No selection keeps the old value; any other pick replaces it.
                if (selectedItem != null)
                    value = selectedItem;

                return value;
            }
            return base.EditValue(context, provider, value);
        }
    }
    /// <summary>
    /// Drop-down editor that returns any kind of list item; callers fill ListBox and may size it
    /// with UpdateHeightToFit.
    /// </summary>
    public class EditableGenericComboBoxTypeEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService windowsFormsService;
        private System.Windows.Forms.ListBox listBox;

        public System.Windows.Forms.ListBox ListBox
        {
            get
            {
                return listBox;
            }
            set
            {
                listBox = value;
            }
        }

        public EditableGenericComboBoxTypeEditor()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.CloseDropDown();
            }
        }

        /// <summary>
        /// Sizes the list to show every item without scrolling, using the first item's height; for
        /// example 5 items of 13 pixels give 65. An empty list keeps its height.
        /// </summary>
        public void UpdateHeightToFit()
        {
            if (listBox.Items.Count == 0)
                return;
            int height = Math.Max(listBox.Items.Count, 1) * listBox.GetItemHeight(0);
            this.ListBox.Height = height;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            this.windowsFormsService = null;
            this.listBox.ClearSelected();
            // Obtained only after ClearSelected, so clearing the old selection cannot close the
            // drop-down.
            this.windowsFormsService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (this.windowsFormsService != null)
            {
                this.windowsFormsService.DropDownControl(this.listBox);
                // The selected item is returned as is, and closing without a selection keeps the
                // previous value.
                return listBox.SelectedItem ?? value;
            }
            return base.EditValue(context, provider, value);
        }
    }

    /// <summary>
    /// Use to specify an UITypeEditor type for a property or property type for IPropertyProvider implementations not
    /// in charge of creating the UITypeEditor. There is no need to declare the EditorAttribute if this is declared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class EditorInstanceAttribute : Attribute
    {
        /// <summary>
        /// The same editor instance is given to every use of the attribute.
        /// </summary>
        readonly UITypeEditor instance;

        public EditorInstanceAttribute(UITypeEditor instance)
        {
            this.instance = instance;
        }

        public UITypeEditor EditorInstance { get { return instance; } }
    }

    /// <summary>
    /// Used to execute a list of delegates stored as SetterDelegateList in the PropertyGridBridgeComplexData class
    /// </summary>
    public sealed class ExecuteSetterDelegateListCommand : ICommand, ICommandBase, ICommandReplayable
    {
        /// <summary>
        /// Setter and value pairs, applied in list order when the command runs.
        /// </summary>
        IList<Pair<SetterDelegate, object>> delegatePairs;
        /// <summary>
        /// Null selects the localized default name in Name.
        /// </summary>
        string commandName;

        /// <summary>
        /// Take a list of properties, extract the setter delegate and the new value of each and add them to the
        /// list that will be called when the command is applied
        /// </summary>
        /// <param name="commandName">Override the default command name used in the undo redo</param>

        public static bool Execute(IList<Pair<PropertyData, object>> delegateList, string commandName)
        {
            // A null list runs nothing and reports false.
            if (delegateList == null)
                return false;

            // The command takes ownership of the list.
            var command = new ExecuteSetterDelegateListCommand(GetSetterDelegateList(delegateList), commandName);
            // The command runs through the current session rather than calling the setters here,
            // so it goes through ExecuteCommand.
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// No null check here: a null list still creates and runs a command, and Apply then does
        /// nothing.
        /// </summary>
        public static bool Execute(IList<Pair<SetterDelegate, object>> delegatePairs, string commandName)
        {
            var command = new ExecuteSetterDelegateListCommand(delegatePairs, commandName);
            return Session.Current.ExecuteCommand(command);
        }

        #region
        /// <summary>
        /// Extracts the setter delegate, not the whole property data class. Useful in the case when the delegate alone
        /// is serializable.
        /// </summary>
        public static void CallSetterDelegates(IList<Pair<PropertyData, object>> delegateList)
        {
            // Calls the setters directly, without creating or running a command.
            CallSetterDelegates(GetSetterDelegateList(delegateList));
        }
        #endregion

        // Extracts the Setter Delegate, new value
        private static IList<Pair<SetterDelegate, object>> GetSetterDelegateList(IList<Pair<PropertyData, object>> delegateList)
        {
            // Null input gives the shared empty list instead of a new one.
            if (delegateList == null)
                return EmptyList<Pair<SetterDelegate, object>>.Default;

            IList<Pair<SetterDelegate, object>> result = new List<Pair<SetterDelegate, object>>(delegateList.Count);
            foreach (var d in delegateList)
            {
                // Only each PropertyData's SetterDelegate is kept, paired with its new value.
                result.Add(new Pair<SetterDelegate, object>(d.First.SetterDelegate, d.Second));
            }
            return result;
        }

        /// <summary>
        /// Each setter is called with its own value in list order; when one throws, the later ones
        /// do not run.
        /// </summary>
        private static void CallSetterDelegates(IList<Pair<SetterDelegate, object>> delegatePairs)
        {
            if (delegatePairs == null)
                return;

            foreach (var p in delegatePairs)
            {
                var newValue = p.Second;
                p.First(newValue);
            }
        }

        public ExecuteSetterDelegateListCommand(IList<Pair<SetterDelegate, object>> delegatePairs, string commandName)
        {
            this.delegatePairs = delegatePairs;
            this.commandName = commandName;
        }

        #region ICommand members
        /// <summary>
        /// Name used for the command, for example in undo and redo.
        /// </summary>
        public string Name
        {
            get
            {
                if (commandName == null)
                    return Properties.Resources.ExecuteSetterDelegateListCommandName;
                else
                    return commandName;
            }
        }

        /// <summary>
        /// Prepare, Complete and Finally do nothing; all the work happens in Apply.
        /// </summary>
        public void Prepare()
        {
        }

        public void Apply()
        {
            CallSetterDelegates(delegatePairs);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The command never reports itself aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Returns an IgnoreScripter only when feature tracking is active, the active window is in
        /// SuperSketcher mode and the license enables SuperSketcher; in every other case it returns
        /// null.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            if (Session.Current.ScriptingContext.IsFeatureTrackingActive)
            {
                var activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow != null && ((IHostWindow)activeWindow).SectionMode == SectionMode.SuperSketcher && License.Instance.IsSuperSketcherEnabled)
                    return new IgnoreScripter();
            }
            return null;
        }

        /// <summary>
        /// Uses the same three conditions as StartExecutableCommand and gives the same result.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            if (Session.Current.ScriptingContext.IsFeatureTrackingActive)
            {
                var activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow != null && ((IHostWindow)activeWindow).SectionMode == SectionMode.SuperSketcher && License.Instance.IsSuperSketcherEnabled)
                    return new IgnoreScripter();
            }
            return null;
        }

        /// <summary>
        /// Returned instead of a real scripter in the SuperSketcher case; its properties are plain
        /// storage, and its Execute and OnDeserialize throw NotSupportedException.
        /// </summary>
        private class IgnoreScripter : IScripter, IHasExecutableCommand, ISketchCommandInitializer
        {
            #region IScripter Members

            public object ImageKey
            {
                get;
                set;
            }

            public bool OverwriteName
            {
                get;
                set;
            }

            public string Name
            {
                get;
                set;
            }

            public string Script
            {
                get;
                set;
            }

            public int UndoId
            {
                get;
                set;
            }

            public System.Drawing.Image Image
            {
                get;
                set;
            }

            public bool MergeHistoryTracking
            {
                get;
                set;
            }

            public Dictionary<string, string> ParameterOverrides
            {
                get;
                set;
            }

            #endregion

            #region ISketchCommandInitializer Members

            public void OnDeserialize(bool copy)
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// Reports false, so the object does not ask to skip replay.
            /// </summary>
            public bool IgnoreReplay
            {
                get { return false; }
            }

            public bool Execute()
            {
                throw new System.NotSupportedException();
            }

            #endregion

            #region IHasExecutableCommand Members

            /// <summary>
            /// Reports false, so it asks for nothing to be added to the pre-script.
            /// </summary>
            public bool AddToPreScript
            {
                get { return false; }
            }

            #endregion
        }
    }
    /// <summary>
    /// Converter for properties of the YesNo type
    /// </summary>
    internal class YesNoConverter : MappedEnumConverter
    {
        /// <summary>
        /// Each enum member maps to a localized display string, which the MappedEnumConverter base
        /// uses in the grid.
        /// </summary>
        public YesNoConverter()
        {
            AddMapping(YesNo.No, Properties.Resources.No);
            AddMapping(YesNo.Yes, Properties.Resources.Yes);
        }
    }

    /// <summary>
    /// Converter for properties of the hatch fill
    /// </summary>
    internal class HatchFillStyleConverter : MappedEnumConverter
    {
        /// <summary>
        /// Only the Hatch and None members get display strings here.
        /// </summary>
        public HatchFillStyleConverter()
        {
            AddMapping(HatchFillStyle.Hatch, Properties.Resources.Hatch);
            AddMapping(HatchFillStyle.None, Properties.Resources.None);
        }
    }
}
