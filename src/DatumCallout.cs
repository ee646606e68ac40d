/*
 * Exposes the layout, text position, text height, callout count and hidden flag of one or more
 * datum callouts as rows in a property grid. The two mapped enum converters pair each enum value
 * with a localized label, so the Layout and Text Position rows show readable names. Each getter
 * passes a per-callout selector to GetCommonValueInLiveTargets, and each setter writes the edited
 * value to the callouts it walks. CreateRefreshedCopy rebuilds the proxy over the callouts that
 * are still live.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Numeric;
using System.Collections.Generic;
using Accuracy = OblaLio.Geometry.Accuracy;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio
{
	/// <summary>
	/// Maps each rectangle side to a localized label; top and bottom reuse the vertical alignment
	/// labels, and left and right reuse the horizontal ones.
	/// </summary>
	internal class RectangleSideEnumConverter : MappedEnumConverter
	{
		public RectangleSideEnumConverter()
		{
			this.AddMapping(RectangleSide.Top, Properties.Resources.VerticalAlignmentTop);
			this.AddMapping(RectangleSide.Bottom, Properties.Resources.VerticalAlignmentBottom);
			this.AddMapping(RectangleSide.Left, Properties.Resources.HorizontalAlignmentLeft);
			this.AddMapping(RectangleSide.Right, Properties.Resources.HorizontalAlignmentRight);
		}
	}

	internal class DatumCalloutTextPositionEnumConverter : MappedEnumConverter
	{
		public DatumCalloutTextPositionEnumConverter()
		{
			this.AddMapping(DatumCalloutTextPosition.Automatic, Properties.Resources.Automatic);
			this.AddMapping(DatumCalloutTextPosition.Inside, Properties.Resources.Inside);
			this.AddMapping(DatumCalloutTextPosition.Outside, Properties.Resources.Outside);
		}
	}
	
	public class DatumCalloutPropertiesProxy : MultiObjectProxy<IDatumCallout>
	{
		public DatumCalloutPropertiesProxy(ICollection<IDatumCallout> datumCallouts, bool modifiesDocument)
			: base(datumCallouts, modifiesDocument, true, false)
		{
			// Each row receives both the value read now and the getter delegate, plus the undo
			// label used when an edit changes the document; the enum rows also name their
			// converter type.
			PropertyData layoutPropertyData = new PropertyData("Layout", Resources.Layout, typeof(RectangleSide), Resources.DatumCalloutParameters, Resources.EmptyHelp, null, typeof(RectangleSideEnumConverter), GetLayout(), this.SetLayout, this.GetLayout, null, false, Resources.ChangeDatumCalloutParameter);
			this.Properties.Add(layoutPropertyData);

			PropertyData textPositionPropertyData = new PropertyData("Text Position", Resources.TextPosition, typeof(DatumCalloutTextPosition), Resources.DatumCalloutParameters, Resources.EmptyHelp, null, typeof(DatumCalloutTextPositionEnumConverter), GetTextPosition(), SetTextPosition, GetTextPosition, null, false, Resources.ChangeDatumCalloutParameter);
			this.Properties.Add(textPositionPropertyData);

			// Text height is carried as a string so it can be shown and typed in the current
			// display units.
			this.Properties.Add(new PropertyData("Text Height", BlockInstancePropertiesProxy.TextHeightString, typeof(string), Resources.DatumCalloutParameters, Resources.EmptyHelp, GetTextHeight(), SetTextHeight, GetTextHeight, null, Resources.ChangeDatumCalloutParameter));
			this.Properties.Add(new PropertyData("Number Of Callouts", Resources.NumberOfCallouts, typeof(int), Resources.DatumCalloutParameters, Resources.EmptyHelp, GetNumberOfPoints(), SetNumberOfPoints, GetNumberOfPoints, null, Resources.ChangeDatumCalloutParameter));

			this.Properties.Add(new PropertyData("Hidden", Resources.Hidden, typeof(bool), Resources.DatumCalloutParameters, Resources.EmptyHelp, null, typeof(BooleanConverter), GetIsHidden(), SetIsHidden, GetIsHidden, null, false, Resources.ChangeDatumCalloutParameter));

			Sort();
		}

		private object GetIsHidden()
		{
			return this.GetCommonValueInLiveTargets(delegate(IDatumCallout curve)
			{
				return curve.IsTargetHidden;
			});
		}

		private void SetIsHidden(object value)
		{
			foreach (IDatumCallout curve in Targets)
				curve.IsTargetHidden = (bool)value;
		}

		private object GetNumberOfPoints()
		{
			return this.GetCommonValueInLiveTargets(delegate(IDatumCallout spotWeld)
			{
				return spotWeld.NumberOfCallouts;
			});
		}

		private void SetNumberOfPoints(object value)
		{
			int count = (int)value;
			// Counts below one are dropped without an error, so entering 0 or -3 leaves every
			// callout unchanged; 1 or more is written to each live callout.
			if (count < 1)
				return;

			foreach (IDatumCallout callout in WalkLiveTargets())
				callout.NumberOfCallouts = count;
		}

		private object GetTextHeight()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumCallout carGrid)
			{
				// The selector returns the height already formatted as a length in the proxy's
				// Units rather than the raw double.
				return Length.Format(carGrid.TextHeight, this.Units, false);
			});
		}

		private void SetTextHeight(object value)
		{
			foreach (IDatumCallout callout in WalkLiveTargets())
			{
				double dimension;
				// The string is parsed and checked inside the loop, so an unparsable or
				// non-positive entry throws before the first callout is changed; with no live
				// callouts nothing is checked at all.
				if (!Length.Parse((string)value, this.Units, out dimension) || !Accuracy.LengthIsPositive(dimension))
					throw CommandException.Create(Resources.InvalidProperty);
				callout.TextHeight = dimension;
			}
		}

		private object GetTextPosition()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumCallout t)
			{
				return t.TextPosition;
			});
		}

		private void SetTextPosition(object value)
		{
			foreach (IDatumCallout callout in Targets)
				callout.TextPosition = (DatumCalloutTextPosition)value;
		}

		private object GetLayout()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumCallout t)
			{
				return t.Layout;
			});
		}

		private void SetLayout(object value)
		{
			foreach (IDatumCallout callout in Targets)
				callout.Layout = (RectangleSide)value;
		}

		#region IPropertyProxy Members
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// Returns null when no callout is live, so there is no proxy to show; otherwise the
			// copy covers the live callouts and keeps ModifiesDocument.
			ICollection<IDatumCallout> activeCladdings = GetLiveTargets();
			if (activeCladdings.Count == 0)
			{
				return null;
			}

			return new DatumCalloutPropertiesProxy(activeCladdings, ModifiesDocument);
		}
		#endregion
	}
}
