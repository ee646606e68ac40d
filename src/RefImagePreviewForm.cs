/*
 * Runs a modal dialog for editing a reference image's list of transparent colour keys. The
 * constructor decodes the image bytes into a private Bitmap, hands the form to the
 * RefImagePreview, and feeds each incoming ARGB key to both the preview and the owner-drawn list.
 * The preview and the list stay in step by index, because add, delete and delete-all act on both.
 * The ColorInfo setters show or hide the readout of the pixel under the cursor. CanApplyChange
 * tells whether OK closed the dialog, and GetColorKeys reads the keys from the preview, not from
 * the list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// The advanced settings of reference images: shows the picture in a RefImagePreview, where the
    /// user zooms, pans and picks the colours to draw transparent. The list holds the picked colours
    /// in the preview's order, so an index deletes the same colour in both.
    /// </summary>
    public class RefImagePreviewForm : Form
    {
        /// <summary>
        /// Owned by the form and disposed in Dispose, so anyone holding PreviewImage must not
        /// dispose it or use it after the form is gone.
        /// </summary>
        private readonly Bitmap previewImage;
        private bool canApplyChange;

        public RefImagePreviewForm(int[] colorKeys, byte[] image, IWindowsFormsEditorService editorService)
        {
            InitializeComponent();
            // A copy of the decoded picture, so GetPixel works on any format and the stream can go.
            using (MemoryStream stream = new MemoryStream(image))
            using (Image decoded = Image.FromStream(stream))
            {
                previewImage = new Bitmap(decoded);
            }
            preview.Initialize(this);
            // Each key goes to the preview and the list in the same order, which keeps their
            // indexes aligned for deleteButton_Click.
            foreach (int colorKey in colorKeys)
            {
                Color color = Color.FromArgb(colorKey);
                preview.AddColor(color);
                AddColor(color);
            }
        }

        /// <summary>True once the user has closed the form with OK.</summary>
        public bool CanApplyChange
        {
            get { return canApplyChange; }
        }

        public Bitmap PreviewImage
        {
            get { return previewImage; }
        }

        /// <summary>The pixel under the cursor, as text and as a swatch.</summary>
        public string ColorInfoText
        {
            set { colorInfoLabel.Text = value; }
        }

        public Image ColorInfoImage
        {
            set { colorInfoPictureBox.Image = value; }
        }

        public bool ShowColorInfo
        {
            set { colorInfoLabel.Visible = colorInfoPictureBox.Visible = value; }
        }

        /// <summary>Lists a colour that the preview has taken as transparent.</summary>
        public void AddColor(Color color)
        {
            // Add returns the new item's index, so the newest colour ends up selected.
            colorList.SelectedIndex = colorList.Items.Add(color);
        }

        public int[] GetColorKeys()
        {
            return preview.GetColorKeys();
        }

        private void colorList_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color color = (Color)colorList.Items[e.Index];
                // The swatch is twice the item height wide. With ItemHeight 18 it is 36 by 14
                // pixels at (Left+2, Top+2).
                Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, e.Bounds.Height * 2, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                string text = string.Format("R:{0} G:{1} B:{2} A:{3}", color.R, color.G, color.B, color.A);
                // The text starts 4 pixels past the swatch, so at Left+42 for an 18-pixel item.
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }

        private void pickColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            preview.PickColor = pickColorCheckBox.Checked;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            int index = colorList.SelectedIndex;
            if (index >= 0)
            {
                preview.DeleteColor(index);
                colorList.Items.RemoveAt(index);
                // Keeps the selection on the item that moved into the gap, or on the new last
                // item. Removing the only item gives Min(0, -1) = -1, which clears the selection.
                colorList.SelectedIndex = Math.Min(index, colorList.Items.Count - 1);
            }
        }

        private void deleteAllButton_Click(object sender, EventArgs e)
        {
            preview.DeleteColorAll();
            colorList.Items.Clear();
        }

        private void zoomTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // The preview gets both the position and the track's maximum, which is 100 here.
            preview.SetZoom(zoomTrackBar.Value, zoomTrackBar.Maximum);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only OK sets this, so Cancel, Escape or the close box leave it false. OK's
            // DialogResult then closes the form.
            canApplyChange = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                previewImage.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.preview = new RefImagePreview();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.zoomTrackBar = new System.Windows.Forms.TrackBar();
            this.colorInfoPictureBox = new System.Windows.Forms.PictureBox();
            this.colorInfoLabel = new System.Windows.Forms.Label();
            this.colorsLabel = new System.Windows.Forms.Label();
            this.colorList = new System.Windows.Forms.ListBox();
            this.pickColorCheckBox = new System.Windows.Forms.CheckBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.deleteAllButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorInfoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // preview
            // 
            this.preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.preview.Location = new System.Drawing.Point(12, 12);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(320, 240);
            this.preview.TabIndex = 0;
            // 
            // zoomLabel
            // 
            this.zoomLabel.Location = new System.Drawing.Point(12, 262);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(45, 20);
            this.zoomLabel.TabIndex = 1;
            this.zoomLabel.Text = "Zoom:";
            this.zoomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zoomTrackBar
            // 
            this.zoomTrackBar.AutoSize = false;
            this.zoomTrackBar.Location = new System.Drawing.Point(57, 262);
            this.zoomTrackBar.Maximum = 100;
            this.zoomTrackBar.Name = "zoomTrackBar";
            this.zoomTrackBar.Size = new System.Drawing.Size(275, 24);
            this.zoomTrackBar.TabIndex = 2;
            this.zoomTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.zoomTrackBar.ValueChanged += new System.EventHandler(this.zoomTrackBar_ValueChanged);
            // 
            // colorInfoPictureBox
            // 
            this.colorInfoPictureBox.Location = new System.Drawing.Point(12, 294);
            this.colorInfoPictureBox.Name = "colorInfoPictureBox";
            this.colorInfoPictureBox.Size = new System.Drawing.Size(16, 16);
            this.colorInfoPictureBox.TabStop = false;
            this.colorInfoPictureBox.Visible = false;
            // 
            // colorInfoLabel
            // 
            this.colorInfoLabel.Location = new System.Drawing.Point(32, 292);
            this.colorInfoLabel.Name = "colorInfoLabel";
            this.colorInfoLabel.Size = new System.Drawing.Size(300, 20);
            this.colorInfoLabel.TabIndex = 3;
            this.colorInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.colorInfoLabel.Visible = false;
            // 
            // colorsLabel
            // 
            this.colorsLabel.Location = new System.Drawing.Point(344, 12);
            this.colorsLabel.Name = "colorsLabel";
            this.colorsLabel.Size = new System.Drawing.Size(180, 20);
            this.colorsLabel.TabIndex = 4;
            this.colorsLabel.Text = "Transparent colors:";
            // 
            // colorList
            // 
            this.colorList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorList.IntegralHeight = false;
            this.colorList.ItemHeight = 18;
            this.colorList.Location = new System.Drawing.Point(344, 34);
            this.colorList.Name = "colorList";
            this.colorList.Size = new System.Drawing.Size(180, 142);
            this.colorList.TabIndex = 5;
            this.colorList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.colorList_DrawItem);
            // 
            // pickColorCheckBox
            // 
            this.pickColorCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.pickColorCheckBox.Location = new System.Drawing.Point(344, 182);
            this.pickColorCheckBox.Name = "pickColorCheckBox";
            this.pickColorCheckBox.Size = new System.Drawing.Size(180, 24);
            this.pickColorCheckBox.TabIndex = 6;
            this.pickColorCheckBox.Text = "Pick Color";
            this.pickColorCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pickColorCheckBox.CheckedChanged += new System.EventHandler(this.pickColorCheckBox_CheckedChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(344, 212);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(87, 24);
            this.deleteButton.TabIndex = 7;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // deleteAllButton
            // 
            this.deleteAllButton.Location = new System.Drawing.Point(437, 212);
            this.deleteAllButton.Name = "deleteAllButton";
            this.deleteAllButton.Size = new System.Drawing.Size(87, 24);
            this.deleteAllButton.TabIndex = 8;
            this.deleteAllButton.Text = "Delete All";
            this.deleteAllButton.Click += new System.EventHandler(this.deleteAllButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(344, 288);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(87, 24);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(437, 288);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(87, 24);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            // 
            // RefImagePreviewForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(536, 324);
            this.Controls.Add(this.preview);
            this.Controls.Add(this.zoomLabel);
            this.Controls.Add(this.zoomTrackBar);
            this.Controls.Add(this.colorInfoPictureBox);
            this.Controls.Add(this.colorInfoLabel);
            this.Controls.Add(this.colorsLabel);
            this.Controls.Add(this.colorList);
            this.Controls.Add(this.pickColorCheckBox);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.deleteAllButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefImagePreviewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.RefImageAdvancedSettings;
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorInfoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private RefImagePreview preview;
        private Label zoomLabel;
        private TrackBar zoomTrackBar;
        private PictureBox colorInfoPictureBox;
        private Label colorInfoLabel;
        private Label colorsLabel;
        private ListBox colorList;
        private CheckBox pickColorCheckBox;
        private Button deleteButton;
        private Button deleteAllButton;
        private Button okButton;
        private Button cancelButton;
    }
}
