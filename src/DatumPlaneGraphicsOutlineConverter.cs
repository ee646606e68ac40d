/*
 * Maps the two DatumPlaneGraphicsOutline values, NoOutline and Automatic, to resource display
 * strings for the datum outline property.
 */
using OblaLio;
using OblaLio.UICommands;
using OblaLio.Drawing;
using OblaLio.Properties;

namespace OblaLio
{
  class DatumPlaneGraphicsOutlineConverter : MappedEnumConverter
  {
    public DatumPlaneGraphicsOutlineConverter()
    {
      AddMapping(DatumPlaneGraphicsOutline.NoOutline, Resources.NoOutline);
      AddMapping(DatumPlaneGraphicsOutline.Automatic, Resources.Automatic);
    }
  }
}
