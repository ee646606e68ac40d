/*
 * Property proxy for nominal boundary conditions whose row comes from a
 * BoundaryConditionsControlSubProxy over the same collection. The sub-proxy adds that row straight
 * into this proxy's list, which is then sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Colors;
using OblaLio.Scene;
using OblaLio.Utilities;
using UI = OblaLio.UserInterface;

namespace OblaLio
{
	public class BoundaryConditionsControlPropertiesProxy : MultiObjectProxy<INominalBoundaryCondition>
	{
		private readonly BoundaryConditionsControlSubProxy<INominalBoundaryCondition> bcControlSubProxy;

		public BoundaryConditionsControlPropertiesProxy(ICollection<INominalBoundaryCondition> bcs,
				   bool modifiesDocument)
			: base(bcs, modifiesDocument, true, false)
		{
			// Building the sub-proxy is what adds the boundary-condition row to this proxy's
			// Properties.
			this.bcControlSubProxy = new BoundaryConditionsControlSubProxy<INominalBoundaryCondition>(this, bcs, modifiesDocument);
			Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			var bcs = GetLiveTargets();
			if (0 == bcs.Count)
			{
				return null;
			}
			return new BoundaryConditionsControlPropertiesProxy(bcs, ModifiesDocument);
		}
	}
}
