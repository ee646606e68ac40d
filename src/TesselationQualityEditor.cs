using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace OblaLio
{
    /// <summary>
    /// Opens TesselationQualityControl as the tessellation row's drop-down, for the bodies of the
    /// NominalBodyPropertiesProxy being edited. The control applies the chosen level or tolerances
    /// itself, through ChangeBodyTessellationQualityCommand, so the value comes back unchanged and
    /// the grid shows the new one when the session reports the update.
    /// </summary>
    public class TesselationQualityEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Without an editor service, a body proxy as the edited object, or a tessellation value,
        /// nothing opens.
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
            {
                windowsFormsService.DropDownControl(control);
            }
            return value;
        }
    }
}
