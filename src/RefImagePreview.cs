/*
 * Displays the host form's preview image inside a user control, scaled to fit or zoomed up to 16
 * times, pannable by dragging, with a list of picked colors drawn as transparent. Initialize must
 * run first: it copies the image and view sizes, sets the fit zoom, and builds destRect, the
 * screen rectangle OnPaint draws into. Resizing, SetZoom, dragging and releasing the mouse all
 * recompute destRect from the centered origin x0/y0 plus a pan offset. That offset is clamped so
 * no gap opens at an edge the image overflows. Pointer moves report the pixel color to the host,
 * and left clicks in pick mode add colors to this control's list and to the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OblaLio.Commands;

namespace OblaLio
{
    public class RefImagePreview : UserControl
    {
        /// <summary>
        /// Cursors and swatch images are static and are loaded from embedded resources only by the
        /// first instance; later instances reuse them.
        /// </summary>
        public RefImagePreview()
        {
            this.InitializeComponent();
            if (cursorHand==null)
            {
                cursorHand = new Cursor(
                    this.GetType().Assembly.GetManifestResourceStream(
                    "OblaLio.Resources.CursorHand.cur")
                    );
                cursorHandDrag = new Cursor(
                    this.GetType().Assembly.GetManifestResourceStream(
                    "OblaLio.Resources.CursorHandDrag.cur")
                    );
                cursorColorPick = new Cursor(
                    this.GetType().Assembly.GetManifestResourceStream(
                    "OblaLio.Resources.CursorColorPick.cur")
                    );
                colorImage = Image.FromStream(
                    this.GetType().Assembly.GetManifestResourceStream(
                    "OblaLio.Resources.Color.png")
                    );
                back = Image.FromStream(
                    this.GetType().Assembly.GetManifestResourceStream(
                    "OblaLio.Resources.Back.png")
                    );
            }
        }

        /// <summary>
        /// Must be called before the control paints or handles the mouse, since most handlers read
        /// host. The fit zoom becomes both the current zoom and minZoom, the low end of SetZoom's
        /// range.
        /// </summary>
        public void Initialize(RefImagePreviewForm host)
        {
            this.host = host;
            imageWidth = host.PreviewImage.Width;
            imageHeight = host.PreviewImage.Height;
            imageSize = host.PreviewImage.Size;
            viewWidth = Width;
            viewHeight = Height;
            zoom = minZoom = GetZoomToFit(Size,imageSize);
            UpdatePreviewImageInfo();
        }

        /// <summary>
        /// Adds without checking for duplicates, unlike the pick path in OnMouseUp.
        /// </summary>
        public void AddColor(Color color)
        {
            colors.Add(color);
        }

        /// <summary>
        /// Returns the picked colors as ARGB integers in list order, so index 0 is the color used
        /// as the transparency key.
        /// </summary>
        public int[] GetColorKeys()
        {
            int[] colorKeys = new int[colors.Count];
            int i = 0;
            foreach (Color color in colors)
                colorKeys[i++] = color.ToArgb();
            return colorKeys;
        }

        /// <summary>
        /// Returns the scale that fits the whole image in the view, capped at 1 so images smaller
        /// than the view are not enlarged. Each branch picks either W/w (width limits) or H/h
        /// (height limits) by comparing image and view aspect ratios. Example: a 400x200 image in
        /// the 285x192 view is wider than tall, the view is not taller than wide, and h/w = 0.5 is
        /// below 192/285 ≈ 0.674, so zoom = 285/400 = 0.7125, giving 285x142.5.
        /// </summary>
        private double GetZoomToFit(Size viewSize, Size imageSize)
        {
            double zoom;
            double w = imageSize.Width;
            double h = imageSize.Height;
            double H = viewSize.Height;
            double W = viewSize.Width;
            double w_flush, h_flush;
            if (w > h)
            {
                if (H > W)
                {
                    w_flush = W;
                    h_flush = w;
                }
                else
                {
                    double r = H / W;
                    if (h / w < r)
                    {
                        w_flush = W;
                        h_flush = w;
                    }
                    else
                    {
                        w_flush = H;
                        h_flush = h;
                    }
                }
            }
            else
            {
                if (W > H)
                {
                    w_flush = H;
                    h_flush = h;
                }
                else
                {
                    double r = W / H;
                    if (w / h < r)
                    {
                        w_flush = H;
                        h_flush = h;
                    }
                    else
                    {
                        w_flush = W;
                        h_flush = w;
                    }
                }
            }
            zoom = w_flush / h_flush;
            if (zoom > 1) zoom = 1;
            return zoom;
        }

        /// <summary>
        /// Rebuilds the scaled size, centered origin and destRect for the current zoom and clamps
        /// the pan offset. When the image is narrower than the view the offset is forced to 0,
        /// keeping it centered; otherwise it is limited to [x0, -x0]. Example: width 400 in a 285
        /// view gives x0 = -57.5, so offsetX stays between -57.5 and 57.5 and the image edges never
        /// pull inside the view.
        /// </summary>
        private void UpdatePreviewImageInfo()
        {
            width = imageWidth * zoom;
            height = imageHeight * zoom;
            // Dragging is only possible when the scaled image overflows the view in at least one
            // direction.
            canDrag = width > viewWidth || height > viewHeight;
            x0 = ((double)viewWidth - width) / 2;
            y0 = ((double)viewHeight - height) / 2;

            double x = x0 + offsetX;
            if (x > 0)
            {
                offsetX -= x;
                if (offsetX < 0) offsetX = 0;
            }
            else
            {
                if (x + width < viewWidth)
                {
                    offsetX = viewWidth - (x0 + width);
                    if (offsetX > 0) offsetX = 0;
                }
            }
            double y = y0 + offsetY;
            if (y > 0)
            {
                offsetY -= y;
                if (offsetY < 0) offsetY = 0;
            }
            else
            {
                if (y + height < viewHeight)
                {
                    offsetY = viewHeight - (y0 + height);
                    if (offsetY > 0) offsetY = 0;
                }
            }

            // Rounds half away from zero, so -2.5 becomes -3 just as 2.5 becomes 3; the same
            // expression is repeated wherever destRect or the pixel mapping is rebuilt.
            int x1 = (x0 + offsetX > 0) ? (int)(x0 + offsetX + 0.5) : (int)(x0 + offsetX - 0.5);
            int y1 = (y0 + offsetY > 0) ? (int)(y0 + offsetY + 0.5) : (int)(y0 + offsetY - 0.5);
            int w = (int)(width + 0.5);
            int h = (int)(height + 0.5);
            destRect = new Rectangle(x1, y1, w, h);
        }

        /// <summary>
        /// host is null until Initialize, so earlier resizes are ignored. Any zoom chosen through
        /// SetZoom is dropped here and the image returns to the fit zoom.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (host != null)
            {
                viewWidth = this.Width;
                viewHeight = this.Height;
                zoom = minZoom = GetZoomToFit(this.Size, imageSize);
                UpdatePreviewImageInfo();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (host != null && host.PreviewImage != null)
            {
                // The first picked color becomes the color key; every later color is remapped to
                // that first color.
                ImageAttributes attr = new ImageAttributes();

                if (colors.Count > 0)
                {
                    attr.SetColorKey(colors[0], colors[0]);
                }

                if (colors.Count > 1)
                {
                    ColorMap[] colorMapArray = new ColorMap[colors.Count - 1];
                    for (int i = 0; i < colors.Count - 1; i++)
                    {
                        colorMapArray[i] = new ColorMap();
                        colorMapArray[i].OldColor = colors[i + 1];
                        colorMapArray[i].NewColor = colors[0];
                    }
                    attr.SetRemapTable(colorMapArray);
                }

                // Nearest-neighbor sampling keeps magnified pixels as sharp blocks instead of
                // blending neighbors.
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                e.Graphics.DrawImage(host.PreviewImage, destRect,
                    0, 0, imageWidth, imageHeight,
                    GraphicsUnit.Pixel, attr);

            }
        }

        /// <summary>
        /// Dragging starts with any button outside pick mode, or with the middle button in pick
        /// mode, and only when the image overflows. The button is stored so OnMouseUp can tell a
        /// pick click from a drag release.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseDownPointX = e.Location.X;
            mouseDownPointY = e.Location.Y;
            if (!pickColor || e.Button == MouseButtons.Middle)
            {
                if (canDrag)
                {
                    drag = true;
                    Cursor.Current = cursorHandDrag;
                }
            }
            mouseDownButtons = e.Button;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Without a drag, the pointer is mapped back to an image pixel by undoing the origin
            // and zoom, adding 0.5 before truncating.
            if (!drag)
            {
                int x1 = (x0 + offsetX > 0) ? (int)(x0 + offsetX + 0.5) : (int)(x0 + offsetX - 0.5);
                int y1 = (y0 + offsetY > 0) ? (int)(y0 + offsetY + 0.5) : (int)(y0 + offsetY - 0.5);
                int x = (int)((e.Location.X - x1) / zoom + 0.5);
                int y = (int)((e.Location.Y - y1) / zoom + 0.5);
                if (x >= 0 && x < imageWidth && y >= 0 && y < imageHeight)
                {
                    Color color = host.PreviewImage.GetPixel(x, y);
                    // A trailing asterisk marks a color already in the picked list.
                    if (colors.Contains(color))
                        host.ColorInfoText = string.Format(" R:{0} G:{1} B:{2} A:{3} *", color.R, color.G, color.B, color.A);
                    else
                        host.ColorInfoText = string.Format(" R:{0} G:{1} B:{2} A:{3}", color.R, color.G, color.B, color.A);

                    // The swatch is drawn into the shared static colorImage: the back image first,
                    // so a translucent color shows it through the fill, then a black border.
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(colorImage))
                    {
                        g.DrawImage(back, new Point(0, 0));
                        using (SolidBrush brush = new SolidBrush(color))
                        {
                            g.FillRectangle(brush, 0, 0, colorImage.Width - 1, colorImage.Height - 1);
                        }
                        g.DrawRectangle(Pens.Black, 0, 0, colorImage.Width - 1, colorImage.Height - 1);
                    }
                    host.ColorInfoImage = colorImage;
                    host.ShowColorInfo = true;
                    return;
                }
                else
                {
                    host.ColorInfoText = string.Empty;
                    host.ColorInfoImage = null;
                    host.ShowColorInfo = false;
                    return;
                }
            }
            // During a drag only deltaX/deltaY change; the committed offset is left alone until
            // OnMouseUp adds the delta to it.
            deltaX = e.Location.X - mouseDownPointX;
            deltaY = e.Location.Y - mouseDownPointY;
            double left = this.x0 + offsetX + deltaX;
            // When the drag would open a gap at the left or right edge, the delta is clamped and
            // the anchor moves with the pointer, so reversing direction moves the image at once.
            // Example: x0+offsetX = -20 and the pointer moves 30 right, so left = 10, deltaX
            // becomes 20 and the anchor becomes pointer minus 20.
            if (left > 0)
            {
                deltaX -= left;
                if (deltaX < 0) deltaX = 0;
                mouseDownPointX = e.Location.X - deltaX;
            }
            else
            {
                if (left + width < viewWidth)
                {
                    deltaX = viewWidth - (this.x0 + offsetX + width);
                    if (deltaX > 0) deltaX = 0;
                    mouseDownPointX = e.Location.X - deltaX;
                }
            }
            // Same clamping as the horizontal case, for the top and bottom edges.
            double top = this.y0 + offsetY + deltaY;
            if (top > 0)
            {
                deltaY -= top;
                if (deltaY < 0) deltaY = 0;
                mouseDownPointY = e.Location.Y - deltaY;
            }
            else
            {

                if (top + height < viewHeight)
                {
                    deltaY = viewHeight - (this.y0 + offsetY + height);
                    if (deltaY > 0) deltaY = 0;
                    mouseDownPointY = e.Location.Y - deltaY;
                }
            }

            int destX = (this.x0 + offsetX + deltaX > 0) ? (int)(this.x0 + offsetX + deltaX + 0.5) : (int)(this.x0 + offsetX + deltaX - 0.5);
            int destY = (this.y0 + offsetY + deltaY > 0) ? (int)(this.y0 + offsetY + deltaY + 0.5) : (int)(this.y0 + offsetY + deltaY - 0.5);
            int w = (int)(width + 0.5);
            int h = (int)(height + 0.5);
            destRect = new Rectangle(destX, destY, w, h);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // In pick mode a left click adds the pixel under the pointer, using the same mapping
            // as OnMouseMove. Fully transparent pixels and colors already in the list are skipped.
            if (pickColor && mouseDownButtons == MouseButtons.Left)
            {
                int x1 = (x0 + offsetX > 0) ? (int)(x0 + offsetX + 0.5) : (int)(x0 + offsetX - 0.5);
                int y1 = (y0 + offsetY > 0) ? (int)(y0 + offsetY + 0.5) : (int)(y0 + offsetY - 0.5);
                int x = (int)((e.Location.X - x1) / zoom + 0.5);
                int y = (int)((e.Location.Y - y1) / zoom + 0.5);

                if (x >= 0 && x < imageWidth && y >= 0 && y < imageHeight)
                {
                    Color color = host.PreviewImage.GetPixel(x, y);
                    if (color.A > 0 && !colors.Contains(color))
                    {
                        colors.Add(color);
                        host.AddColor(color);
                        Invalidate();
                    }
                }
            }
            else
            {
                // Any other release commits the pending delta into the offset and rebuilds
                // destRect; since the delta was clamped during moves, the offset stays in range.
                if (canDrag)
                {
                    offsetX += deltaX;
                    offsetY += deltaY;
                    deltaX = deltaY = 0;
                    int x1 = (x0 + offsetX > 0) ? (int)(x0 + offsetX + 0.5) : (int)(x0 + offsetX - 0.5);
                    int y1 = (y0 + offsetY > 0) ? (int)(y0 + offsetY + 0.5) : (int)(y0 + offsetY - 0.5);
                    int w = (int)(width + 0.5);
                    int h = (int)(height + 0.5);
                    destRect = new Rectangle(x1, y1, w, h);
                    drag = false;
                }
            }
        }

        /// <summary>
        /// Clears the drag flag when capture is lost; the pending delta is not added to the offset
        /// here.
        /// </summary>
        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            drag = false;
        }

        /// <summary>
        /// Assumes Initialize has already set host.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            host.ColorInfoText = string.Empty;
            host.ColorInfoImage = null;
            host.ShowColorInfo = false;
        }

        /// <summary>
        /// The getter overrides the stored cursor whenever pick mode or canDrag applies, with pick
        /// mode taking priority; the drag cursor is returned only when drag is set and canDrag is
        /// not.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                Cursor cursor = base.Cursor;
                if (pickColor)
                {
                    cursor = cursorColorPick;
                }
                else if (canDrag)
                {
                    cursor = cursorHand;
                }
                else
                {
                    if (drag)
                    {
                        cursor = cursorHandDrag;
                    }
                }
                return cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        /// <summary>
        /// Maps a slider position linearly from minZoom (value 0) to maxZoom (value equal to
        /// zoomMaxValue). Example: minZoom 0.5 and position 50 of 100 give 0.5*0.5 + 16*0.5 = 8.25.
        /// </summary>
        public void SetZoom(int zoomValue, int zoomMaxValue)
        {
            double zoomRatio = (double)zoomValue / zoomMaxValue;
            double oldZoom = zoom;
            zoom = minZoom * (1 - zoomRatio) + maxZoom * zoomRatio;
            // Scaling the offset by the zoom ratio keeps the image point under the view center in
            // place, before clamping.
            double ratio = zoom / oldZoom;
            offsetX *= ratio;
            offsetY *= ratio;

            // The steps below repeat UpdatePreviewImageInfo, followed by a repaint.
            width = imageWidth * zoom;
            height = imageHeight * zoom;
            canDrag = width > viewWidth || height > viewHeight;
            x0 = ((double)viewWidth - width) / 2;
            y0 = ((double)viewHeight - height) / 2;

            double x = x0 + offsetX;
            if (x > 0)
            {
                offsetX -= x;
                if (offsetX < 0) offsetX = 0;
            }
            else
            {
                if (x + width < viewWidth)
                {
                    offsetX = viewWidth - (x0 + width);
                    if (offsetX > 0) offsetX = 0;
                }
            }
            double y = y0 + offsetY;
            if (y > 0)
            {
                offsetY -= y;
                if (offsetY < 0) offsetY = 0;
            }
            else
            {
                if (y + height < viewHeight)
                {
                    offsetY = viewHeight - (y0 + height);
                    if (offsetY > 0) offsetY = 0;
                }
            }

            int x1 = (x0 + offsetX > 0) ? (int)(x0 + offsetX + 0.5) : (int)(x0 + offsetX - 0.5);
            int y1 = (y0 + offsetY > 0) ? (int)(y0 + offsetY + 0.5) : (int)(y0 + offsetY - 0.5);
            int w = (int)(width + 0.5);
            int h = (int)(height + 0.5);
            destRect = new Rectangle(x1, y1, w, h);
            Invalidate();
        }

        /// <summary>
        /// Changing the mode only changes the cursor the getter reports and how mouse buttons are
        /// handled; nothing is repainted.
        /// </summary>
        public bool PickColor
        {
            get { return pickColor; }
            set
            {
                if (pickColor != value)
                {
                    pickColor = value;
                }
            }
        }

        /// <summary>
        /// i indexes the picked list in the same order as GetColorKeys; removing index 0 makes the
        /// next color the transparency key. Out-of-range indexes are ignored.
        /// </summary>
        public void DeleteColor(int i)
        {
            if (i >= 0 && i < colors.Count)
            {
                colors.RemoveAt(i);
                Invalidate();
            }
        }

        public void DeleteColorAll()
        {
            colors.Clear();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Double buffering paints through an off-screen buffer; 285x192 is only the starting size
        /// before layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "RefImagePreview";
            this.Size = new System.Drawing.Size(285, 192);
            this.ResumeLayout(false);
        }

        private RefImagePreviewForm host;
        /// <summary>
        /// Committed pan, in screen pixels, of the image center from the view center; kept within
        /// [x0, -x0] and [y0, -y0] when the image overflows that direction, else 0.
        /// </summary>
        private double offsetX = 0;
        private double offsetY = 0;
        /// <summary>
        /// Pending drag displacement, added to the offset on mouse release.
        /// </summary>
        private double deltaX = 0;
        private double deltaY = 0;
        private MouseButtons mouseDownButtons;
        /// <summary>
        /// Drag anchor, moved during clamping so later deltas restart from the edge.
        /// </summary>
        private double mouseDownPointX = 0;
        private double mouseDownPointY = 0;

        private Size imageSize;
        private int imageWidth;
        private int imageHeight;
        private int viewWidth;
        private int viewHeight;
        /// <summary>
        /// minZoom is replaced by the fit zoom in Initialize and OnResize; maxZoom is the top of
        /// SetZoom's range.
        /// </summary>
        private double minZoom = 1;
        private double maxZoom = 16;
        private double zoom = 1;
        /// <summary>
        /// Picked colors; index 0 is the transparency key and later ones are remapped to it when
        /// painting.
        /// </summary>
        private List<Color> colors = new List<Color>();

        /// <summary>
        /// Scaled image size and the top-left corner that would center it; x0 and y0 are negative
        /// when the image overflows.
        /// </summary>
        private double width;
        private double height;
        private double x0;
        private double y0;
        /// <summary>
        /// Screen rectangle OnPaint draws into, rebuilt after every zoom, resize and pan change.
        /// </summary>
        private Rectangle destRect;

        private bool pickColor;
        private bool canDrag;
        private bool drag;

        /// <summary>
        /// Shared by all instances and loaded once in the constructor.
        /// </summary>
        private static Cursor cursorHand;
        private static Cursor cursorHandDrag;
        private static Cursor cursorColorPick;

        /// <summary>
        /// colorImage is redrawn on each pointer move over the image and handed to the host as the
        /// swatch, so all instances share one bitmap.
        /// </summary>
        private static Image colorImage;
        private static Image back;

        private IContainer components = null;
    }
}
