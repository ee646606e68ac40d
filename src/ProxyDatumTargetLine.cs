/*
 * Defines the grid rows for datum target lines: rotation, point visibility, point size and length,
 * plus a converter that gives the three datum target point types localized names. Rotation and
 * length are written straight to each live line. Point visibility and size are nullable settings
 * on each line's Definition, changed through ModifyMultiplePropertiesWorker on the live target
 * masters. ParseBoolValue is public and static, and the circle proxy reuses it for its own
 * visibility row.
 */
using System.Collections.Generic;
using System;
using OblaLio.Geometry;
using OblaLio.Commands;
using Accuracy=OblaLio.Geometry.Accuracy;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Angle = OblaLio.Numeric.Angle;
using Resources = OblaLio.Properties.Resources;


namespace OblaLio
{
	internal class DatumTargetPointTypeConverter : MappedEnumConverter
	{
		public DatumTargetPointTypeConverter()
		{
			this.AddMapping(DatumTargetPointType.Circular, Properties.Resources.Circular);
			this.AddMapping(DatumTargetPointType.Point, Properties.Resources.PointType);
			this.AddMapping(DatumTargetPointType.Rectangular, Properties.Resources.Rectangular);
		}
	}
	
	public class DatumTargetLinePropertiesProxy : MultiObjectProxy<IDatumTargetLine>
	{
		
		public DatumTargetLinePropertiesProxy(ICollection<IDatumTargetLine> datumTargets, bool modifiesDocument)
			: base(datumTargets, modifiesDocument, true, false)
		{
			Properties.Add(new PropertyData("Rotation", Resources.Rotation, typeof(string), Resources.DatumTargetParameters,
				Resources.EmptyHelp,
				GetRotation(), SetRotation, GetRotation, null, Resources.ChangeDatumTargetParameters));

			PropertyData pointVisibilityPropertyData = new PropertyData("ShowPoints", Resources.ShowPoints, typeof(string), Resources.DatumTargetParameters, Resources.EmptyHelp, null, null, GetShowPoints(), SetShowPoints, GetShowPoints, null, false, Resources.ChangeDatumTargetParameters);
			// Offers the configured end-point setting and its opposite, so True and False both
			// appear as choices.
			EditableComboBoxTypeEditor pointVisTargetEditor = new EditableComboBoxTypeEditor();
			pointVisTargetEditor.ListBox.Items.Add(Settings.DatumTargetShowLineEndPoints.ToString());
			pointVisTargetEditor.ListBox.Items.Add((!Settings.DatumTargetShowLineEndPoints).ToString());
			pointVisibilityPropertyData.Attributes = new Attribute[] { new EditorInstanceAttribute(pointVisTargetEditor) };

			Properties.Add(pointVisibilityPropertyData);

			PropertyData pointSizePropertyData = new PropertyData("PointSize", Resources.PointSize, typeof(string), Resources.DatumTargetParameters,
				Resources.EmptyHelp,
				GetPointSize(), SetPointSize, GetPointSize, null, Resources.ChangeDatumTargetParameters);

			EditableComboBoxTypeEditor pointSizeEditor = new EditableComboBoxTypeEditor();
			pointSizeEditor.ListBox.Items.Add(Length.Format(Settings.DatumTargetPointSize, Units, false));
			pointSizePropertyData.Attributes = new Attribute[] { new EditorInstanceAttribute(pointSizeEditor) };

			Properties.Add(pointSizePropertyData);
			
			this.Properties.Add(new PropertyData("Length", Resources.Length, typeof(string), Resources.DatumTargetParameters, 
				Resources.EmptyHelp,
				GetLength(), SetLength, GetLength,null, Resources.ChangeDatumTargetParameters));

			Sort();
		}

		private object GetLength()
		{
			return GetCommonValueInLiveTargets(delegate (IDatumTargetLine pres)
			{
				LineSegment segment;
				// A line that cannot produce a segment contributes null instead of a formatted
				// length.
				if (!pres.TryGetLineSegment(out segment))
				{
					return null;
				}
				return Length.Format(segment.Length, Units, false);
			});
		}

		private void SetLength( object value)
		{
			double length;
			// Zero and positive lengths pass; text that does not parse as a length in the current
			// units, or a negative result, throws before any line is changed.
			if (!Length.Parse((string)value, Units, out length) || Accuracy.LengthIsNegative(length))
			{
				throw CommandException.Create(Resources.InvalidProperty);
			}
			foreach (IDatumTargetLine line in WalkLiveTargets())
			{
				// The length is split evenly about the line's parameter origin; for example, a
				// length of 10 sets StartParam to 5 and EndParam to -5.
				line.StartParam = length / 2;
				line.EndParam = -length / 2;
			}
		}

		private object GetShowPoints()
		{
			return GetCommonValueInLiveTargets(delegate (IDatumTargetLine pres)
			{
				if (pres.Definition.ShowPoints.HasValue)
					return pres.Definition.ShowPoints.Value.ToString();
				else
					return Resources.Default;
			});
		}

		/// <summary>
		/// Text matching the Default label, compared case-insensitively in the current culture,
		/// yields null so the definition holds no explicit value; any other text must parse with
		/// bool.TryParse, such as "true" or "False", or the edit throws.
		/// </summary>
		public static void ParseBoolValue(IUnits units, object value, ref bool? valueStr)
		{
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
				valueStr = null;
			else
			{
				bool boolValue;
				if (bool.TryParse((string)value, out boolValue))
					valueStr = boolValue;
				else
					throw CommandException.Create(Resources.InvalidProperty);
			}
		}

		/// <summary>
		/// Skips a null target and stores the parsed nullable value, where null removes the
		/// explicit visibility.
		/// </summary>
		private static void DoSetBoolValue(IDatumTargetLine pt, object value, bool? valueStr)
		{
			if (pt != null)
			{
				pt.Definition.ShowPoints = valueStr;
			}
		}

		private void SetShowPoints(object value)
		{
			bool? showPoints = null;
			// The worker receives the raw value, an empty nullable slot passed by ref, the parser
			// and the per-line setter, plus the undo label.
			ModifyMultiplePropertiesWorker<IDatumTargetLine, object, bool?>.Execute(Units, WalkLiveTargetMasters(), value, ref showPoints, ParseBoolValue, DoSetBoolValue, Resources.ChangeDatumTargetParameters);
		}

		private object GetPointSize()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumTargetLine pres)
			{
				// Whether a size is set comes from the definition, while the length shown is the
				// line's own PointSize in the current units.
				if (pres.Definition.PointSize.HasValue)
					return Length.Format(pres.PointSize, Units, false);
				else
					return Resources.Default;
			});
		}

		private void SetPointSize(object value)
		{
			double? pointSize = null;
			ModifyMultiplePropertiesWorker<IDatumTargetLine, object, double?>.Execute(Units, WalkLiveTargetMasters(), value, ref pointSize, DatumTargetPointPropertiesProxy.ParseDoubleValue, DatumTargetPointPropertiesProxy.DoSetPointSize, Resources.ChangeDatumTargetParameters);
		}

		private object GetRotation()
		{
			return GetCommonValueInLiveTargets(delegate(IDatumTargetLine pres)
			{
				return Angle.Format(pres.Rotation, Units);
			});
		}

		private void SetRotation(object value)
		{
			double rotation;
			// Angle text that cannot be parsed is ignored without an error, unlike invalid length
			// text, which throws.
			if (!Angle.Parse((string)value, out rotation))
				return;
			foreach (IDatumTargetLine line in WalkLiveTargets())
				line.Rotation = rotation;
		}

		#region IPropertyProxy Members
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			// A null result means no line is live any more; otherwise the copy covers only the
			// live lines and keeps ModifiesDocument.
			ICollection<IDatumTargetLine> activeCladdings = GetLiveTargets();
			if (activeCladdings.Count == 0)
			{
				return null;
			}

			return new DatumTargetLinePropertiesProxy(activeCladdings, ModifiesDocument);
		}
		#endregion
	}
}
