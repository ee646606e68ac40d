/*
 * Exposes the hatching settings of one or more cross-section body intersections as editable
 * property rows, and also defines an owner-drawn list box with icon items and a one-row table for
 * the active sketch tool's periodic flag. The constructor builds each row from a getter and a
 * setter. Each getter passes a per-target delegate to GetCommonValueInLiveTargets to produce the
 * shown value. Each hatch setter swaps a target's HatchCosmetics for a new instance that differs
 * in one field and then redraws the scenes. The phase is stored as a fraction of the spacing but
 * edited as a length, so the spacing, phase and offset code all convert between the two.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class BodyIntersectionPropertyProxy : MultiObjectProxy<ICrossSectionBodyIntersection>
    {
        /// <summary>
        /// Built in the constructor and kept so that their Attributes can be changed after they are
        /// added to Properties.
        /// </summary>
        private PropertyData hatchIgnoreProperty;
        private PropertyData hatchExcludeProperty;
        private PropertyData hatchAngleProperty;
        private PropertyData hatchSpacingProperty;
        private PropertyData hatchPhaseProperty;
        /// <summary>
        /// Stays null unless at least one target belongs to a broken-out cross section, because
        /// only then is the Depth row created.
        /// </summary>
        private PropertyData depthProperty;

        public BodyIntersectionPropertyProxy(ICollection<ICrossSectionBodyIntersection> bodyIntersections, bool modifiesDocument)
            : base(bodyIntersections, modifiesDocument, true, false)
        {
            // The Yes/No row is converted to a bool in SetHatchExclude and back again in
            // GetHatchExclude, so the stored cosmetics only ever hold a bool.
            hatchExcludeProperty = new PropertyData("Exclude from sectioning", Resources.HatchExclude, typeof(YesNo), Resources.CrossHatchingGroup,
                Resources.EmptyHelp, null, typeof(YesNoConverter), null,
                 new SetterDelegate(SetHatchExclude), new GetterDelegate(GetHatchExclude), null, false, Resources.HatchExclude);
            this.Properties.Add(hatchExcludeProperty);
            // Fill style maps onto the IgnoreHatchLines flag: Solid means the lines are ignored
            // and Lines means they are drawn.
            hatchIgnoreProperty = new PropertyData("Fill styles", Resources.HatchFillStyles, typeof(HatchFillStyle), Resources.CrossHatchingGroup,
                                                       Resources.EmptyHelp, null, typeof(HatchFillStyleConverter), null,
                                                        new SetterDelegate(SetIgnoreHatchLines),
                                                        new GetterDelegate(GetIgnoreHatchLines),
                                                        null, false, Resources.HatchFillStyles);
            this.Properties.Add(hatchIgnoreProperty);

            // Angle, spacing and offset are string rows, so the user's text reaches the setters
            // unparsed and each setter parses it against Units. The initial value is the getter's
            // result at construction time.
            hatchAngleProperty = new PropertyData("Angle", Resources.HatchAngle, typeof(string), Resources.CrossHatchingGroup,
                                            Resources.EmptyHelp, GetHatchAngle(),
                                            new SetterDelegate(SetHatchAngle), new GetterDelegate(GetHatchAngle), null, Resources.ChangeHatchAngle);
            this.Properties.Add(hatchAngleProperty);
            
            hatchSpacingProperty = new PropertyData("Spacing", Resources.HatchSpacing, typeof(string), Resources.CrossHatchingGroup,
                                                   Resources.EmptyHelp, GetHatchSpacing(),
                                                    new SetterDelegate(SetHatchSpacing), new GetterDelegate(GetHatchSpacing), null, Resources.ChangeHatchSpacing);
            this.Properties.Add(hatchSpacingProperty);

            hatchPhaseProperty = new PropertyData("Offset", Resources.HatchPhase, typeof(string), Resources.CrossHatchingGroup,
                                                    Resources.EmptyHelp, GetHatchPhase(),
                                                    new SetterDelegate(SetHatchPhase), new GetterDelegate(GetHatchPhase), null, Resources.ChangeHatchPhase);
            this.Properties.Add(hatchPhaseProperty);

            // The Depth row only makes sense for broken-out sections, so it is added only when at
            // least one target belongs to one; other selections never see it.
            if (HasBrokenOutSections())
            {
                depthProperty = new PropertyData("Depth", Resources.Depth, typeof(string), Resources.CrossHatchingGroup,
                                                    Resources.EmptyHelp, GetDepth(),
                                                    new SetterDelegate(SetDepth), new GetterDelegate(GetDepth), null, Resources.Depth);
                this.Properties.Add(depthProperty);
            }

            // One target that ignores lines is enough to lock these rows for the whole selection.
            // The check runs only here, so the locks reflect the state at the moment the proxy was
            // built.
            if (IsHatchLinesIgnored())
            {
                // These properties have no practical effect while the lines are ignored.
                hatchAngleProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                hatchSpacingProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                hatchPhaseProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            }
        }

        public static string HatchString
        {
            get { return Resources.Hatch; }
        }

        /// <summary>
        /// Rebuilds the proxy from the targets that are still live, which reruns the constructor's
        /// Depth and read-only checks. Returns null when no live target remains, so callers must
        /// handle a missing proxy.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ICrossSectionBodyIntersection> targets = GetLiveTargets();
            if (targets.Count == 0)
                return null;
            return new BodyIntersectionPropertyProxy(targets, ModifiesDocument);
        }

        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }

        /// <summary>
        /// Stops at the first target whose cosmetics have IgnoreHatchLines set. Targets with null
        /// cosmetics count as not ignoring, and an empty selection gives false.
        /// </summary>
        private bool IsHatchLinesIgnored()
        {
            foreach (ICrossSectionBodyIntersection bodyIntersection in Targets)
            {
                IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                if (hatchCosmetics != null && hatchCosmetics.IgnoreHatchLines)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one target's parent section has a broken-out subject. Targets without a
        /// parent are skipped.
        /// </summary>
        private bool HasBrokenOutSections()
        {
            foreach (ICrossSectionBodyIntersection bodyIntersection in Targets)
            {
                IViewCrossSectionInfo cs = bodyIntersection.Parent;
                if (cs != null && cs.Subject is IBrokenOutCrossSection)
                {
                    return true;
                }
            }
            return false;
        }

        private object GetHatchAngle()
        {
            // A target with no cosmetics contributes the Default resource string rather than a
            // number. Any other target contributes its angle formatted with the current Units.
            object result =
                GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                            {
                                                double angle;
                                                 IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                                                 if (hatchCosmetics != null)
                                                 {
                                                     angle = hatchCosmetics.Angle;
                                                 }
                                                 else return Resources.Default;
                                                return Numeric.Angle.Format(angle, Units);
                                            });
            return result;
        }

        /// <summary>
        /// Every target with cosmetics gets the same parsed angle, while targets with null
        /// cosmetics are left alone. Because parsing happens inside the loop, invalid text throws
        /// at the first eligible target before anything changes. If no target has cosmetics,
        /// nothing is parsed and nothing is thrown.
        /// </summary>
        private void SetHatchAngle(object value)
        {
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                ICrossSectionBodyIntersection bodyIntersection = target as ICrossSectionBodyIntersection;
                if (bodyIntersection != null && bodyIntersection.HatchCosmetics != null)
                {
                    IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                    double hatchAngle;
                    // The cast requires a string value; anything else throws InvalidCastException.
                    if (!Numeric.Angle.Parse((string)value, out hatchAngle))
                    { throw CommandException.Create(Resources.InvalidProperty); }
                    // The cosmetics are only replaced when the angle really differs, which avoids
                    // needless document changes when the same value is re-entered.
                    if (hatchCosmetics.Angle != hatchAngle)
                    {
                        // HatchCosmetics is replaced as a whole, not edited in place. The
                        // constructor takes exclude, ignore-lines, angle, spacing and phase in
                        // that order, and every field except the angle is copied from the old
                        // instance.
                        bodyIntersection.HatchCosmetics =
                            new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines,
                                               hatchAngle, hatchCosmetics.Spacing, hatchCosmetics.Phase);
                    }
                }
            }
            // Runs after the loop even when no target changed, so the view is always redrawn once
            // per edit.
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        private object GetHatchSpacing()
        {
            object result =
               GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                           {
                                               double spacing;
                                               IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                                               if (hatchCosmetics != null)
                                               {
                                                   spacing = hatchCosmetics.Spacing;
                                               }
                                               else return Resources.Default;
                                               // Spacing is a length, so it is formatted with the
                                               // length formatter and Units, unlike the angle.
                                               return Numeric.Length.Format(spacing, Units);
                                           });
            return result;
        }

        private void SetHatchSpacing(object value)
        {
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                ICrossSectionBodyIntersection bodyIntersection = target as ICrossSectionBodyIntersection;
                if (bodyIntersection != null && bodyIntersection.HatchCosmetics != null)
                {
                    IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                    double hatchSpacing;
                    if (!Numeric.Length.Parse((string)value, Units, out hatchSpacing))
                    { throw CommandException.Create(Resources.InvalidProperty); }
                    if (hatchCosmetics.Spacing != hatchSpacing)
                    {
                        // Phase is stored as a fraction of the spacing, so it is rescaled to keep
                        // the absolute offset, Spacing times Phase, the same. For example, spacing
                        // 2 with phase 0.25 gives an offset of 0.5. Changing the spacing to 4
                        // gives phase 2 * 0.25 / 4 = 0.125, and the offset is still 0.5.
                        double hatchPhase = hatchCosmetics.Spacing * hatchCosmetics.Phase / hatchSpacing;

                        bodyIntersection.HatchCosmetics =
                            new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines,
                                                    hatchCosmetics.Angle, hatchSpacing, hatchPhase);
                    }
                }
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        private object GetDepth()
        {
            // Depth belongs to the parent broken-out section, not to the cosmetics. A null target,
            // a missing parent or a section that is not broken-out all contribute null.
            object result =
              GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                         {
                                             if (bodyIntersection == null) return null;
                                             IViewCrossSectionInfo cs = bodyIntersection.Parent;
                                             if (cs == null) return null;
                                             IBrokenOutCrossSection bocs = cs.Subject as IBrokenOutCrossSection;
                                             if (bocs == null) return null;

                                             // The options passed here let a negative depth be
                                             // displayed.
                                             return Numeric.Length.Format(bocs.Depth, Units,
                                                Numeric.Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true);
                                         });
            return result;
        }

        /// <summary>
        /// Writes the parsed depth straight onto each broken-out section, with no change check and
        /// no replacement object. If several selected targets share one section, that section is
        /// set once per target with the same value. As with the other setters, invalid text throws
        /// at the first target that reaches the parse.
        /// </summary>
        private void SetDepth(object value)
        {
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                if (target != null)
                {
                    IViewCrossSectionInfo cs = target.Parent;
                    if (cs != null)
                    {
                        IBrokenOutCrossSection bocs = cs.Subject as IBrokenOutCrossSection;
                        if (bocs != null)
                        {
                            double depth;
                            if (!Numeric.Length.Parse((string)value, Units, out depth))
                            { throw CommandException.Create(Resources.InvalidProperty); }
                            bocs.Depth = depth;
                        }
                    }
                }
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        private object GetHatchPhase()
        {
            object result =
              GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                                 {
                                                     double phase;
                                                     IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                                                     if (hatchCosmetics != null)
                                                     {
                                                         // The stored fraction is turned into an absolute
                                                         // length for display. For example, phase 0.25 with
                                                         // spacing 2 shows as 0.5.
                                                         phase = hatchCosmetics.Phase * hatchCosmetics.Spacing;
                                                     }
                                                     else return Resources.Default;
                                                     return Numeric.Length.Format(phase, Units);
                                                 });
            return result;
        }

        private void SetHatchPhase(object value)
        {
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                ICrossSectionBodyIntersection bodyIntersection = target as ICrossSectionBodyIntersection;
                if (bodyIntersection != null && bodyIntersection.HatchCosmetics != null)
                {
                    IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                    double hatchPhase;
                    if (!Numeric.Length.Parse((string)value, Units, out hatchPhase))
                    { throw CommandException.Create(Resources.InvalidProperty); }
                    // With zero spacing the typed length cannot be turned into a fraction, so that
                    // target keeps its old cosmetics.
                    if (hatchCosmetics.Spacing != 0.0)
                    {
                        // The typed length becomes a fraction of the spacing, and whole spacings
                        // are dropped when the fraction goes past 1. For example, with spacing 2
                        // an input of 5 gives 2.5 and is stored as 0.5. An input of 2 gives
                        // exactly 1.0, which is kept as it is.
                        double normPhase = hatchPhase / hatchCosmetics.Spacing;
                        if (normPhase > 1.0) { normPhase -= (int)normPhase; }// the method later assumes phase is range (0, 1]
                        // Only a changed fraction replaces the cosmetics; spacing, angle and both
                        // flags are carried over unchanged.
                        if (hatchCosmetics.Phase != normPhase)
                        {
                            bodyIntersection.HatchCosmetics =
                                new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines,
                                                        hatchCosmetics.Angle,hatchCosmetics.Spacing, normPhase);
                        }
                    }
                }
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        private object GetIgnoreHatchLines()
        {
            object result =
                GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                            {
                                                // A target without cosmetics is reported as Lines,
                                                // so it is shown like a target that draws its lines.
                                                bool ignoreHatchLines = false;
                                                IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                                                if (hatchCosmetics != null)
                                                {
                                                    ignoreHatchLines = hatchCosmetics.IgnoreHatchLines;
                                                }
                                                HatchFillStyle toReturn = HatchFillStyle.Lines;
                                                if (ignoreHatchLines)
                                                    toReturn = HatchFillStyle.Solid;
                                                return toReturn;
                                            }
                    );
            return result;
        }

        private void SetIgnoreHatchLines(object value)
        {
            bool ignoreLines = false;
            // The boxed value is unboxed as HatchFillStyle, and any style other than Solid turns
            // line drawing back on.
            if ((HatchFillStyle)(value) == HatchFillStyle.Solid)
                ignoreLines = true;
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                ICrossSectionBodyIntersection bodyIntersection = target as ICrossSectionBodyIntersection;
                if (bodyIntersection != null && bodyIntersection.HatchCosmetics != null)
                {
                    IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                    // Only the ignore flag changes, while angle, spacing and phase are kept. This
                    // means switching back to Lines restores the earlier pattern.
                    if (hatchCosmetics.IgnoreHatchLines != ignoreLines)
                    {
                        bodyIntersection.HatchCosmetics =
                            new HatchCosmetics(hatchCosmetics.Exclude, ignoreLines,
                                                hatchCosmetics.Angle, hatchCosmetics.Spacing, hatchCosmetics.Phase);
                    }
                }
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        private object GetHatchExclude()
        {
            object result =
                GetCommonValueInLiveTargets(delegate(ICrossSectionBodyIntersection bodyIntersection)
                                            {
                                                // A target without cosmetics is reported as No, the
                                                // same as one that is not excluded.
                                                bool excluded = false;
                                                IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                                                if (hatchCosmetics != null)
                                                {
                                                    excluded = hatchCosmetics.Exclude;
                                                }
                                                YesNo toReturn = YesNo.No;
                                                if (excluded)
                                                    toReturn = YesNo.Yes;
                                                return toReturn;
                                            }
                    );
            return result;
        }

        private void SetHatchExclude(object value)
        {
            bool excludeBodyIntersection = false;
            // Unboxes the enum. Only Yes excludes the intersection, and every other value clears
            // the flag.
            if ((YesNo)(value) == YesNo.Yes)
                excludeBodyIntersection = true;
            foreach (ICrossSectionBodyIntersection target in Targets)
            {
                ICrossSectionBodyIntersection bodyIntersection = target as ICrossSectionBodyIntersection;
                if (bodyIntersection != null && bodyIntersection.HatchCosmetics != null)
                {
                    IHatchCosmetics hatchCosmetics = bodyIntersection.HatchCosmetics;
                    // Like the other hatch setters, this skips targets that already match and
                    // rebuilds the cosmetics with only Exclude changed.
                    if (hatchCosmetics.Exclude != excludeBodyIntersection)
                    {
                        bodyIntersection.HatchCosmetics =
                            new HatchCosmetics(excludeBodyIntersection, hatchCosmetics.IgnoreHatchLines, hatchCosmetics.Angle, hatchCosmetics.Spacing, hatchCosmetics.Phase);
                    }
                }
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }
    }
}

namespace OblaLio
{
	/// <summary>
	/// A list box that draws each item itself, putting an IconItem's image at the left of its row
	/// and the text just to its right.
	/// </summary>
	public class ImageListBox : ListBox
	{
		public ImageListBox()
		{
			// Owner-draw mode is what makes the control call OnDrawItem for each row instead of
			// drawing plain text itself.
			this.DrawMode = DrawMode.OwnerDrawVariable;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			IconItem item;
			// Background and focus rectangle are drawn first so that the image and text are
			// painted on top of them.
			e.DrawBackground();
			e.DrawFocusRectangle();

			Rectangle bounds = e.Bounds;           

            // The brush uses the state-dependent ForeColor, so the text colour follows selection.
            // The using block disposes the brush after each item is drawn.
            using (Brush myBrush = new SolidBrush(e.ForeColor))
            {

                try
                {
                    // Items that are not IconItem make this cast throw, and the catch then draws
                    // their ToString text instead.
                    item = (IconItem)Items[e.Index];
                    if (item.Image != null)
                    {
                        e.Graphics.DrawImage(item.Image, bounds.Left, bounds.Top);
                        // The text is offset by the image's own width, because the image is drawn
                        // at its native size from the row's top-left corner.
                        e.Graphics.DrawString(item.Text, e.Font, myBrush, bounds.Left + item.Image.Width, bounds.Top);
                    }
                    else
                        e.Graphics.DrawString(item.Text, e.Font, myBrush, bounds.Left, bounds.Top);
                }
                catch
                {

                    // An index of -1 means there is no item to draw, so the control's own Text is
                    // drawn in its place.
                    if (e.Index != -1)
                        e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, myBrush, bounds.Left, bounds.Top);
                    else
                        e.Graphics.DrawString(this.Text, e.Font, myBrush, bounds.Left, bounds.Top);
                }
            }
			// Calling the base method afterwards still raises the DrawItem event for any outside
			// handlers.
			base.OnDrawItem(e);
		}
	}

	/// <summary>
	/// Pairs display text with an image that is fixed at construction and an optional Value object
	/// for the caller's own use.
	/// </summary>
	public class IconItem
	{
		private string text;
		private object objValue;
		private readonly Image image;

		public IconItem(string text, Image image)
		{
			this.text = text;
			this.image = image;
		}

		public object Value
		{
			get { return objValue; }
			set { objValue = value; }
		}

		public string Text
		{
			set { text = value; }
			get { return text; }
		}

		public Image Image
		{
			get { return image; }
		}

		/// <summary>
		/// Returning Text lets ordinary list controls, and ImageListBox's fallback path, show the
		/// same label.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}

    /// <summary>
    /// Holds no state of its own: its single Periodic row reads and writes through the active
    /// window's current tool whenever that tool is an ISketchOnSolidTool.
    /// </summary>
    public class FaceCurvePropertiesProxy : DynamicPropertyTable
    {
        public FaceCurvePropertiesProxy(bool modifiesDocument)
            : base(modifiesDocument)
        {
            // The initial value comes from GetPeriodic at construction, so it reflects whatever
            // tool is active at that moment.
            this.Properties.Add(new PropertyData("Periodic", Resources.Periodic, typeof(bool), Resources.MiscGroup, Resources.EmptyHelp, null, typeof(System.ComponentModel.BooleanConverter), GetPeriodic(), new SetterDelegate(SetPeriodic), new GetterDelegate(GetPeriodic), null, false, Resources.ChangePeriodic));
        }

        private object GetPeriodic()
        {
            // The tool is looked up again on every call, so the row always follows whichever tool
            // is active when it is read.
            var curveTool = InteractionWindow.ActiveWindow.ActiveTool as ISketchOnSolidTool;
            if (curveTool != null)
            {
                return curveTool.GetPeriodic();
            }
            // When the active tool is not a sketch-on-solid tool the row shows false.
            return false;
        }

        private void SetPeriodic(object value)
        {
            var curveTool = InteractionWindow.ActiveWindow.ActiveTool as ISketchOnSolidTool;
            if (curveTool != null)
            {
                // The value is unboxed as bool. When no matching tool is active, the edit is
                // silently dropped.
                curveTool.SetPeriodic((bool)value);
            }
        }

    }

}
