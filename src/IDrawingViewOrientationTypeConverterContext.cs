/*
 * Internal context for orientation, mirroring the alignment one. It supplies valid
 * DrawingViewOrientationType values, an orientation single determinant view and the current sheet.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OblaLio.Drawing;
using OblaLio.ModelInterface;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal interface IDrawingViewOrientationTypeConverterContext : IValidValuesProvider<DrawingViewOrientationType>
    {
        IDrawingView OrientationSingleDeterminantView
        {
            get;
        }
        IDrawingSheet CurrentSheet
        {
            get;
        }
    }
}
