/*
 * Shows a selection of planar cross sections with an editable name and a plane value that has no
 * setter, alongside the base custom and debug entries. Both getters combine values from live
 * sections only, and the list is sorted once both entries are added.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class PlanarCrossSectionPropertiesProxy : MultiObjectProxy<IPlanarCrossSection>
    {		
        public PlanarCrossSectionPropertiesProxy(ICollection<IPlanarCrossSection> section, bool modifiesDocument) : base(section, modifiesDocument)
        {
            Properties.Add(new PropertyData("Section Name", Resources.SectionName, typeof(string), Resources.NameProperty, Resources.EmptyHelp, GetName(), SetName, GetName, null, Resources.RenameSection));
            Properties.Add(new PropertyData("Plane", Resources.Plane, typeof(Plane), Resources.MiscGroup, Resources.EmptyHelp, GetPlane(), null, GetPlane));
            Sort();
		}
		
		private object GetName()
		{
            return PropertiesHelper.GetCommonValue(WalkLiveTargets(),
                                            delegate(IPlanarCrossSection section)
												{
                                                    return section.Name;
												});
		}

		private void SetName(object value)
		{
			// Null or empty names are ignored, so clearing the field leaves every section's name
			// unchanged; otherwise each live section is renamed through IHasName.
			string s = (string) value;
			if (string.IsNullOrEmpty(s))
				return;

            foreach (var section in WalkLiveTargets())
			{
				((IHasName) section).Name = s;
			}
		}

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // As in the other proxies, null signals that no live section remains.
            var targets = GetLiveTargets();
            if (targets.Count == 0)
                return null;
            
            return new PlanarCrossSectionPropertiesProxy(targets, ModifiesDocument);
        }

        private object GetPlane()
        {
            return GetCommonValueInLiveTargets(delegate(IPlanarCrossSection datumPlane)
            {
                return datumPlane.Plane;
            });
        }
    }
}
