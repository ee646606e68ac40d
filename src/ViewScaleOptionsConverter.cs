/*
 * Maps the two ViewScaleOptions values, independent from sheet and linked to sheet, to resource
 * display strings.
 */
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Properties;

namespace OblaLio
{
  class ViewScaleOptionsConverter : MappedEnumConverter
  {
    public ViewScaleOptionsConverter()
    {
      AddMapping(ViewScaleOptions.IndependentFromSheet, Resources.IndependentFromSheet);
      AddMapping(ViewScaleOptions.LinkedToSheet, Resources.LinkedToSheet);
    }
  }
}
