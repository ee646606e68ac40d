/*
 * Edits a custom property value in a drop-down. The property's own editor control works on a
 * CustomPropertyEditorContext that starts with the current value, and whatever value the control
 * leaves there is wrapped again as the result.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OblaLio
{
    /// <summary>
    /// Drops down the editor control that the custom property makes, and returns the value that
    /// the control left in its context.
    /// </summary>
    class CustomPropertyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var data = context.GetCustomPropertyData();
            var wrapper = value as CustomPropertyWrapper;
            var editorService = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // Without property data, a wrapped value or the drop-down service, the value comes
            // back unchanged and the grid keeps it.
            if (data == null || wrapper == null || editorService == null)
                return value;

            var editorContext = new CustomPropertyEditorContext(editorService, wrapper.Value);
            Control control = data.Property.CreateEditor(editorContext);
            if (control == null)
                return value;

            // DropDownControl returns only when the drop-down closes, so the context holds the
            // edited value on the next line.
            editorService.DropDownControl(control);
            return new CustomPropertyWrapper(editorContext.Value);
        }
    }
}
