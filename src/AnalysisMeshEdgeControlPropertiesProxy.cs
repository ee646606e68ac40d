/*
 * Wraps edge mesh controls for property editing. The edge sub-proxy it builds over the same edges
 * adds its Size and Divisions rows to this proxy's list, because the sub-proxy's Properties
 * returns its parent's.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshEdgeControlPropertiesProxy : MultiObjectProxy<IAnalysisMeshEdgeControl>
	{
		public AnalysisMeshEdgeControlPropertiesProxy(ICollection<IAnalysisMeshEdgeControl> edges, bool modifiesDocument) : base(edges, modifiesDocument, true, false)
		{
			this.meshControlSubProxy = new AnalysisMeshEdgeControlSubProxy<IAnalysisMeshEdgeControl>(this, edges, modifiesDocument);
			// Sorting must follow the sub-proxy's construction so that the rows it added get
			// ordered too.
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Callers get null instead of an empty proxy once every edge is gone.
			ICollection<IAnalysisMeshEdgeControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshEdgeControlPropertiesProxy(liveTargets, this.ModifiesDocument);
		}

		private readonly AnalysisMeshEdgeControlSubProxy<IAnalysisMeshEdgeControl> meshControlSubProxy;
	}
}
