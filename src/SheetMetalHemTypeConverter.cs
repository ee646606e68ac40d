/*
 * Maps the four hem types to resource-string labels. A hem type without a mapping receives no
 * label from this converter.
 */
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class SheetMetalHemTypeConverter : MappedEnumConverter
    {
        public SheetMetalHemTypeConverter()
        {
            AddMapping(SheetMetalHemType.SimpleHem, Resources.HemSimple);
            AddMapping(SheetMetalHemType.UBendHem, Resources.HemUBend);
            AddMapping(SheetMetalHemType.TeardropHem, Resources.HemTeardrop);
            AddMapping(SheetMetalHemType.Rolled, Resources.HemRolled);
        }
    }
}
