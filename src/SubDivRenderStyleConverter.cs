using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Shows a subdivision body's display style, as the host gives it, as text. It offers no
    /// conversion from text, so the row is not typed into.
    /// </summary>
    public class SubDivRenderStyleConverter : TypeConverter
    {
    }
}
