/*
 * Exposes the inflation layer count of one or more boundary layer mesh controls as a single
 * editable "MaxLayers" property, stored in a parent proxy's property list. Reads and writes go
 * through the live targets. For each control the value maps to NumLayers when its inflation option
 * is First, and to MaxLayers otherwise.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using Ansys.Utility.Numerics;
	using AnsysInterfaces.MeshModeler;
	using Graphics;
	using Properties;
	using ScriptableAspects.MeshModeler;

	public class AnalysisMeshBoundaryLayersControlSubProxy<TParentEvaluation> : MultiObjectProxy<IAnalysisMeshBoundaryLayersControl>
		where TParentEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Forwards to the parent's list, so the property added in the constructor lands in the
		/// parent proxy rather than in this one.
		/// </summary>
		override public IList<PropertyData> Properties => parentProxy.Properties;

		protected override void AddDebugProperties()
		{
		}

		readonly MultiObjectProxy<TParentEvaluation> parentProxy;

		public AnalysisMeshBoundaryLayersControlSubProxy(
			MultiObjectProxy<TParentEvaluation> parentProxy,
			ICollection<IAnalysisMeshBoundaryLayersControl> meshControls,
			bool modifiesDocument)
			: base(meshControls, modifiesDocument, true, true)
		{
			// Must be set before Properties.Add below, because Properties reads parentProxy.
			this.parentProxy = parentProxy;

			this.Properties.Add(
				new PropertyData(
					"MaxLayers",
					Resources.AnsysInflationMaxLayers,
					typeof(int),
					Resources.AnalysisMeshInflationGroup,
					Resources.EmptyHelp,
					GetInflationLayers(),
					new SetterDelegate(SetInflationLayers),
					new GetterDelegate(GetInflationLayers),
					null,
					Resources.AmiSetInflation));

			Sort();
		}

		override public IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IAnalysisMeshBoundaryLayersControl> list = GetLiveTargets();

			// When no live controls are left there is nothing to show, so null is returned instead
			// of an empty proxy.
			if (list.Count == 0)
			{
				return null;
			}

			return new AnalysisMeshBoundaryLayersControlSubProxy<TParentEvaluation>(
				parentProxy, list, ModifiesDocument);
		}

		object GetInflationLayers()
		{
			return GetCommonValueInLiveTargets(
				(IAnalysisMeshBoundaryLayersControl meshControl) =>
				{
					// The (object) cast gives both branches the type object. A control with option
					// First reports NumLayers, and any other option reports MaxLayers.
					return meshControl.InflationOptions != InflationOptions.First
						? meshControl.MaxLayers
						: (object)meshControl.NumLayers;
				});
		}

		void SetInflationLayers(object value)
		{
			foreach (var meshControl in WalkLiveTargets())
			{
				if (meshControl.InflationOptions == InflationOptions.First)
				{
					// value is unboxed with (int), so anything other than a boxed int throws
					// InvalidCastException.
					meshControl.NumLayers = (int)value;
				}
				else
				{
					meshControl.MaxLayers = (int)value;
				}
			}
		}
	}
}
