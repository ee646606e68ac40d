/*
 * Draws a preview swatch for IColorHelper values in a property grid and offers no editing UI of
 * its own, since GetEditStyle returns None. When the helper carries a color material and an image
 * for it can be fetched at the row height, the image is centered on a gray background. Otherwise
 * the whole bounds are filled with the helper's plain color, and values of any other type paint
 * nothing.
 */
using System.Drawing;
using System.Drawing.Design;

namespace OblaLio
{
    public class ColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.None;
        }

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            IColorHelper helper = e.Value as IColorHelper;
            if (helper != null)
            {
                System.Drawing.Graphics g = e.Graphics;
                IColorMaterial mat = helper.ColorMaterial;
                if (mat != null && mat is IColorMaterial)
                {
                    Image matImage;
                    if (ColorMaterials.TryGetHyperShotMaterialImage(mat, e.Bounds.Height, out matImage))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        using (SolidBrush b = new SolidBrush(System.Drawing.Color.FromArgb(143, 143, 143)))
                        {
                            g.FillRectangle(b, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                        }

                        // Centers the image in the bounds: with bounds 20 wide at left 0 and an
                        // image 16 wide, the x offset is (20 - 16) / 2 = 2.
                        Rectangle r = new Rectangle(e.Bounds.Left + (e.Bounds.Width - matImage.Width) / 2, e.Bounds.Top + (e.Bounds.Height - matImage.Height) / 2, matImage.Width, matImage.Height - 1);
                        g.DrawImage(matImage, r, 0, 0, matImage.Height, matImage.Width, GraphicsUnit.Pixel);

                        return;
                    }
                }

                using (SolidBrush b = new SolidBrush(helper.Color))
                {
                    g.FillRectangle(b, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                }
            }
        }
    }
}
