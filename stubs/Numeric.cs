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

        /// <summary>Whether the length unit is metric (a power of ten of the metre).</summary>
        bool IsMetric { get; }

        TextHeightUnits TextHeightUnits { get; }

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

        public int DecimalPlaces
        {
            get { return Decimals; }
        }
    }

    public class Units : IUnits
    {
        public Units(string symbol, double metersPerUnit, int decimals)
        {
            LengthProperties = new LengthProperties(symbol, metersPerUnit, decimals);
            TextHeightUnits = IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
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

        public bool IsMetric
        {
            get
            {
                double power = Math.Log10(LengthProperties.MetersPerUnit);
                return Math.Abs(power - Math.Round(power)) < 1e-9;
            }
        }

        public TextHeightUnits TextHeightUnits { get; set; }

        /// <summary>Makes these units those of a volume, the length unit cubed, and returns them.</summary>
        public Units Cubed
        {
            get { return RaiseToPower(3); }
        }

        /// <summary>Makes these units those of an area, such as mm^2, and returns them.</summary>
        public Units Squared
        {
            get { return RaiseToPower(2); }
        }

        /// <summary>Whether the length unit is so small (under a micrometre) or large (over a kilometre) that formatted lengths hide digits.</summary>
        public bool IsLengthScaleExtreme
        {
            get { return LengthProperties.MetersPerUnit < 1e-6 || LengthProperties.MetersPerUnit > 1e3; }
        }

        public Units CreateLocalCopy()
        {
            var copy = new Units(LengthProperties.Symbol, LengthProperties.MetersPerUnit, LengthProperties.Decimals);
            copy.LengthProperties.SymbolDisplay = LengthProperties.SymbolDisplay;
            copy.TextHeightUnits = TextHeightUnits;
            return copy;
        }
    }

    public static class Length
    {
        /// <summary>
        /// How a length is written: whether a negative value keeps its sign, whether a positive
        /// one gets a plus sign, whether trailing zeros go, and to how many decimals it is rounded
        /// (the units' own when less than 0).
        /// </summary>
        public sealed class FormatOptions
        {
            public static readonly FormatOptions Default = new FormatOptions(false, false, true, -1);

            public static readonly FormatOptions DefaultAllowNegative = new FormatOptions(true, false, true, -1);

            public FormatOptions(bool allowNegative, bool showPlus, bool trimZeros, int decimals)
            {
                AllowNegative = allowNegative;
                ShowPlus = showPlus;
                TrimZeros = trimZeros;
                Decimals = decimals;
            }

            /// <summary>The last flag asks for inch lengths as fractions; the stand-in writes decimals only.</summary>
            public FormatOptions(bool allowNegative, bool showPlus, bool trimZeros, int decimals, bool fractions)
                : this(allowNegative, showPlus, trimZeros, decimals)
            {
            }

            public bool AllowNegative { get; private set; }

            public bool ShowPlus { get; private set; }

            public bool TrimZeros { get; private set; }

            public int Decimals { get; private set; }
        }

        public static string Format(double meters, IUnits units)
        {
            return Format(meters, units, FormatOptions.Default);
        }

        public static string Format(double meters, IHasUnits context)
        {
            return Format(meters, context.Units);
        }

        public static string Format(double meters, IUnits units, FormatOptions options)
        {
            return Format(meters, units, options, options.ShowPlus, true, null, options.TrimZeros, true, false);
        }

        public static string Format(double meters, IHasUnits context, FormatOptions options)
        {
            return Format(meters, context.Units, options);
        }

        /// <summary>A length in metres, rounded to the units' decimals, localized, with the symbol.</summary>
        public static string Format(double meters, IUnits units, bool showPlus)
        {
            return Format(meters, units, FormatOptions.Default, showPlus, true, null, true, true, false);
        }

        /// <summary>
        /// Formats a length given in metres in the units' length unit: rounded to the options'
        /// (or else the units') decimals when round is set (else with the fixed format, or in full), with trailing zeros
        /// trimmed, in the current culture when localize is set (else invariant), with a leading
        /// plus sign for positive values when showPlus is set, and with the symbol when the units
        /// display it. Negative values lose their sign unless the options allow it.
        /// </summary>
        public static string Format(double meters, IUnits units, FormatOptions options, bool showPlus, bool round,
            string fixedFormat, bool trimZeros, bool localize, bool spaceBeforeSymbol)
        {
            LengthProperties length = units.LengthProperties;
            double value = meters / length.MetersPerUnit;
            if (!options.AllowNegative)
                value = Math.Abs(value);
            CultureInfo culture = localize ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
            string format = round ? "F" + (options.Decimals < 0 ? length.Decimals : options.Decimals) : (fixedFormat ?? "R");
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

        public static string Format(double meters, IUnits units, FormatOptions options, bool showPlus, bool round,
            string fixedFormat, bool trimZeros, bool localize)
        {
            return Format(meters, units, options, showPlus, round, fixedFormat, trimZeros, localize, false);
        }

        /// <summary>A length given in metres, with the symbol, rounded to the units' decimals or in full.</summary>
        public static string Format(double meters, IUnits units, bool round, FormatOptions options)
        {
            return Format(meters, units, options, false, round, null, true, true);
        }

        /// <summary>Reads a number in the units' length unit, with or without its symbol, as metres.</summary>
        public static bool Parse(string text, IUnits units, out double meters)
        {
            return ParsePowerofLength(text, units, 1, out meters);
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

    /// <summary>Angles, kept in radians and shown in degrees with the units' decimals and a degree sign.</summary>
    public static class Angle
    {
        public static string Format(double radians, IUnits units)
        {
            double degrees = Math.Round(radians * 180 / Math.PI, units.LengthProperties.Decimals);
            return degrees.ToString(CultureInfo.CurrentCulture) + "°";
        }

        /// <summary>Reads degrees, with or without "°", "deg" or "degrees" after the number, as radians.</summary>
        public static bool Parse(string text, out double radians)
        {
            radians = 0;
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
            double degrees;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out degrees))
                return false;
            radians = degrees * Math.PI / 180;
            return true;
        }

        /// <summary>Reads degrees as Parse does, as radians when toRadians is set, else as degrees.</summary>
        public static bool Parse(string text, out double value, bool toRadians)
        {
            if (!Parse(text, out value))
                return false;
            if (!toRadians)
                value = OblaLio.Geometry.AngleHelper.ToDegrees(value);
            return true;
        }

        public static double ToRadians(double degrees)
        {
            return OblaLio.Geometry.AngleHelper.ToRadians(degrees);
        }
    }

    /// <summary>Proportions shown as percentages.</summary>
    public static class Percentage
    {
        public static string Format(double proportion)
        {
            return (proportion * 100).ToString("0.##", CultureInfo.CurrentCulture) + "%";
        }

        /// <summary>A percentage, with or without the percent sign, as a proportion.</summary>
        public static bool Parse(string text, out double proportion)
        {
            double percent = 0;
            bool parsed = text != null && double.TryParse(text.Trim().TrimEnd('%'), NumberStyles.Float, CultureInfo.CurrentCulture, out percent);
            proportion = parsed ? percent / 100 : 0;
            return parsed;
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
