/*
 * Edits color and construction status for a set of pen strokes. Reads use the common value across
 * live targets, and writes loop over all targets. Both properties are added in the constructor and
 * then sorted.
 */
using System.Collections.Generic;

using OblaLio;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Drawing;
using OblaLio.Geometry;
using System.Windows;
using System.ComponentModel;
using OblaLio.Model;
using OblaLio.Numeric;
using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Drawing;

namespace OblaLio
{
	public class PenStrokePropertiesProxy : MultiObjectProxy<IPenStroke>
	{
		public PenStrokePropertiesProxy( ICollection<IPenStroke> sketchCurves, bool modifiesDocument )
			: base(sketchCurves, modifiesDocument, true, false)
		{
			// Both initial values are read before any edit, so an empty common value is used as
			// the starting state.
			Properties.Add(new PropertyData("Color", global::OblaLio.Properties.Resources.Color, typeof(Color), global::OblaLio.Properties.Resources.AppearanceGroup, global::OblaLio.Properties.Resources.SketchColorHelp, GetColor(), SetColor, GetColor, null, global::OblaLio.Properties.Resources.ChangeColor));
			Properties.Add(new PropertyData("Construction", global::OblaLio.Properties.Resources.Construction, typeof(bool), global::OblaLio.Properties.Resources.MiscGroup, global::OblaLio.Properties.Resources.ConstructionHelp, null, typeof(BooleanConverter), GetConstruction(), SetConstruction, GetConstruction, null, false, global::OblaLio.Properties.Resources.ChangeConstruction));
			// Sorting runs after both entries are added, so the order they were added in does not
			// decide the display order.
			Sort();
		}

		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			var liveTargets = GetLiveTargets();
			if( liveTargets.Count == 0 )
				return null;
			else
				return new PenStrokePropertiesProxy( liveTargets, ModifiesDocument );
		}

		/// <summary>
		/// The active window's visual overrides are used when a window exists, and null is used
		/// otherwise.
		/// </summary>
		private object GetColor()
		{
            return GetCommonValueInLiveTargets((IPenStroke curve) =>
                OblaLio.UserInterface.AppearanceHelper.GetColor(curve, InteractionWindow.ActiveWindow is null ? null : InteractionWindow.ActiveWindow.VisualOverrides));
		}

		private void SetColor( object value )
		{
			// Like the getter, this falls back to null overrides when no window is active, and
			// casts each stroke to ISketchCurve.
			foreach( IPenStroke curve in Targets )
                global::OblaLio.UserInterface.AppearanceHelper.SetColor((ISketchCurve)curve, (Color)value, InteractionWindow.ActiveWindow is null ? null : InteractionWindow.ActiveWindow.VisualOverrides);
		}

		private object GetConstruction()
		{
            return GetCommonValueInLiveTargets((IPenStroke curve) =>
			{
                return curve.IsConstruction;
			});
		}

		/// <summary>
		/// The value is cast straight to bool, and every target receives the same flag.
		/// </summary>
		private void SetConstruction( object value )
		{
			foreach( IPenStroke curve in Targets )
                curve.IsConstruction = (bool)value;
		}
	}
}
