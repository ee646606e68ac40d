/*
 * Adds the StyleDivisions and StyleSize rows for face-style mesh controls into the parent proxy's
 * property list. Each getter reads the common value across live targets, and each setter writes
 * one value to all of them. Unlike the face and edge sizes, StyleSize is a raw double, with no
 * unit formatting, parsing or positivity check.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshFaceStyleControlSubProxy<TParentEvaluation> : MultiObjectProxy<IAnalysisMeshFaceStyleControl> where TParentEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Returns the parent's list, so both rows added below belong to the parent.
		/// </summary>
		public override IList<PropertyData> Properties
		{
			get
			{
				return this.parentProxy.Properties;
			}
		}

		protected override void AddDebugProperties()
		{
		}

		public AnalysisMeshFaceStyleControlSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IAnalysisMeshFaceStyleControl> meshControls, bool modifiesDocument) : base(meshControls, modifiesDocument, true, true)
		{
			this.parentProxy = parentProxy;
			// Both rows are added unconditionally, even when the controls share no value.
			this.Properties.Add(new PropertyData("StyleDivisions", OblaLio.Properties.Resources.AmiFaceStyleDivision, typeof(int), OblaLio.Properties.Resources.AnalysisMeshStyleGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetStyleDivisions(), new SetterDelegate(this.SetStyleDivisions), new GetterDelegate(this.GetStyleDivisions), null, OblaLio.Properties.Resources.AmiSetMeshControlFaceStyle));
			this.Properties.Add(new PropertyData("StyleSize", OblaLio.Properties.Resources.AmiMaximumSize, typeof(double), OblaLio.Properties.Resources.AnalysisMeshStyleGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetStyleSize(), new SetterDelegate(this.SetStyleSize), new GetterDelegate(this.GetStyleSize), null, OblaLio.Properties.Resources.AmiSetMeshControlFaceStyle));
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IAnalysisMeshFaceStyleControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshFaceStyleControlSubProxy<TParentEvaluation>(this.parentProxy, liveTargets, this.ModifiesDocument);
		}

		private object GetStyleDivisions()
		{
			return base.GetCommonValueInLiveTargets((IAnalysisMeshFaceStyleControl meshControl) => meshControl.NumberDivision);
		}

		/// <summary>
		/// Unboxes to int with no range check; any other boxed type throws InvalidCastException.
		/// </summary>
		private void SetStyleDivisions(object value)
		{
			foreach (IAnalysisMeshFaceStyleControl analysisMeshFaceStyleControl in this.WalkLiveTargets())
			{
				analysisMeshFaceStyleControl.NumberDivision = new int?((int)value);
			}
		}

		private object GetStyleSize()
		{
			// Compares the stored double? directly, so the shown value is not formatted in any
			// unit.
			return base.GetCommonValueInLiveTargets((IAnalysisMeshFaceStyleControl meshControl) => meshControl.ElementSize);
		}

		/// <summary>
		/// Unboxes to double with no unit conversion or sign check, so zero or negative sizes are
		/// stored as given.
		/// </summary>
		private void SetStyleSize(object value)
		{
			foreach (IAnalysisMeshFaceStyleControl analysisMeshFaceStyleControl in this.WalkLiveTargets())
			{
				analysisMeshFaceStyleControl.ElementSize = new double?((double)value);
			}
		}

		private readonly MultiObjectProxy<TParentEvaluation> parentProxy;
	}
}
