// Stand-in for the CAD host's units and number formatting (OblaLio.Numeric): a length unit with a
// symbol and a precision, and the formatting of lengths given in metres.
using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    public partial interface IUnits
    {
        LengthProperties LengthProperties { get; }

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

    public partial class Units : IUnits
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

        public Units CreateLocalCopy()
        {
            var copy = new Units(LengthProperties.Symbol, LengthProperties.MetersPerUnit, LengthProperties.Decimals);
            copy.LengthProperties.SymbolDisplay = LengthProperties.SymbolDisplay;
            return copy;
        }
    }

    public static partial class Length
    {
        [Flags]
        public enum FormatOptions
        {
            Default = 0,
            AllowNegative = 1,
            DefaultAllowNegative = AllowNegative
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
