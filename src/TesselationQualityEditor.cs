using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OblaLio
{
    /// <summary>
    /// Opens TesselationQualityControl as the tessellation row's drop-down, for the bodies of the
    /// NominalBodyPropertiesProxy being edited. The control applies the chosen level or tolerances
    /// itself, through ChangeBodyTessellationQualityCommand; the editor then hands the applied value
    /// back, so the grid shows it (the row's setter has nothing left to do). A drop-down closed
    /// without applying gives the value back unchanged.
    /// </summary>
    public class TesselationQualityEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Without an editor service, a body proxy as the edited object, or a tessellation value,
        /// nothing opens. The control closes the form it sits on when it is done, so it sits on a
        /// borderless form of its own inside the drop-down, whose closing closes the drop-down.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService windowsFormsService = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            NominalBodyPropertiesProxy bodyProperties = context == null ? null : context.Instance as NominalBodyPropertiesProxy;
            if (windowsFormsService == null || bodyProperties == null || !(value is TessellationQualityProxy))
            {
                return value;
            }

            using (TesselationQualityControl control = new TesselationQualityControl((TessellationQualityProxy)value, bodyProperties))
            using (Form form = new Form { TopLevel = false, FormBorderStyle = FormBorderStyle.None, ClientSize = control.Size })
            {
                form.Controls.Add(control);
                form.FormClosed += (sender, e) => windowsFormsService.CloseDropDown();
                form.Visible = true;
                windowsFormsService.DropDownControl(form);
                return control.CanUpdateQuality ? control.tProxy : value;
            }
        }
    }
}
