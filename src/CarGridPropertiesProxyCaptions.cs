using OblaLio.Properties;

namespace OblaLio
{
    // Also used by tables, car grids: merged by the lead. The three captions of
    // CarGridPropertiesProxy (CarGridPropertiesProxy.cs, of the tables and car grids family) that
    // the drawing-view and section-arrow rows share, until that file is built; this file goes then.
    public class CarGridPropertiesProxy
    {
        public static string DescriptionLabelString
        {
            get
            {
                return Resources.DescriptionLabelString;
            }
        }

        public static string ShowCarGridDescriptionString
        {
            get
            {
                return Resources.ShowCarGridDescription;
            }
        }

        public static string CarGridDisplayString
        {
            get
            {
                return Resources.CarGridDisplay;
            }
        }
    }
}
