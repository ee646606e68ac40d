/*
 * Formats x, y and z as one parenthesized length triple followed by one unit symbol.
 */
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Contains Point3D formatting functions for displaying values in property grid.
    /// </summary>
    public class Point3DFormat
    {
        public static string FormatPoint3DOrDirection(double x, double y, double z, OblaLio.Numeric.IUnits units)
        {
            // Symbol display is turned off on the CreateLocalCopy result rather than on units, so
            // each coordinate omits its own symbol.
            Units sharedUnits = units.CreateLocalCopy();
            sharedUnits.LengthProperties.SymbolDisplay = false;

            string xString = Length.Format(x, sharedUnits, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true, false);
            string yString = Length.Format(y, sharedUnits, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true, false);
            string zString = Length.Format(z, sharedUnits, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true, false);
            // The symbol from the caller's units is appended once after the parentheses.
            return string.Format("({0}, {1}, {2}) " + units.LengthProperties.Symbol, xString, yString, zString);
        }

        public Point3DFormat()
        {
        }
    }
}
