/*
 * Maps every leader arrow style value to its localized display text for property grids and the
 * arrow style dropdown. Oblique takes its text from LeaderPropertiesProxy.ObliqueStringTranslated,
 * a static field set from resources once at type initialization, rather than directly from
 * Resources.
 */
namespace OblaLio
{
	public class PropertyPageLeaderArrowStyleConverter : MappedEnumConverter
	{
		public PropertyPageLeaderArrowStyleConverter()
		{
			// Ten mappings, one for each style that LeaderArrowStylesCombo lists, added in the
			// order of these calls.
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.Smart, global::OblaLio.Properties.Resources.Smart);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.ClosedFilled, global::OblaLio.Properties.Resources.ClosedFilled);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.ClosedBlank, global::OblaLio.Properties.Resources.ClosedBlank);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.Closed, global::OblaLio.Properties.Resources.Closed);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.Open, global::OblaLio.Properties.Resources.Open);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotFilled, global::OblaLio.Properties.Resources.DotFilled);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotBlank, global::OblaLio.Properties.Resources.DotBlank);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotClosed, global::OblaLio.Properties.Resources.DotClosed);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.None, global::OblaLio.Properties.Resources.None);
			base.AddMapping(OblaLio.Annotations.PropertyPageLeaderArrowStyle.Oblique, LeaderPropertiesProxy.ObliqueStringTranslated);
		}
	}
}
