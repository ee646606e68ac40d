/*
 * Lets the grid edit rotation, point size and point visibility for datum target circles. Rotation
 * is written directly to each live circle. Point size and visibility go through
 * ModifyMultiplePropertiesWorker against the live target masters, using the parser from the line
 * proxy and the point-size parse and set routines from the point proxy. Both values are nullable
 * on each circle's Definition, and a missing value is shown as the Default label.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;
using Accuracy=OblaLio.Geometry.Accuracy;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Angle = OblaLio.Numeric.Angle;
using Resources = OblaLio.Properties.Resources;


namespace OblaLio
{
	
	public class DatumTargetCirclePropertiesProxy : MultiObjectProxy<IDatumTargetCircle>
	{
		public DatumTargetCirclePropertiesProxy(ICollection<IDatumTargetCircle> datumTargets, bool modifiesDocument)
			: base(datumTargets, modifiesDocument, true, false)
		{
			Properties.Add(new PropertyData("Rotation", Resources.Rotation, typeof(string), Resources.DatumTargetParameters, Resources.EmptyHelp, GetRotation(), SetRotation, GetRotation, null, Resources.ChangeDatumTargetParameters));

			PropertyData pointSizePropertyData = new PropertyData("PointSize", Resources.PointSize, typeof(string), Resources.DatumTargetParameters, Resources.EmptyHelp, GetPointSize(), SetPointSize, GetPointSize, null, Resources.ChangeDatumTargetParameters);

			// The combo box offers the configured datum target point size, formatted in the
			// current units, as a ready entry.
			EditableComboBoxTypeEditor pointSizeEditor = new EditableComboBoxTypeEditor();
			pointSizeEditor.ListBox.Items.Add(Length.Format(Settings.DatumTargetPointSize, Units, false));
			pointSizePropertyData.Attributes = new Attribute[] { new EditorInstanceAttribute(pointSizeEditor) };

			Properties.Add(pointSizePropertyData);

			PropertyData pointVisibilityPropertyData = new PropertyData("ShowPoints", Resources.ShowPoints, typeof(string), Resources.DatumTargetParameters, Resources.EmptyHelp, null, null, GetShowPoints(), SetShowPoints, GetShowPoints, null, false, Resources.ChangeDatumTargetParameters);

			// Lists the configured end-point visibility setting first and its opposite second, so
			// both True and False are offered; bool.ToString yields text that ParseBoolValue
			// accepts back.
			EditableComboBoxTypeEditor pointVisTargetEditor = new EditableComboBoxTypeEditor();
			pointVisTargetEditor.ListBox.Items.Add(Settings.DatumTargetShowLineEndPoints.ToString());
			pointVisTargetEditor.ListBox.Items.Add((!Settings.DatumTargetShowLineEndPoints).ToString());
			pointVisibilityPropertyData.Attributes = new Attribute[] { new EditorInstanceAttribute(pointVisTargetEditor) };

			Properties.Add(pointVisibilityPropertyData);

			Sort();
		}

		private object GetShowPoints()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumTargetCircle pres)
			{
				if (pres.Definition.ShowPoints.HasValue)
					return pres.Definition.ShowPoints.Value.ToString();
				else
					return Resources.Default;
			});
		}

		/// <summary>
		/// A null target is skipped; a null value clears the explicit setting, after which
		/// GetShowPoints reports Default.
		/// </summary>
		private static void DoSetBoolValue(IDatumTargetCircle pt, object value, bool? valueStr)
		{
			if (pt != null)
			{
				pt.Definition.ShowPoints = valueStr;
			}
		}

		private void SetShowPoints(object value)
		{
			bool? showPoints = null;
			// The nullable slot starts as null and is passed by ref to the worker together with
			// the line proxy's parser, which turns Default into null and True or False into a
			// bool, and the per-circle setter.
			ModifyMultiplePropertiesWorker<IDatumTargetCircle, object, bool?>.Execute(Units, this.WalkLiveTargetMasters(), value, ref showPoints, DatumTargetLinePropertiesProxy.ParseBoolValue, DoSetBoolValue, Resources.ChangeDatumTargetParameters);
		}

		private object GetPointSize()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumTargetCircle pres)
			{
				// The definition decides whether a size is set, but the length shown is read from
				// the circle's own PointSize.
				if (pres.Definition.PointSize.HasValue)
					return Length.Format(pres.PointSize, Units, false);
				else
					return Resources.Default;
			});
		}

		private void SetPointSize(object value)
		{
			double? pointSize = null;
			ModifyMultiplePropertiesWorker<IDatumTargetCircle, object, double?>.Execute(Units, WalkLiveTargetMasters(), value, ref pointSize, DatumTargetPointPropertiesProxy.ParseDoubleValue, DatumTargetPointPropertiesProxy.DoSetPointSize, Resources.ChangeDatumTargetParameters);
		}

		private object GetRotation()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumTargetCircle pres)
			{
				return Angle.Format(pres.Rotation, Units);
			});
		}

		private void SetRotation(object value)
		{
			double rotation;
			// Text that Angle.Parse rejects is ignored without an error, leaving every circle's
			// rotation as it was.
			if (!Angle.Parse((string)value, out rotation))
				return;
			foreach (IDatumTargetCircle circle in WalkLiveTargets())
				circle.Rotation = rotation;
		}

		#region IPropertyProxy Members
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IDatumTargetCircle> activeCladdings = GetLiveTargets();
			if (activeCladdings.Count == 0)
			{
				return null;
			}

			return new DatumTargetCirclePropertiesProxy(activeCladdings, ModifiesDocument);
		}
		#endregion
	}
}
