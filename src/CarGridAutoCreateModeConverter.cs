/*
 * Maps each CarGridAutoCreateMode value to a resource display string, so the three modes show as
 * readable text wherever this converter is used.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Properties;

namespace OblaLio
{
  class CarGridAutoCreateModeConverter : MappedEnumConverter
  {
    public CarGridAutoCreateModeConverter()
    {
      AddMapping(CarGridAutoCreateMode.DoNotShow, Resources.CarGridDoNotShow);
      AddMapping(CarGridAutoCreateMode.OneDirection, Resources.CarGridOneDirection);
      AddMapping(CarGridAutoCreateMode.TwoDirections, Resources.CarGridTwoDirection);

    }
  }
}
