/*
 * Fills a dropdown editor with the leader arrow styles, each shown with an image taken from a
 * named UI command and labelled through PropertyPageLeaderArrowStyleConverter. The commands are
 * fetched only for their Image, and the order of the AddEnumItem calls is the order in which items
 * are added, from None through Closed.
 */
using OblaLio.Annotations;
using OblaLio.UICommands;

namespace OblaLio
{
	internal class LeaderArrowStylesCombo : ArrowStylesTypeEditor
	{
		public LeaderArrowStylesCombo()
		{
			// All images except the oblique one are looked up under DimArrowStyle command names.
			UICommand obliqueCommand = UICommandManager.Instance.GetUICommand("ArrowStyleOblique");
			UICommand closedCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleClosed");
			UICommand closedBlankCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleClosedBlank");
			UICommand closedFilledCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleClosedFilled");
			UICommand dotBlankCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleDotBlank");
			UICommand dotClosedCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleDotClosed");
			UICommand dotFilledCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleDotFilled");
			UICommand noneCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleNone");
			UICommand openCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleOpen");
			UICommand smartCommand = UICommandManager.Instance.GetUICommand("DimArrowStyleSmart");
			// One converter instance supplies the display text for all ten items.
			PropertyPageLeaderArrowStyleConverter converter = new PropertyPageLeaderArrowStyleConverter();
			// Each call pairs a style value with its command image, so adding a style needs both a
			// command lookup above and a call here.
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.None, noneCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.Smart, smartCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.Open, openCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.Oblique, obliqueCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.DotClosed, dotClosedCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.DotFilled, dotFilledCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.DotBlank, dotBlankCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.ClosedFilled, closedFilledCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.ClosedBlank, closedBlankCommand.Image);
			base.AddEnumItem(converter, PropertyPageLeaderArrowStyle.Closed, closedCommand.Image);
		}
	}
}
