/*
 * Declares an empty sealed DefaultValuesStringConverter subclass whose constructor adds nothing to
 * the base.
 */
namespace OblaLio
{
    internal sealed class NominalChamferLeftDistanceStringConverter : DefaultValuesStringConverter
    {
        public NominalChamferLeftDistanceStringConverter()
        { }
    }
}
