/*
 * Maps the two DatumPlaneGraphicsFill values, NoFill and Automatic, to resource display strings
 * for the datum fill property.
 */
using OblaLio;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio
{
  class DatumPlaneGraphicsFillConverter : MappedEnumConverter
  {
    public DatumPlaneGraphicsFillConverter()
    {
      AddMapping(DatumPlaneGraphicsFill.NoFill, Resources.NoFill);
      AddMapping(DatumPlaneGraphicsFill.Automatic, Resources.Automatic);
    }
  }
}
