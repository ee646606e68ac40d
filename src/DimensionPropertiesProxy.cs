using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// The dimension panel's static helpers that the dimension converters call: the display names
    /// of the dimension string formats, and the nullable length texts of the arrow rows, which a
    /// dimension's arrows read and write as the leader's do.
    /// </summary>
    public class DimensionPropertiesProxy
    {
        public static string TranslatedLinearDimensionString
        {
            get { return Resources.LinearType; }
        }

        public static string TranslatedAngularDimensionString
        {
            get { return Resources.AngularType; }
        }

        public static string TranslatedRadialDimensionString
        {
            get { return Resources.RadialType; }
        }

        public static string TranslatedDiameterDimensionString
        {
            get { return Resources.DiameterType; }
        }

        public static string TranslatedArcLengthDimensionString
        {
            get { return Resources.ArcLengthType; }
        }

        /// <summary>Null shows as the localized "Default"; otherwise the length in the units.</summary>
        public static string GetLengthStringFromNullable(double? value, IUnits units)
        {
            return LeaderPropertiesProxy.GetLengthStringFromNullable(value, units);
        }

        /// <summary>"Default" or empty text gives null; unparsable or negative text throws.</summary>
        public static double? GetNullableLengthFromString(string lengthStr, IUnits units)
        {
            return LeaderPropertiesProxy.GetNullableLengthFromString(lengthStr, units);
        }

        /// <summary>The literal "Default" or empty text gives null; otherwise invariant-culture metres.</summary>
        public static double? GetNullableLengthFromInvariantString(string invariantString, IUnits units)
        {
            return LeaderPropertiesProxy.GetNullableLengthFromInvariantString(invariantString, units);
        }

        public static string GetInvariantLengthStringFromNullable(double? value)
        {
            return LeaderPropertiesProxy.GetInvariantLengthStringFromNullable(value);
        }
    }
}
