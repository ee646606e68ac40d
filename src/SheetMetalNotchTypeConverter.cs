/*
 * Maps sheet metal notch enum values to localized display strings. Each converter registers its
 * pairs once, in its constructor, through AddMapping: one covers the five notch shapes and the
 * other the four notch parameter kinds.
 */
namespace OblaLio
{
	using OblaLio.SheetMetal;

	public class SheetMetalNotchTypeConverter : MappedEnumConverter
	{
		public SheetMetalNotchTypeConverter()
		{
			this.AddMapping(SheetMetalNotchType.Square, Properties.Resources.NotchSquare);
			this.AddMapping(SheetMetalNotchType.Rectangular, Properties.Resources.NotchRectangular);
			this.AddMapping(SheetMetalNotchType.SymmetricBevel, Properties.Resources.NotchSymmetricBevel);
			this.AddMapping(SheetMetalNotchType.AsymmetricBevel, Properties.Resources.NotchAsymmetricBevel);
			this.AddMapping(SheetMetalNotchType.Radius, Properties.Resources.NotchRadius);
		}
	}

	/// <summary>
	/// Declared internal, unlike the notch type converter, so only this assembly can use it.
	/// </summary>
	internal class SheetMetalNotchParameterTypeTypeConverter : MappedEnumConverter
	{
		public SheetMetalNotchParameterTypeTypeConverter()
		{
			this.AddMapping(SheetMetalNotchParameterType.Radius, Properties.Resources.Radius);
			this.AddMapping(SheetMetalNotchParameterType.ReliefWidth, Properties.Resources.SheetMetalReliefWidth);
			this.AddMapping(SheetMetalNotchParameterType.ReliefL1, Properties.Resources.SheetMetalReliefL1);
			this.AddMapping(SheetMetalNotchParameterType.ReliefL2, Properties.Resources.SheetMetalReliefL2);
		}
	}
}
