using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Shows the two cosmetic space types as model space and view space in the grid.
    /// </summary>
    class CosmeticSpaceTypeConverter : MappedEnumConverter
    {
        public CosmeticSpaceTypeConverter()
        {
            AddMapping(CosmeticSpaceType.ModelView, Resources.ModelSpace);
            AddMapping(CosmeticSpaceType.DrawingView, Resources.ViewSpace);
        }
    }
}
