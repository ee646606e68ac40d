namespace OblaLio
{
    partial class RefImageTransparencyDropDown
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.refImageTransparencySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.transparencyLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // refImageTransparencySlider
            // 
            this.refImageTransparencySlider.FocusCuesEnabled = false;
            this.refImageTransparencySlider.LabelVisible = false;
            this.refImageTransparencySlider.Location = new System.Drawing.Point(43, 0);
            this.refImageTransparencySlider.Name = "refImageTransparencySlider";
            this.refImageTransparencySlider.Size = new System.Drawing.Size(206, 20);
            this.refImageTransparencySlider.TabIndex = 0;
            this.refImageTransparencySlider.Text = "slider1";
            this.refImageTransparencySlider.Value = 0;
            this.refImageTransparencySlider.ValueChanged += new System.EventHandler(this.refImageTransparencySlider_ValueChanged);
            // 
            // transparencyLabel
            // 
            this.transparencyLabel.Location = new System.Drawing.Point(0, 0);
            this.transparencyLabel.Margin = new System.Windows.Forms.Padding(0);
            this.transparencyLabel.Name = "transparencyLabel";
            this.transparencyLabel.Size = new System.Drawing.Size(40, 20);
            this.transparencyLabel.TabIndex = 1;
            this.transparencyLabel.Text = "100%";
            this.transparencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RefImageTransparencyDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.transparencyLabel);
            this.Controls.Add(this.refImageTransparencySlider);
            this.Name = "RefImageTransparencyDropDown";
            this.Size = new System.Drawing.Size(249, 20);
            this.ResumeLayout(false);

        }
        #endregion
        private DevComponents.DotNetBar.Controls.Slider refImageTransparencySlider;
        private System.Windows.Forms.Label transparencyLabel;

    }
}
