/*
 * Internal context supplying valid drawing view alignment types, together with an alignment single
 * determinant view and the current sheet.
 */
namespace OblaLio
{
    internal interface IDrawingViewAlignmentTypeConverterContext : IValidValuesProvider<Drawing.DrawingViewAlignmentType>
    {
        Drawing.IDrawingView AlignmentSingleDeterminantView
        {
            get;
        }

        Drawing.IDrawingSheet CurrentSheet
        {
            get;
        }
    }
}
