/*
 * Lets the user pick a numbered tessellation quality preset or a custom entry with three
 * tolerances, writes the choice into a shared TessellationQualityProxy, and passes that proxy with
 * the body properties to ChangeBodyTessellationQualityCommand. OnLoad fills the list and text
 * boxes before it subscribes the change handlers, so filling them does not count as a user change.
 * The OK button and the Enter key run CheckSettings before applying. Double-clicking a preset
 * applies it directly. The OK button, a preset double-click and Cancel close the parent form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    public class TesselationQualityControl : UserControl
    {
        /// <summary>
        /// okButton_Click checks this flag, not CheckSettings' return value. CheckSettings clears
        /// it first; it is set only by a successful CheckSettings or by a preset double-click.
        /// </summary>
        internal bool CanUpdateQuality;
        /// <summary>
        /// Shared edit target. quality holds list index + 1, and a tolerance of -1 marks it as
        /// unset: OnLoad leaves that box blank, and CheckSettings writes -1 when a box is empty or
        /// fails to parse.
        /// </summary>
        internal TessellationQualityProxy tProxy;
        /// <summary>
        /// Passed only to the command in ApplySettings.
        /// </summary>
        internal NominalBodyPropertiesProxy bodyProperties;
        /// <summary>
        /// OnLoad clears this once it has filled the text boxes. SelectedIndexChanged refills them
        /// only while it is still true.
        /// </summary>
        internal bool setText = true;
        /// <summary>
        /// Set by list selections and text edits made after OnLoad's subscriptions. CheckSettings
        /// checks the custom fields only when it is true.
        /// </summary>
        internal bool qualityChanged = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ListBox qualityListBox;
        private System.Windows.Forms.Label surfaceTolLabel;
        private System.Windows.Forms.Label normalTolLabel;
        private System.Windows.Forms.Label maxEdgeLengthLabel;
        private System.Windows.Forms.TextBox surfaceTolTextBox;
        private System.Windows.Forms.TextBox normalTolTextBox;
        private System.Windows.Forms.TextBox maxEdgeLengthTextBox;
        private System.Windows.Forms.Label label1;

        public TesselationQualityControl(TessellationQualityProxy proxy, NominalBodyPropertiesProxy bodyProperties)
        {
            InitializeComponent(); 
            this.tProxy = proxy;
            this.bodyProperties = bodyProperties ;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The item at index i stands for quality i + 1, matching SelectedIndex + 1 in
            // SelectedIndexChanged. For example, quality 3 selects index 2.
            for (int i = Geometry.TessellationInfo.MinimumTessellationQuality ; i <= Geometry.TessellationInfo.MaximumTessellationQuality; ++i)
            {
                qualityListBox.Items.Add(i.ToString());
            }

            qualityListBox.Items.Add(UserInterface.Session.ImageQualityCustom);

            // A negative quality leaves no item selected.
            if (tProxy.quality >= 0)
            {
                qualityListBox.SelectedIndex = tProxy.quality - 1;
            }

            // The tolerance fields are editable only for the custom quality.
            if (tProxy.quality < Geometry.TessellationInfo.CustomTessellationQuality)
            {
                surfaceTolLabel.Enabled = false;
                surfaceTolTextBox.Enabled = false;
                normalTolLabel.Enabled = false;
                normalTolTextBox.Enabled = false;
                maxEdgeLengthLabel.Enabled = false;
                maxEdgeLengthTextBox.Enabled = false;
            }
                        


            // Cleared before SelectedIndexChanged is subscribed.
            setText = false;

            if (tProxy.surfaceTol > -1)
            {
                surfaceTolTextBox.Text = Numeric.Length.Format(tProxy.surfaceTol, Numeric.Units.Default, false);
            }
            if (tProxy.normalTol > -1)
            {
                // The stored normal tolerance goes through Angle.ToRadians before Angle.Format.
                normalTolTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(tProxy.normalTol), Numeric.Units.Default);
            }
            if (tProxy.maxEdgeLength > -1)
            {
                maxEdgeLengthTextBox.Text = Numeric.Length.Format(tProxy.maxEdgeLength, Numeric.Units.Default, false);
            }

            // Handlers are attached last, so setting SelectedIndex and Text above raises nothing
            // here and qualityChanged stays false.
            qualityListBox.DrawMode = DrawMode.OwnerDrawFixed ;
            qualityListBox.SelectedIndexChanged += new EventHandler(qualityListBox_SelectedIndexChanged);
            qualityListBox.DrawItem += new DrawItemEventHandler(qualityListBox_DrawItem);
            surfaceTolTextBox.TextChanged += new EventHandler(SurfaceTolTextBox_TextChanged);
            normalTolTextBox.TextChanged += new EventHandler(NormalTolTextBox_TextChanged);
            maxEdgeLengthTextBox.TextChanged += new EventHandler(MaxEdgeLengthTextBox_TextChanged);
        }         

        private void qualityListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            qualityChanged = true;
            tProxy.quality = qualityListBox.SelectedIndex + 1;         
            if (tProxy.quality == Geometry.TessellationInfo.CustomTessellationQuality)
            {                                
                surfaceTolLabel.Enabled = true;
                surfaceTolTextBox.Enabled = true;
                normalTolLabel.Enabled = true;
                normalTolTextBox.Enabled = true;
                maxEdgeLengthLabel.Enabled = true;
                maxEdgeLengthTextBox.Enabled = true;                

                if (setText)
                {
                    setText = false;
                    if (tProxy.surfaceTol > -1)
                    {
                        surfaceTolTextBox.Text = Numeric.Length.Format(tProxy.surfaceTol, Numeric.Units.Default, false);
                    }
                    if (tProxy.normalTol > -1)
                    {
                        normalTolTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(tProxy.normalTol), Numeric.Units.Default);
                    }
                    if (tProxy.maxEdgeLength > -1)
                    {
                        maxEdgeLengthTextBox.Text = Numeric.Length.Format(tProxy.maxEdgeLength, Numeric.Units.Default, false);
                    }
                }
            }
            else          
            {
                surfaceTolLabel.Enabled = false;
                surfaceTolTextBox.Enabled = false;
                normalTolLabel.Enabled = false;
                normalTolTextBox.Enabled = false;
                maxEdgeLengthLabel.Enabled = false;
                maxEdgeLengthTextBox.Enabled = false;
            }
        }       

        /// <summary>
        /// An edit to any of the three boxes makes CheckSettings parse all of them again.
        /// </summary>
        private void MaxEdgeLengthTextBox_TextChanged(object sender, EventArgs e)
        {
           qualityChanged = true;
        }

        private void NormalTolTextBox_TextChanged(object sender, EventArgs e)
        {
           qualityChanged = true;
        }

        private void SurfaceTolTextBox_TextChanged(object sender, EventArgs e)
        {
           qualityChanged = true;
        }

        private void qualityListBox_DoubleClick(object sender, EventArgs e)
        {
            // Only presets apply on double-click, without CheckSettings. On the custom item
            // nothing happens, so custom values must go through OK or Enter to be checked.
            if (tProxy.quality < Geometry.TessellationInfo.CustomTessellationQuality)
            {
                CanUpdateQuality = true;
                ApplySettings();
                Form dialog = (Form)this.Parent;
                dialog.Close();
            }
        }

        /// <summary>
        /// Enter is checked first. Returning true on a failed check consumes the key, so base
        /// processing never sees it. On success the settings are applied and the key goes on to the
        /// base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {    
            if (keyData == Keys.Return)
            {
                if (!CheckSettings())
                {
                    return true ;
                }
                ApplySettings();
            }
            return base.ProcessDialogKey(keyData);
        }          
  
        /// <summary>
        /// Checks the fields only when custom quality is selected and something changed; in any
        /// other case it succeeds without touching the tolerances. Parse writes straight into the
        /// proxy through out, so the proxy keeps the new values even when the check fails. An empty
        /// or unparsable box is cleared and its value set to -1.
        /// </summary>
        private bool CheckSettings()
        {
            CanUpdateQuality = false;
            if (tProxy.quality == Geometry.TessellationInfo.CustomTessellationQuality && qualityChanged)
            {
                if (surfaceTolTextBox.Text.Length == 0 || !Numeric.Length.Parse(surfaceTolTextBox.Text, Numeric.Units.Default, out tProxy.surfaceTol))
                {
                    surfaceTolTextBox.Text = "";
                    tProxy.surfaceTol = -1;

                }

                if (normalTolTextBox.Text.Length == 0 || !Numeric.Angle.Parse(normalTolTextBox.Text, out tProxy.normalTol, false))
                {
                    normalTolTextBox.Text = "";
                    tProxy.normalTol = -1;
                }

                if (maxEdgeLengthTextBox.Text.Length == 0 || !Numeric.Length.Parse(maxEdgeLengthTextBox.Text, Numeric.Units.Default, out tProxy.maxEdgeLength))
                {
                    maxEdgeLengthTextBox.Text = "";
                    tProxy.maxEdgeLength = -1;
                }

                // Runs before the negative check. It fails only when all three parsed to exactly
                // 0, for example "0", "0", "0". A set such as "0", "0", "1" passes on to the next
                // step.
                if (tProxy.surfaceTol == 0 && tProxy.normalTol == 0 && tProxy.maxEdgeLength == 0)
                {
                    MessageBox.Show(UserInterface.Session.TessellationZeroError);
                    return false;
                }

                // Names every field that is negative, whether blank, unparsable or a parsed
                // negative, joined by ", ". For example, a blank surface and a blank edge length
                // give the surface name, ", ", the edge name, a space, then
                // TessellationEmptyError.
                string errorMessage = "";
                if (tProxy.surfaceTol < 0)
                {
                    errorMessage = UserInterface.Session.TessellationSurfaceTolerance;
                }
                if (tProxy.normalTol < 0)
                {
                    if (errorMessage.Length > 0)
                    {
                        errorMessage += ", ";
                    }
                    errorMessage += UserInterface.Session.TessellationNoamrlTolerance;
                }
                if (tProxy.maxEdgeLength < 0)
                {
                    if (errorMessage.Length > 0)
                    {
                        errorMessage += ", ";
                    }
                    errorMessage += UserInterface.Session.TessellationMaxEdgelength;
                }

                if (errorMessage.Length > 0)
                {
                    errorMessage += String.Format(" {0}", UserInterface.Session.TessellationEmptyError);
                    MessageBox.Show(errorMessage);
                    return false;
                }
            }

            CanUpdateQuality = true;
            return true;
        }

        /// <summary>
        /// Reads the flag rather than the return value. Both end up the same, because CheckSettings
        /// sets the flag to true only just before it returns true.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            CheckSettings();
            if (CanUpdateQuality)
            {
                ApplySettings();
                Form dialog = (Form)this.Parent;
                // Without a parent form the settings are still applied; only the close is skipped.
                if (dialog != null)
                {
                    dialog.Close();
                }
            }            
        }

        /// <summary>
        /// Sends the proxy as it stands, including any values CheckSettings has just parsed into
        /// it.
        /// </summary>
        private void ApplySettings()
        {
            // update settings
            OblaLio.ChangeBodyTessellationQualityCommand.Execute(bodyProperties , tProxy);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Form dialog = (Form)this.Parent;
            if (dialog != null)
            {
                dialog.Close();
            }
        }   

        /// <summary>
        /// Owner-draw is switched on in OnLoad. Items at index 7 and later get a red text colour,
        /// or MistyRose when selected or hot.
        /// </summary>
        private void qualityListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            string text = ((ListBox)sender).Items[e.Index].ToString();

            Color txtColor;

            // apply appropriate coloring for the disabled, selected, or normal state
            if ((e.State & DrawItemState.Disabled) != 0 || (e.State & DrawItemState.Grayed) != 0)
                txtColor = SystemColors.ControlDark;
            else if ((e.State & DrawItemState.HotLight) != 0 || (e.State & DrawItemState.Selected) != 0)
                txtColor = e.Index >= 7 ? Color.MistyRose : SystemColors.HighlightText;
            else
                txtColor = e.Index >= 7 ? Color.Red : ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;

            // paint the text
            using (SolidBrush txtBrush = new SolidBrush(txtColor))
                e.Graphics.DrawString(text, e.Font, txtBrush, e.Bounds, StringFormat.GenericDefault);
            // Draws the focus cue after the text so the text does not paint over it.
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Frees the designer container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only the OK and Cancel clicks and the list double-click are wired here;
        /// OnLoad attaches the selection, draw and text handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.qualityListBox = new System.Windows.Forms.ListBox();
            this.surfaceTolLabel = new System.Windows.Forms.Label();
            this.normalTolLabel = new System.Windows.Forms.Label();
            this.maxEdgeLengthLabel = new System.Windows.Forms.Label();
            this.surfaceTolTextBox = new System.Windows.Forms.TextBox();
            this.normalTolTextBox = new System.Windows.Forms.TextBox();
            this.maxEdgeLengthTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(50, 278);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(131, 278);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // qualityListBox
            // 
            this.qualityListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.qualityListBox.FormattingEnabled = true;
            this.qualityListBox.Location = new System.Drawing.Point(3, 3);
            this.qualityListBox.Name = "qualityListBox";
            this.qualityListBox.Size = new System.Drawing.Size(203, 158);
            this.qualityListBox.TabIndex = 0;
            this.qualityListBox.DoubleClick += new System.EventHandler(this.qualityListBox_DoubleClick);
            // 
            // surfaceTolLabel
            // 
            this.surfaceTolLabel.AutoSize = true;
            this.surfaceTolLabel.Location = new System.Drawing.Point(8, 195);
            this.surfaceTolLabel.Name = "surfaceTolLabel";
            this.surfaceTolLabel.Size = new System.Drawing.Size(94, 13);
            this.surfaceTolLabel.TabIndex = 2;
            this.surfaceTolLabel.Text = "Surface tolerance:";
            // 
            // normalTolLabel
            // 
            this.normalTolLabel.AutoSize = true;
            this.normalTolLabel.Location = new System.Drawing.Point(7, 221);
            this.normalTolLabel.Name = "normalTolLabel";
            this.normalTolLabel.Size = new System.Drawing.Size(90, 13);
            this.normalTolLabel.TabIndex = 4;
            this.normalTolLabel.Text = "Normal tolerance:";
            // 
            // maxEdgeLengthLabel
            // 
            this.maxEdgeLengthLabel.AutoSize = true;
            this.maxEdgeLengthLabel.Location = new System.Drawing.Point(8, 247);
            this.maxEdgeLengthLabel.Name = "maxEdgeLengthLabel";
            this.maxEdgeLengthLabel.Size = new System.Drawing.Size(89, 13);
            this.maxEdgeLengthLabel.TabIndex = 6;
            this.maxEdgeLengthLabel.Text = "Max edge length:";
            // 
            // surfaceTolTextBox
            // 
            this.surfaceTolTextBox.Location = new System.Drawing.Point(110, 192);
            this.surfaceTolTextBox.Name = "surfaceTolTextBox";
            this.surfaceTolTextBox.Size = new System.Drawing.Size(90, 20);
            this.surfaceTolTextBox.TabIndex = 3;
            // 
            // normalTolTextBox
            // 
            this.normalTolTextBox.Location = new System.Drawing.Point(110, 218);
            this.normalTolTextBox.Name = "normalTolTextBox";
            this.normalTolTextBox.Size = new System.Drawing.Size(90, 20);
            this.normalTolTextBox.TabIndex = 5;
            // 
            // maxEdgeLengthTextBox
            // 
            this.maxEdgeLengthTextBox.Location = new System.Drawing.Point(110, 244);
            this.maxEdgeLengthTextBox.Name = "maxEdgeLengthTextBox";
            this.maxEdgeLengthTextBox.Size = new System.Drawing.Size(90, 20);
            this.maxEdgeLengthTextBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Custom tessellation settings";
            // 
            // TesselationQualityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maxEdgeLengthTextBox);
            this.Controls.Add(this.normalTolTextBox);
            this.Controls.Add(this.surfaceTolTextBox);
            this.Controls.Add(this.maxEdgeLengthLabel);
            this.Controls.Add(this.normalTolLabel);
            this.Controls.Add(this.surfaceTolLabel);
            this.Controls.Add(this.qualityListBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "TesselationQualityControl";
            this.Size = new System.Drawing.Size(209, 304);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
