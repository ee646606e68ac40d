// Stand-in for the CAD host's units and number formatting (OblaLio.Numeric): a length unit with a
// symbol and a precision, and the formatting of lengths given in metres.
using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    public interface IUnits
    {
        LengthProperties LengthProperties { get; }

        /// <summary>Length units per metre (1000 for millimetres).</summary>
        double LengthFactor { get; }

        Units CreateLocalCopy();
    }

    public class LengthProperties
    {
        public LengthProperties(string symbol, double metersPerUnit, int decimals)
        {
            Symbol = symbol;
            MetersPerUnit = metersPerUnit;
            Decimals = decimals;
            SymbolDisplay = true;
        }

        public string Symbol { get; set; }

        /// <summary>Whether a formatted length ends with the symbol.</summary>
        public bool SymbolDisplay { get; set; }

        public double MetersPerUnit { get; set; }

        public int Decimals { get; set; }
    }

    public class Units : IUnits
    {
        public Units(string symbol, double metersPerUnit, int decimals)
        {
            LengthProperties = new LengthProperties(symbol, metersPerUnit, decimals);
        }

        /// <summary>Millimetres with two decimals.</summary>
        public static Units Default
        {
            get { return new Units("mm", 0.001, 2); }
        }

        public LengthProperties LengthProperties { get; private set; }

        public double LengthFactor
        {
            get { return 1 / LengthProperties.MetersPerUnit; }
        }

        /// <summary>Makes these units those of a length to the power, such as mm^4 for 4, and returns them.</summary>
        public Units RaiseToPower(int power)
        {
            if (power != 1)
                LengthProperties.Symbol += "^" + power;
            LengthProperties.MetersPerUnit = Math.Pow(LengthProperties.MetersPerUnit, power);
            return this;
        }

        public Units CreateLocalCopy()
        {
            var copy = new Units(LengthProperties.Symbol, LengthProperties.MetersPerUnit, LengthProperties.Decimals);
            copy.LengthProperties.SymbolDisplay = LengthProperties.SymbolDisplay;
            return copy;
        }
    }

    public static class Length
    {
        [Flags]
        public enum FormatOptions
        {
            Default = 0,
            AllowNegative = 1,
            DefaultAllowNegative = AllowNegative
        }

        /// <summary>A length in metres, rounded to the units' decimals, localized, with the symbol after a space.</summary>
        public static string Format(double meters, IUnits units, bool showPlus)
        {
            return Format(meters, units, FormatOptions.Default, showPlus, true, null, true, true, true);
        }

        /// <summary>
        /// Formats a length given in metres in the units' length unit: rounded to the units'
        /// decimals when round is set (else with the fixed format, or in full), with trailing zeros
        /// trimmed, in the current culture when localize is set (else invariant), with a leading
        /// plus sign for positive values when showPlus is set, and with the symbol when the units
        /// display it. Negative values lose their sign unless the options allow it.
        /// </summary>
        public static string Format(double meters, IUnits units, FormatOptions options, bool showPlus, bool round,
            string fixedFormat, bool trimZeros, bool localize, bool spaceBeforeSymbol)
        {
            LengthProperties length = units.LengthProperties;
            double value = meters / length.MetersPerUnit;
            if ((options & FormatOptions.AllowNegative) == 0)
                value = Math.Abs(value);
            CultureInfo culture = localize ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
            string format = round ? "F" + length.Decimals : (fixedFormat ?? "R");
            string text = value.ToString(format, culture);
            string separator = culture.NumberFormat.NumberDecimalSeparator;
            if (trimZeros && text.Contains(separator) && text.IndexOf('E') < 0)
                text = text.TrimEnd('0').TrimEnd(separator.ToCharArray());
            if (text == "-0")
                text = "0";
            if (showPlus && value > 0)
                text = "+" + text;
            if (length.SymbolDisplay)
                text += (spaceBeforeSymbol ? " " : string.Empty) + length.Symbol;
            return text;
        }

        /// <summary>Reads a number in the units' length unit, with or without its symbol, as metres.</summary>
        public static bool Parse(string text, IUnits units, out double meters)
        {
            return ParsePowerofLength(text, units, 1, out meters);
        }

        /// <summary>A length in the owner's units, rounded, as the grid shows it.</summary>
        public static string Format(double meters, IHasUnits owner, FormatOptions options)
        {
            return Format(meters, owner.Units, options, false, true, null, true, true, false);
        }

        /// <summary>Reads a number in the owner's units, with or without their symbol, as metres.</summary>
        public static bool Parse(string text, IHasUnits owner, out double meters)
        {
            return ParsePowerofLength(text, owner.Units, 1, out meters);
        }

        /// <summary>Reads a number in the units to the power (mm^2 for 2), with or without the symbol, as metres to that power.</summary>
        public static bool ParsePowerofLength(string text, IUnits units, int power, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            LengthProperties length = units.CreateLocalCopy().RaiseToPower(power).LengthProperties;
            text = text.Trim();
            if (text.EndsWith(length.Symbol, StringComparison.Ordinal))
                text = text.Substring(0, text.Length - length.Symbol.Length).Trim();
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return false;
            value = number * length.MetersPerUnit;
            return true;
        }
    }

    /// <summary>Angles in degrees, shown with the units' decimals and a degree sign.</summary>
    public static class Angle
    {
        public static string Format(double degrees, IUnits units)
        {
            string text = Math.Round(degrees, units.LengthProperties.Decimals).ToString(CultureInfo.CurrentCulture);
            return text + "°";
        }

        /// <summary>Reads degrees, with or without "°", "deg" or "degrees" after the number.</summary>
        public static bool Parse(string text, out double degrees)
        {
            degrees = 0;
            if (text == null)
                return false;
            text = text.Trim();
            foreach (string unit in new[] { "°", "degrees", "deg" })
            {
                if (text.EndsWith(unit, StringComparison.OrdinalIgnoreCase))
                {
                    text = text.Substring(0, text.Length - unit.Length).Trim();
                    break;
                }
            }
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out degrees);
        }
    }

    /// <summary>Densities in kg/m³.</summary>
    public static class Density
    {
        public const string Symbol = "kg/m³";

        public static string Format(double value, IUnits units)
        {
            return value.ToString("F" + units.LengthProperties.Decimals, CultureInfo.CurrentCulture) + " " + Symbol;
        }

        /// <summary>The number in the text, with or without the symbol; null when there is none.</summary>
        public static double? Parse(string text, IUnits units)
        {
            if (text == null)
                return null;
            text = text.Trim();
            if (text.EndsWith(Symbol))
                text = text.Substring(0, text.Length - Symbol.Length).Trim();
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : (double?)null;
        }
    }
}
