/*
 * Shows two editable properties of a selection of cross-section arrows in the property grid: a
 * description label and a flag that shows or hides that description. Each getter combines the
 * values of the arrows that are still live, and each setter writes to every live arrow, so arrows
 * deleted after the proxy was built are skipped on both reads and writes. The constructor adds
 * both entries after the base ones and then sorts the list.
 */
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio
{
	public class CrossSectionArrowPropertiesProxy : MultiObjectProxy<ICrossSectionArrow>
	{
		public CrossSectionArrowPropertiesProxy(ICollection<ICrossSectionArrow> carGrids, bool modifiesDocument) 
            : base(carGrids, modifiesDocument, true)
		{           
			// The getter runs once here for the initial value and is passed again so the grid can
			// re-read the label later; the undo tag names the change in the undo history.
			this.Properties.Add(new PropertyData("Modular grid description label", CarGridPropertiesProxy.DescriptionLabelString, typeof(string), Resources.CarGridParams, Resources.EmptyHelp, GetBansenLabel(), SetBansenLabel, GetBansenLabel, undoTag: CarGridContainerTextReference.ChangeCarGridDescriptionLabel));
            this.Properties.Add(new PropertyData("Show Modular Grid Description", CarGridPropertiesProxy.ShowCarGridDescriptionString, typeof(bool), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(BooleanConverter), GetShowCarGridDescription(), SetShowCarGridDescription, GetShowCarGridDescription, null, undoTag: CarGridContainerTextReference.ShowCarGridDescriptionLabel));
            Sort();
		}
		
		private object GetBansenLabel()
		{
			return GetCommonValueInLiveTargets(delegate(ICrossSectionArrow arrow)
													  {
                                                          return arrow.CarGridDescriptionLabel;
													  });
		}

		private void SetBansenLabel(object value)
		{
            foreach (var arrow in WalkLiveTargets())
			{
				arrow.CarGridDescriptionLabel = (string) value;
			}
		}

		private object GetShowCarGridDescription()
		{
            return GetCommonValueInLiveTargets(
                                            (ICrossSectionArrow arrow) =>
                                                {
                                                    return arrow.ShowCarGridDescription;
                                                });
		}

		private void SetShowCarGridDescription(object value)
		{
            // Unlike the label setter, visibility is not assigned directly: each live arrow is
            // passed to CarGridHelper's show or hide method, chosen by the flag.
            var show = (bool)value;
            foreach (var arrow in WalkLiveTargets())
            {
                if (show)
                {
                    CarGridHelper.TryShowBansenDescription(arrow);
                }
                else
                {
                    CarGridHelper.TryHideBansenDescription(arrow);
                }
            }
		}

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var targets = GetLiveTargets();
            // Returns null when no target is live, so no proxy is built over an empty selection;
            // otherwise the copy holds only the live arrows and keeps the same ModifiesDocument
            // flag.
            if (targets.Count == 0)
                return null;

            return new CrossSectionArrowPropertiesProxy(targets, ModifiesDocument);
        }
	}
}
