using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Shows the two cosmetic space types as model space and view space in the grid.
    /// </summary>
    class CosmeticSpaceTypeConverter : MappedEnumConverter
    {
        /// <summary>The texts the block instances' space drop-down lists and reads back.</summary>
        public static string ModelSpaceString => Resources.ModelSpace;

        public static string ViewSpaceString => Resources.ViewSpace;

        public CosmeticSpaceTypeConverter()
        {
            AddMapping(CosmeticSpaceType.ModelView, Resources.ModelSpace);
            AddMapping(CosmeticSpaceType.DrawingView, Resources.ViewSpace);
        }
    }
}
