/*
 * Wraps a set of boundary-layer mesh controls for property editing, and leaves the editable values
 * to a sub-proxy built over the same controls with this proxy as its parent.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshBoundaryLayersControlPropertiesProxy : MultiObjectProxy<IAnalysisMeshBoundaryLayersControl>
	{
		public AnalysisMeshBoundaryLayersControlPropertiesProxy(ICollection<IAnalysisMeshBoundaryLayersControl> faces, bool modifiesDocument) : base(faces, modifiesDocument, true, false)
		{
			this.meshControlSubProxy = new AnalysisMeshBoundaryLayersControlSubProxy<IAnalysisMeshBoundaryLayersControl>(this, faces, modifiesDocument);
			// Sorting runs after the sub-proxy constructor, so it covers anything that constructor
			// added through its parent.
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Only targets that are still live are carried over, and with none left there is no
			// proxy at all.
			ICollection<IAnalysisMeshBoundaryLayersControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshBoundaryLayersControlPropertiesProxy(liveTargets, this.ModifiesDocument);
		}

		private readonly AnalysisMeshBoundaryLayersControlSubProxy<IAnalysisMeshBoundaryLayersControl> meshControlSubProxy;
	}
}
