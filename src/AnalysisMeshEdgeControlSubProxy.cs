/*
 * Supplies the Size and Divisions rows for edge mesh controls and writes them into the parent
 * proxy's property list. Each getter reads the common value across live targets, and each setter
 * writes the same value to every live target. Size is shown and entered as text in the proxy's
 * units, while Divisions is an int. This proxy owns no rows of its own, so it only makes sense
 * built with a parent.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshEdgeControlSubProxy<TParentEvaluation> : MultiObjectProxy<IAnalysisMeshEdgeControl> where TParentEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Forwards to the parent, so every Add in the constructor lands in the parent's list
		/// rather than here.
		/// </summary>
		public override IList<PropertyData> Properties
		{
			get
			{
				return this.parentProxy.Properties;
			}
		}

		/// <summary>
		/// Left empty, so this proxy adds no debug rows of its own to the shared parent list.
		/// </summary>
		protected override void AddDebugProperties()
		{
		}

		public AnalysisMeshEdgeControlSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IAnalysisMeshEdgeControl> meshControls, bool modifiesDocument) : base(meshControls, modifiesDocument, true, true)
		{
			this.parentProxy = parentProxy;
			// A row is added only when its getter returns non-null at construction, and GetSize's
			// lambda yields null for a control with no ElementSize.
			if (this.GetSize() != null)
			{
				this.Properties.Add(new PropertyData("Size", OblaLio.Properties.Resources.AmiSize, typeof(string), OblaLio.Properties.Resources.AnalysisMeshGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSize(), new SetterDelegate(this.SetSize), new GetterDelegate(this.GetSize), null, OblaLio.Properties.Resources.SetMeshControlSize));
			}
			if (this.GetDivisions() != null)
			{
				this.Properties.Add(new PropertyData("Divisions", OblaLio.Properties.Resources.AmiDivisions, typeof(int), OblaLio.Properties.Resources.AnalysisMeshGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetDivisions(), new SetterDelegate(this.SetDivisions), new GetterDelegate(this.GetDivisions), null, OblaLio.Properties.Resources.SetMeshControlSize));
			}
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IAnalysisMeshEdgeControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			// The copy keeps the original parent, so its rows still go into that parent's list.
			return new AnalysisMeshEdgeControlSubProxy<TParentEvaluation>(this.parentProxy, liveTargets, this.ModifiesDocument);
		}

		/// <summary>
		/// Formats each ElementSize as a length string in this.Units before comparing, so values
		/// that are equal once formatted count as common.
		/// </summary>
		private object GetSize()
		{
			return base.GetCommonValueInLiveTargets(delegate(IAnalysisMeshEdgeControl meshControl)
			{
				if (meshControl.ElementSize == null)
				{
					return null;
				}
				return OblaLio.Numeric.Length.Format(meshControl.ElementSize.Value, this.Units, false);
			});
		}

		/// <summary>
		/// The text is parsed again for each target, but the input never changes, so bad input
		/// throws on the first target before any size is assigned. With no live targets nothing is
		/// parsed and no exception is raised.
		/// </summary>
		private void SetSize(object value)
		{
			using (IEnumerator<IAnalysisMeshEdgeControl> enumerator = this.WalkLiveTargets().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IAnalysisMeshEdgeControl analysisMeshEdgeControl = enumerator.Current;
					double value2;
					// Rejects text that does not parse as a length and any length that Accuracy
					// does not judge positive; zero and negative sizes both fail.
					if (!OblaLio.Numeric.Length.Parse((string)value, this.Units, out value2) || !OblaLio.Geometry.Accuracy.LengthIsPositive(value2))
					{
						throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
					}
					analysisMeshEdgeControl.ElementSize = new double?(value2);
				}
			}
		}

		private object GetDivisions()
		{
			return base.GetCommonValueInLiveTargets((IAnalysisMeshEdgeControl meshControl) => meshControl.EdgeDivision);
		}

		/// <summary>
		/// Unboxes value straight to int with no range check; a boxed value of any other type
		/// throws InvalidCastException.
		/// </summary>
		private void SetDivisions(object value)
		{
			foreach (IAnalysisMeshEdgeControl analysisMeshEdgeControl in this.WalkLiveTargets())
			{
				analysisMeshEdgeControl.EdgeDivision = new int?((int)value);
			}
		}

		private readonly MultiObjectProxy<TParentEvaluation> parentProxy;
	}
}
