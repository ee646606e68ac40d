/*
 * Lets a user set a reference image transparency with a slider, showing the percentage and
 * previewing each change live. Each slider move writes the inverted value into a shared static
 * preview override and redraws the window's scenes. Escape cancels and clears the preview list;
 * Enter only clears it.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OblaLio
{
    public partial class RefImageTransparencyDropDown : UserControl
    {
        float oldTransparency;
        float transparency;
        IWindowsFormsEditorService editorService;
        UserInterface.IInteractionWindow window;
        bool canApplyChange = true;
        public RefImageTransparencyDropDown(float transparency, IWindowsFormsEditorService editorService, UserInterface.IInteractionWindow window)
        {
            InitializeComponent();
            this.window = window;
            this.editorService = editorService;
            this.transparency = transparency;
            oldTransparency = transparency;
            // Turns 0–1 into a whole slider percent, rounding half up: 0.456 gives 46.1, cast to
            // 46.
            refImageTransparencySlider.Value = (int)(transparency * 100 + 0.5);
            transparencyLabel.Text = string.Format("{0:P0}", transparency);
        }
        public bool CanApplyChange
        {
            get
            {
                // False after Escape, or when the value matches the initial one, e.g. moving 0.5
                // to 0.7 and back.
                return canApplyChange && oldTransparency != transparency;
            }
        }
        public float Transparency
        {
            get
            {
                return transparency;
            }
        }


        private void refImageTransparencySlider_ValueChanged(object sender, EventArgs e)
        {
            transparency = refImageTransparencySlider.Value / 100.0f;
            transparencyLabel.Text = string.Format("{0:P0}", transparency);
            // The override is the inverse of the slider value: 0.3 here becomes 0.7.
            UserInterface.GraphicsSceneContext.OverrideTransparencyForPreview = 1 - transparency;
            window.UpdateScenes(UserInterface.UpdateSceneType.Update, false, false);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Blocks applying even if the slider moved, then redraws with the preview list
                // emptied.
                canApplyChange = false;
                UserInterface.GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Clear();
                window.UpdateScenes(UserInterface.UpdateSceneType.Update, false, false);
            }
            else if (keyData == Keys.Enter)
            {
                UserInterface.GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Clear();
            }

            // The base handler still processes every key, Escape and Enter included.
            return base.ProcessDialogKey(keyData);
        }
    }
}
