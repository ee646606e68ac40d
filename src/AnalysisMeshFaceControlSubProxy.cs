/*
 * Adds an editable element Size row for face mesh controls into the parent proxy's list. The
 * getter formats the common ElementSize as a length in the proxy's units, and the setter parses
 * the text and writes it to every live face. Unlike the edge version, the Size row is added
 * whether or not a common value exists.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public class AnalysisMeshFaceControlSubProxy<TParentEvaluation> : MultiObjectProxy<IAnalysisMeshFaceControl> where TParentEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Returns the parent's list, so this constructor's Add puts the row into the parent.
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

		public AnalysisMeshFaceControlSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IAnalysisMeshFaceControl> meshControls, bool modifiesDocument) : base(meshControls, modifiesDocument, true, true)
		{
			this.parentProxy = parentProxy;
			// Added without a null check, so a mixed or unset selection still shows the row.
			this.Properties.Add(new PropertyData("Size", OblaLio.Properties.Resources.Size, typeof(string), OblaLio.Properties.Resources.AnalysisMeshGroup, OblaLio.Properties.Resources.EmptyHelp, this.GetSize(), new SetterDelegate(this.SetSize), new GetterDelegate(this.GetSize), null, OblaLio.Properties.Resources.SetMeshControlSize));
			this.Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IAnalysisMeshFaceControl> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new AnalysisMeshFaceControlSubProxy<TParentEvaluation>(this.parentProxy, liveTargets, this.ModifiesDocument);
		}

		/// <summary>
		/// Faces with no ElementSize give null here, and the formatted strings are what get
		/// compared.
		/// </summary>
		private object GetSize()
		{
			return base.GetCommonValueInLiveTargets(delegate(IAnalysisMeshFaceControl meshControl)
			{
				if (meshControl.ElementSize == null)
				{
					return null;
				}
				return OblaLio.Numeric.Length.Format(meshControl.ElementSize.Value, this.Units, false);
			});
		}

		/// <summary>
		/// Invalid or non-positive input throws on the first target, before any face is changed,
		/// because the same text is checked on every pass.
		/// </summary>
		private void SetSize(object value)
		{
			using (IEnumerator<IAnalysisMeshFaceControl> enumerator = this.WalkLiveTargets().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IAnalysisMeshFaceControl analysisMeshFaceControl = enumerator.Current;
					double value2;
					if (!OblaLio.Numeric.Length.Parse((string)value, this.Units, out value2) || !OblaLio.Geometry.Accuracy.LengthIsPositive(value2))
					{
						throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
					}
					analysisMeshFaceControl.ElementSize = new double?(value2);
				}
			}
		}

		private readonly MultiObjectProxy<TParentEvaluation> parentProxy;
	}
}
