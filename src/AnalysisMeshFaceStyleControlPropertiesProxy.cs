/*
 * Wraps face-style mesh controls for property editing. A face-style sub-proxy over the same
 * controls adds the division and size rows to this proxy's list.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshFaceStyleControlPropertiesProxy : MultiObjectProxy<IAnalysisMeshFaceStyleControl>
	{
		public AnalysisMeshFaceStyleControlPropertiesProxy(ICollection<IAnalysisMeshFaceStyleControl> faces, bool modifiesDocument) : base(faces, modifiesDocument, true, false)
		{
			this.meshControlSubProxy = new AnalysisMeshFaceStyleControlSubProxy<IAnalysisMeshFaceStyleControl>(this, faces, modifiesDocument);
			// Sorting comes after the sub-proxy has added its rows so that they are ordered too.
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Gives null instead of an empty proxy when none of the controls is live any more.
			ICollection<IAnalysisMeshFaceStyleControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshFaceStyleControlPropertiesProxy(liveTargets, this.ModifiesDocument);
		}

		private readonly AnalysisMeshFaceStyleControlSubProxy<IAnalysisMeshFaceStyleControl> meshControlSubProxy;
	}
}
