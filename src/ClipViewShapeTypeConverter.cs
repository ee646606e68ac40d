/*
 * Supplies the display text for the Sphere and Box clip view shapes, used by the clip view Shape
 * row.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ClipViewShapeTypeConverter : MappedEnumConverter
    {
		public ClipViewShapeTypeConverter()
		{
			AddMapping(ClipViewShape.Sphere, OblaLio.Properties.Resources.ClipViewShapeSphere);
			AddMapping(ClipViewShape.Box, OblaLio.Properties.Resources.ClipViewShapeBox);
		}
	}
}
