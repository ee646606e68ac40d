/*
 * Declares a context-taking value getter, a delegate returning a selection's column and row
 * bounds, and a two-option grid format enum.
 */
using System.Windows.Forms;
using OblaLio.Drawing;

namespace OblaLio
{
    public delegate object GetCommonValueDelegate<T>(T context);

    public delegate bool GetSelection(out int firtsColumn, out int firstRow, out int lastColumn, out int lastRow);

    public enum DefaultCarGridFormatOptions
    {
        Symmetric,
        LeftRight
    }
}
