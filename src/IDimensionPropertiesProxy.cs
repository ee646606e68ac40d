/*
 * Index-based access to the arrow length, width and style of dimension presentations, in nullable
 * number and string forms. Also exposes the settings, the style converter and the presentation
 * array. IsShowSize also hands back a default value through its out parameter.
 */
using OblaLio.Drawing;
using OblaLio.ModelInterface;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public interface IDimensionPropertiesProxy
    {
        double? GetArrowLength(int index);
        double? GetArrowWidth(int index);
        object GetArrowStyle(int index);
        string GetArrowLengthString(int index);
        string GetArrowWidthString(int index);
        IDetailSettings Settings
        {
            get;
        }
        bool IsShowSize(int index, out double defaultValue);
        MappedEnumConverter StyleConverter
        {
            get;
        }
        IDimensionPresentation[] DimensionPresentations
        {
            get;
        }
    }
}
