/*
 * Property rows for clip views that read and write the active interaction window's clip volume and
 * a user setting, not the targeted clip views themselves. Center and radius edits change the
 * window at once. They then queue a command through InvokeHelper.BeginInvoke carrying the shape,
 * frame and radius captured before the change. A shape edit only queues its command, and
 * unreadable center or radius text is ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Colors;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Scene;
using OblaLio.Utilities;
using Point = OblaLio.Geometry.Point;
using UI = OblaLio.UserInterface;

namespace OblaLio
{
    public class ClipViewSpherePropertiesProxy : MultiObjectProxy<OblaLio.UserInterface.IClipView>
    {
        public ClipViewSpherePropertiesProxy(ICollection<OblaLio.UserInterface.IClipView> clipViews,
                   bool modifiesDocument)
            : base(clipViews, modifiesDocument, true, false)
        {
            var shapeProperty = new PropertyData("Shape", OblaLio.Properties.Resources.ClipViewShape, typeof(ClipViewShape),
                OblaLio.Properties.Resources.MiscGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(ClipViewShapeTypeConverter), null, SetShape, GetShape, null, false, "Change clip volume shape");
            this.Properties.Add(shapeProperty);
            this.Properties.Add(new PropertyData("Center", OblaLio.Properties.Resources.ClipViewSphereCenter, typeof(string),
                OblaLio.Properties.Resources.MiscGroup, OblaLio.Properties.Resources.EmptyHelp, GetCenter(), SetCenter, GetCenter, null, "Edit clip volume center"));
            this.Properties.Add(new PropertyData("Radius", OblaLio.Properties.Resources.ClipViewRadius, typeof(string),
                OblaLio.Properties.Resources.MiscGroup, OblaLio.Properties.Resources.EmptyHelp, GetRadius(), SetRadius, GetRadius, null, "Edit clip volume radius"));
            // The shapeProperty variable is reused here for the clip-selection row, which is bound
            // to a user setting.
            shapeProperty = new PropertyData("Clip selection", OblaLio.Properties.Resources.ClipViewSelection, typeof(YesNo),
                OblaLio.Properties.Resources.MiscGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(YesNoConverter), null, SetClipSelection, GetClipSelection, null, false, OblaLio.Properties.Resources.ClipViewSelection);
            this.Properties.Add(shapeProperty);
            Sort();
        }

		/// <summary>
		/// Returns null once no clip view is still live.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			var clipViews = GetLiveTargets();
			if (0 == clipViews.Count)
			{
				return null;
			}
			return new ClipViewSpherePropertiesProxy(clipViews, ModifiesDocument);
		}

		protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }

        private object GetShape()
        {
            return UI.InteractionWindow.ActiveWindow.ClipViewShape;
        }

        /// <summary>
        /// When the shape differs, the change command is queued rather than run in the setter. The
        /// window is captured first, so the queued call uses it even if the active window changes
        /// meanwhile.
        /// </summary>
        private void SetShape(object value)
        {
            var window = UI.InteractionWindow.ActiveWindow;
            ClipViewShape shape = (ClipViewShape)value;
            if (shape != window.ClipViewShape)
                InvokeHelper.BeginInvoke(
                   (MethodInvoker)delegate
                   {
                       Commands.ChangeClipVolumeShapeCommand.Execute(window, shape);
                   });
        }

        /// <summary>
        /// Formats the origin's X, Y and Z as lengths that may be negative, joined by comma and
        /// space, the form SetCenter splits.
        /// </summary>
        private object GetCenter()
        {
            Point3D center = UI.InteractionWindow.ActiveWindow.ClipViewFrame.Origin;
            string x = Length.Format(center.X, this, Length.FormatOptions.DefaultAllowNegative);
            string y = Length.Format(center.Y, this, Length.FormatOptions.DefaultAllowNegative);
            string z = Length.Format(center.Z, this, Length.FormatOptions.DefaultAllowNegative);
            return $"{x}, {y}, {z}";
        }

        /// <summary>
        /// Shape, frame and radius are captured before moving, so the queued command gets the
        /// pre-edit state. Input is split on commas, and the first three parts must each pass
        /// Length.Parse. With fewer than three parts, or a null value, the exception is caught and
        /// the method returns; parts beyond the third are ignored. For example, 1, 2, 3 becomes a
        /// translation from the old origin to (1, 2, 3).
        /// </summary>
        private void SetCenter(object value)
        {
            var window = UI.InteractionWindow.ActiveWindow;
            var context = UI.InteractionWindow.ActiveWindow.RootContext;
            ClipViewShape initialType = window.ClipViewShape;
            IFrame initialFrame = window.ClipViewFrame;
            double initialRadius = window.ClipViewRadius;

            string center = (string)value;
            double[] centerArray = new double[3];
            try
            {
                string[] cen = center.Split(new char[] { ',' });
                for (int i = 0; i < centerArray.Length; i++)
                {
                    if (!Length.Parse(cen[i], this, out centerArray[i]))
                    {
                        return;
                    }
                }
            }
            catch
            {
                return;
            }

            Point3D newcenter = new Point3D(centerArray[0], centerArray[1], centerArray[2]);
            Matrix delta = Matrix.CreateTranslation(new Vector(initialFrame.Origin, newcenter));

            // An unchanged center returns here, before the window is moved or any command is
            // queued.
            if (newcenter == initialFrame.Origin)
                return;

            // The window moves now; the command is queued afterwards and the clip view is
            // reselected.
            window.TransformClipView(delta, false);

            InvokeHelper.BeginInvoke(
                 (MethodInvoker)delegate
                 {
                     Commands.EditClipVolumeCenterCommand.Execute(window, initialType, initialFrame, initialRadius);
                 });

            window.SelectClipView();

        }
                
        private object GetRadius()
        {
            return Length.Format(UI.InteractionWindow.ActiveWindow.ClipViewRadius, this);
        }

        /// <summary>
        /// Unreadable text or an unchanged radius does nothing. Otherwise the window radius is set
        /// at once and ResizeClipVolumeCommand is queued with the shape, frame and radius read
        /// beforehand.
        /// </summary>
        private void SetRadius(object value)
        {
            var window = UI.InteractionWindow.ActiveWindow;
            double initialRadius = window.ClipViewRadius;
            ClipViewShape shape = window.ClipViewShape;
            IFrame initialFrame = window.ClipViewFrame;

            if (Length.Parse((string)value, this, out double radius))
            {
                if (radius == initialRadius)
                {
                    return;
                }
                window.ClipViewRadius = radius;
                InvokeHelper.BeginInvoke(
                    (MethodInvoker)delegate
                    {
                        Commands.ResizeClipVolumeCommand.Execute(window, shape, initialFrame, initialRadius);
                    });
                window.SelectClipView();
            }
        }


        private object GetClipSelection()
        {
            return UserSettings.Default.ClipViewClipSelection ? YesNo.Yes : YesNo.No;
        }

        /// <summary>
        /// Any value other than Yes counts as false; the setting is written and the scenes
        /// refreshed only when it changes.
        /// </summary>
        private void SetClipSelection(object value)
        {
            bool boolValue = false;
            if ((YesNo)value == YesNo.Yes)
            {
                boolValue = true;
            }

            if (UserSettings.Default.ClipViewClipSelection != boolValue)
            {
                UserSettings.Default.ClipViewClipSelection = boolValue;
                UI.InteractionWindow.ActiveWindow.UpdateScenes();
            }
        }
    }
}
