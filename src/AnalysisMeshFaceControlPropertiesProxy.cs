/*
 * Wraps face mesh controls for property editing. A face sub-proxy built over the same faces adds
 * the Size row to this proxy's list through its forwarded Properties.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshFaceControlPropertiesProxy : MultiObjectProxy<IAnalysisMeshFaceControl>
	{
		public AnalysisMeshFaceControlPropertiesProxy(ICollection<IAnalysisMeshFaceControl> faces, bool modifiesDocument) : base(faces, modifiesDocument, true, false)
		{
			this.meshControlSubProxy = new AnalysisMeshFaceControlSubProxy<IAnalysisMeshFaceControl>(this, faces, modifiesDocument);
			// Runs after the sub-proxy constructor, so the Size row it added is ordered as well.
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Returns null once no face is live, so no empty proxy is built.
			ICollection<IAnalysisMeshFaceControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshFaceControlPropertiesProxy(liveTargets, this.ModifiesDocument);
		}

		private readonly AnalysisMeshFaceControlSubProxy<IAnalysisMeshFaceControl> meshControlSubProxy;
	}
}
