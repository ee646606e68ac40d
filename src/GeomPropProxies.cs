/*
 * Builds property-grid proxies for selections of datum target points, mesh points and evaluation
 * patterns, each deriving from MultiObjectProxy over a collection of targets. A constructor
 * registers PropertyData entries that pair a getter and a setter, and reads each getter once to
 * seed the initial value. The getters pass a per-target lambda to GetCommonValueInLiveTargets,
 * which turns the values of the live targets into the one value the grid shows. Setters parse the
 * grid's text in the current units and then either assign to live targets directly or go through
 * ModifyMultiplePropertiesWorker, which receives the masters, a parse delegate and a set delegate.
 * CreateRefreshedCopy rebuilds a proxy over the targets still live and returns null once none
 * remain.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;

using OblaLio.Presentation;
using OblaLio.UserInterface;
using OblaLio.Custom;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.Geometry;
using Resources = OblaLio.Properties.Resources;


namespace OblaLio
{
    // -----------------------------------------------------------------------------
    public class DatumTargetPointPropertiesProxy : MultiObjectProxy<IDatumTargetPoint>
    {
        /// <summary>
        /// Gives the display rank of a datum target parameter by its localized name: Type 0, Radius
        /// 1, Width 2, Height 3, Rotation 4, Point Size 5, Hatch Spacing 6, Hatch Angle 7. Any
        /// other name gets 99, so it sorts after all of these.
        /// </summary>
        private static int GetOrder(string name)
        {
            if (name.Equals(Resources.TypeProperty))
                return 0;
            if (name.Equals(Resources.Radius))
                return 1;
            if (name.Equals(Resources.Width))
                return 2;
            if (name.Equals(Resources.Height))
                return 3;
            if (name.Equals(Resources.Rotation))
                return 4;
            if (name.Equals(Resources.PointSize))
                return 5;
            if (name.Equals(Resources.DatumTargetHatchSpacing))
                return 6;
            if (name.Equals(Resources.DatumTargetHatchAngle))
                return 7;
            return 99;
        }

        /// <summary>
        /// Expects both arguments to be PropertyData. When both lie outside the datum target
        /// category, they sort by name. When only one lies inside, it is ranked as if its name were
        /// the category title, so the whole category sorts as one block among the other properties.
        /// When both lie inside, the GetOrder difference decides, e.g. Type (0) against Height (3)
        /// gives -3, so Type comes first.
        /// </summary>
        static int DatumTargetPropertyComparer(object first, object second)
        {
            PropertyData a = first as PropertyData;
            PropertyData b = second as PropertyData;

            if (!a.CategoryAttribute.Equals(Resources.DatumTargetParameters) && !b.CategoryAttribute.Equals(Resources.DatumTargetParameters))
                return a.Name.CompareTo(b.Name);
            if (a.CategoryAttribute.Equals(Resources.DatumTargetParameters) && !b.CategoryAttribute.Equals(Resources.DatumTargetParameters))
                return Resources.DatumTargetParameters.CompareTo(b.Name);
            if (!a.CategoryAttribute.Equals(Resources.DatumTargetParameters) && b.CategoryAttribute.Equals(Resources.DatumTargetParameters))
                return a.Name.CompareTo(Resources.DatumTargetParameters);

            int i = GetOrder(a.Name);
            int j = GetOrder(b.Name);
            return i - j;
        }
        /// <summary>
        /// Each getter runs once here to supply the initial value, and it is also passed as a
        /// delegate so the grid can read the value again later.
        /// </summary>
        public DatumTargetPointPropertiesProxy(ICollection<IDatumTargetPoint> datumTargets,
            bool modifiesDocument)
            : base(datumTargets, modifiesDocument, true, false)
        {
            // Radius records its change under Resources.ChangeRadius, while the other length and
            // angle entries use Resources.ChangeDatumTargetParameters.
            Properties.Add(new PropertyData(
                        "Radius",
                        Resources.Radius,
                        typeof(string),
                        Resources.DatumTargetParameters,
                        Resources.EmptyHelp,                        
                        GetRadius(),
                        this.SetRadius,
                        this.GetRadius,                        
                        DatumTargetPropertyComparer,
                        Resources.ChangeRadius));

            Properties.Add(new PropertyData(
                       "Width",
                       Resources.Width,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetWidth(),
                       this.SetWidth,
                       this.GetWidth,                       
                       DatumTargetPropertyComparer,
                       Resources.ChangeDatumTargetParameters));

            Properties.Add(new PropertyData(
                       "Height",
                       Resources.Height,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetHeight(),
                       this.SetHeight,
                       this.GetHeight,                       
                       DatumTargetPropertyComparer,
                       Resources.ChangeDatumTargetParameters));

            Properties.Add(new PropertyData(
                       "Rotation",
                       Resources.Rotation,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetRotation(),
                       this.SetRotation,
                       this.GetRotation,
                       DatumTargetPropertyComparer,
                       Resources.ChangeDatumTargetParameters));

            // Point Size passes null in the position where Radius, Width, Height and Rotation pass
            // DatumTargetPropertyComparer.
            PropertyData pointSize = new PropertyData(
                       "PointSize",
                       Resources.PointSize,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetPointSize(),
                       this.SetPointSize,
                       this.GetPointSize,
                       null,
                       Resources.ChangeDatumTargetParameters);
            // The editor's list holds one entry, the point size from the user detail settings
            // formatted in the current units, so the user can pick that value.
            EditableComboBoxTypeEditor etePt = new EditableComboBoxTypeEditor();
            etePt.ListBox.Items.Add(Length.Format(((IUserDetailSettings)Settings).DatumTargetPointSize, Units, false));
            pointSize.Attributes = new Attribute[] { new EditorInstanceAttribute(etePt) };
            Properties.Add(pointSize);

            // Unlike the string entries, Type is declared as the DatumTargetPointType enum and
            // uses a different PropertyData overload that also takes
            // DatumTargetPointTypeConverter.
            PropertyData pointType = new PropertyData(
                       "Type",
                       Resources.TypeProperty,
                       typeof(DatumTargetPointType),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       null,
                       typeof(DatumTargetPointTypeConverter),
                       GetPointType(),
                       this.SetPointType,
                       this.GetPointType,
                       DatumTargetPropertyComparer,
                       false,
                       Resources.ChangeSurfaceAttachmentType);
            Properties.Add(pointType);

            PropertyData hatchSpacing = new PropertyData(
                       "Hatch Spacing",
                       Resources.DatumTargetHatchSpacing,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetHatchSpacing(),
                       this.SetHatchSpacing,
                       this.GetHatchSpacing,
                       null,
                       Resources.ChangeDatumTargetParameters);
            EditableComboBoxTypeEditor eteHatchSpacing = new EditableComboBoxTypeEditor();
            eteHatchSpacing.ListBox.Items.Add(Length.Format(((IUserDetailSettings)Settings).DatumTargetHatchSpacing, Units, false));
            hatchSpacing.Attributes = new Attribute[] { new EditorInstanceAttribute(eteHatchSpacing) }; ;
            Properties.Add(hatchSpacing);

            PropertyData hatchAngle = new PropertyData(
                       "Hatch Angle",
                       Resources.DatumTargetHatchAngle,
                       typeof(string),
                       Resources.DatumTargetParameters,
                       Resources.EmptyHelp,
                       GetHatchAngle(),
                       this.SetHatchAngle,
                       this.GetHatchAngle,
                       null,
                       Resources.ChangeDatumTargetParameters);
            EditableComboBoxTypeEditor eteHatchAngle = new EditableComboBoxTypeEditor();
            // Angle.Format takes only the value and the units, with no third flag as in the
            // Length.Format calls.
            eteHatchAngle.ListBox.Items.Add(Angle.Format(((IUserDetailSettings)Settings).DatumTargetHatchAngle, Units));
            hatchAngle.Attributes = new Attribute[] { new EditorInstanceAttribute(eteHatchAngle) }; ;
            Properties.Add(hatchAngle);
            // Runs after every entry has been added, so the ordering covers all eight properties.
            Sort();
        }

        /// <summary>
        /// Shows Resources.Default when the point's definition has no hatch angle of its own.
        /// Otherwise it formats the point's HatchAngle property, not the definition's nullable
        /// field.
        /// </summary>
        private object GetHatchAngle()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                if(pres.Definition.HatchAngle.HasValue)
                    return Angle.Format(pres.HatchAngle, Units);
                return Resources.Default;
            });
        }

        /// <summary>
        /// Stores the parsed result on the definition. A null result clears the point's own angle,
        /// so GetHatchAngle shows Default again.
        /// </summary>
        private static void DoSetHatchAngle(IDatumTargetPoint pt, object value, double? valueStr)
        {
            if (pt != null)
                pt.Definition.HatchAngle = valueStr;
        }

        /// <summary>
        /// Text equal to Resources.Default, ignoring case under the current culture, yields null,
        /// e.g. both "default" and "DEFAULT" match. Any other text must pass Angle.Parse or a
        /// CommandException with InvalidProperty is thrown. Negative angles are not rejected,
        /// unlike the length parser below.
        /// </summary>
        public static void ParseAngleValue(IUnits units, object value, ref double? valueStr)
        {
            if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
            {
                valueStr = null;
            }
            else
            {
                double val;
                if (!Angle.Parse((string)value, out val))
                    throw CommandException.Create(Resources.InvalidProperty);
                valueStr = val;
            }
        }
        /// <summary>
        /// The worker runs over WalkLiveTargetMasters rather than the live targets. The ref
        /// variable starts at null and is filled by ParseAngleValue, and DoSetHatchAngle takes that
        /// double? for each point.
        /// </summary>
        private void SetHatchAngle(object value)
        {
            double? valueStr = null;
            ModifyMultiplePropertiesWorker<IDatumTargetPoint, object, double?>.Execute(
                Units,
                WalkLiveTargetMasters(),
                value,
                ref valueStr,
                ParseAngleValue,
                DoSetHatchAngle,
                Resources.ChangeDatumTargetParameters);
        }

        /// <summary>
        /// Follows the same Default-or-formatted rule as GetHatchAngle, reading HasValue from the
        /// definition and formatting the point's HatchSpacing.
        /// </summary>
        private object GetHatchSpacing()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                if (pres.Definition.HatchSpacing.HasValue)
                    return Length.Format(pres.HatchSpacing, Units, false);
                return Resources.Default;
            });            
        }

        /// <summary>
        /// A null result removes the definition's hatch spacing, so GetHatchSpacing shows Default
        /// again.
        /// </summary>
        private static void DoSetHatchSpacing(IDatumTargetPoint pt, object value, double? valueStr)
        {
            if (pt != null)
                pt.Definition.HatchSpacing = valueStr;
        }

        /// <summary>
        /// Uses ParseDoubleValue, so a hatch spacing must be a non-negative length or the Default
        /// text.
        /// </summary>
        private void SetHatchSpacing(object value)
        {
            double? valueStr = null;
            ModifyMultiplePropertiesWorker<IDatumTargetPoint, object, double?>.Execute(
                Units,
                WalkLiveTargetMasters(),
                value,
                ref valueStr,
                ParseDoubleValue,
                DoSetHatchSpacing,
                Resources.ChangeDatumTargetParameters);
        }

        /// <summary>
        /// Shows Default when the definition has no point size, and otherwise the point's PointSize
        /// formatted as a length.
        /// </summary>
        private object GetPointSize()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                if (pres.Definition.PointSize.HasValue)
                    return Length.Format(pres.PointSize, Units, false);
                return Resources.Default;
            });                        
        }
        /// <summary>
        /// Shared by the point size and hatch spacing setters. The Default text, matched
        /// case-insensitively, yields null. Other text is parsed with Length.Parse in the given
        /// units, and an unparsable value or one that Accuracy.LengthIsNegative flags throws a
        /// CommandException with InvalidProperty.
        /// </summary>
        public static void ParseDoubleValue(IUnits units, object value, ref double? valueStr)
        {
            if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
            {
                valueStr = null;
            }
            else
            {
                double val;
                if (!Length.Parse((string)value, units, out val) || Accuracy.LengthIsNegative(val))
                    throw CommandException.Create(Resources.InvalidProperty);
                valueStr = val;
            }
        }
        /// <summary>
        /// Its first parameter is typed as IDatumTarget, yet it is passed where the worker's set
        /// delegate expects an IDatumTargetPoint. The method-group conversion accepts this through
        /// parameter contravariance for reference types.
        /// </summary>
        public static void DoSetPointSize(IDatumTarget pt, object value, double? valueStr)
        {
            if (pt != null)
                pt.Definition.PointSize = valueStr;
        }
        private void SetPointSize(object value)
        {
            double? valueStr = null;
            ModifyMultiplePropertiesWorker<IDatumTargetPoint, object, double?>.Execute(
                Units,
                WalkLiveTargetMasters(),
                value,
                ref valueStr,
                ParseDoubleValue,
                DoSetPointSize,
                Resources.ChangeDatumTargetParameters);
        }

        /// <summary>
        /// Returns the enum value itself, not formatted text, matching the
        /// typeof(DatumTargetPointType) declared for this entry.
        /// </summary>
        private object GetPointType()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint t) { return t.DatumTargetPointType; });
        }
        /// <summary>
        /// Iterates Targets rather than WalkLiveTargets and casts the value straight to the enum
        /// with no parsing. A value of any other type throws InvalidCastException at the cast.
        /// </summary>
        private void SetPointType(object value)
        {
            foreach (IDatumTargetPoint pt in Targets)
                pt.DatumTargetPointType = (DatumTargetPointType)value;
        }

        /// <summary>
        /// Width has no Default state: the point's current width is always formatted.
        /// </summary>
        private object GetWidth()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                return Length.Format(pres.Width, Units, false);
            });            
        }

        /// <summary>
        /// The value is parsed and checked before the loop, so invalid or negative text throws
        /// before any point is changed. The parsed width is then written to each live target, not
        /// to its definition.
        /// </summary>
        private void SetWidth(object value)
        {            
            double val;
            if (!Length.Parse((string)value, Units, out val) || Accuracy.LengthIsNegative(val))
                throw CommandException.Create(Resources.InvalidProperty);

            foreach (IDatumTargetPoint pres in WalkLiveTargets())
                pres.Width = (double)val;
        }
        /// <summary>
        /// Rotation is shown in angle format and, like width, has no Default state.
        /// </summary>
        private object GetRotation()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                return Angle.Format(pres.Rotation, Units);
            });
        }

        /// <summary>
        /// When Angle.Parse fails, the method returns without throwing, so the rotation of every
        /// point stays as it was and no error reaches the caller. Negative angles are accepted.
        /// </summary>
        private void SetRotation(object value)
        {
            double val;
            if (!Angle.Parse((string)value, out val))
                return;

            foreach (IDatumTargetPoint pres in WalkLiveTargets())
                pres.Rotation = (double)val;
        }

        private object GetHeight()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                return Length.Format(pres.Height, Units, false);
            });            
        }

        /// <summary>
        /// Same parse-then-assign order as SetWidth: no point changes unless the text is a valid
        /// non-negative length.
        /// </summary>
        private void SetHeight(object value)
        {
            double val;
            if (!Length.Parse((string)value, Units, out val) || Accuracy.LengthIsNegative(val))
                throw CommandException.Create(Resources.InvalidProperty);

            foreach (IDatumTargetPoint pres in WalkLiveTargets())
                pres.Height = (double)val;
        }

        private object GetRadius()
        {
            return GetCommonValueInLiveTargets(delegate(IDatumTargetPoint pres)
            {
                return Length.Format(pres.Radius, Units, false);
            });            
        }

        /// <summary>
        /// Same parse-then-assign order as SetWidth: no point changes unless the text is a valid
        /// non-negative length.
        /// </summary>
        private void SetRadius(object value)
        {
            double val;
            if (!Length.Parse((string)value, Units, out val) || Accuracy.LengthIsNegative(val))
                throw CommandException.Create(Resources.InvalidProperty);

            foreach (IDatumTargetPoint pres in WalkLiveTargets())
                pres.Radius = (double)val;
        }     
        /// <summary>
        /// A fresh proxy is built so that every getter reads the surviving targets again. A null
        /// result when no live target remains must be handled by the caller.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IDatumTargetPoint> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new DatumTargetPointPropertiesProxy(liveTargets, ModifiesDocument);
        }
    }

    // -----------------------------------------------------------------------------
    public class MeshPointPropertiesProxy : MultiObjectProxy<IMeshPoint>
    {
        /// <summary>
        /// Color and Style pass null as their setter, so both entries can only be read. Both use
        /// Resources.ChangeColor as their change text.
        /// </summary>
        public MeshPointPropertiesProxy(ICollection<IMeshPoint> meshPoints,
            bool modifiesDocument)
                : base(meshPoints, modifiesDocument, true, false)
        {
            PropertyData colorProperty = new PropertyData(
                                            "Color",
                                            Resources.Color,
                                            typeof(ColorHelper<IColor>),
                                            Resources.AppearanceGroup,
                                            Resources.EmptyHelp,
                                            GetColor(),
                                            null,
                                            this.GetColor,
                                            null,
                                            Resources.ChangeColor);

            PropertyData styleProperty = new PropertyData(
                                            "Style",
                                            Resources.Style,
                                            typeof(string),
                                            Resources.AppearanceGroup,
                                            Resources.EmptyHelp,
                                            GetStyle(),
                                            null,
                                            this.GetStyle,
                                            null,
                                            Resources.ChangeColor);

            Properties.Add(colorProperty);
            Properties.Add(styleProperty);

            Sort();
        }
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IMeshPoint> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new MeshPointPropertiesProxy(liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// Adds nothing beyond the base debug properties.
        /// </summary>
        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }

        /// <summary>
        /// Only mesh points coded Entire or Body show appearance values. For any other code, the
        /// Color and Style getters produce null for that point.
        /// </summary>
        static bool ShouldShowProperties(IMeshPoint meshPoint)
        {
            return meshPoint.Code == MeshPointCode.Entire || meshPoint.Code == MeshPointCode.Body;
        }

        /// <summary>
        /// Resolves a point's color in priority order. A surface color on the parent wins and is
        /// wrapped as a material helper. Next comes a color override: if HasColorOverride reports
        /// one but the color is null, the result is null rather than a fallback. Otherwise the
        /// color comes from the parent's appearance, using the active window's visual overrides,
        /// and when no window is active the null-conditional operator passes null.
        /// </summary>
        static IColorHelper GetColorHelper(IMeshPoint meshPoint)
        {
            ISurfaceColor surfaceColor;
            if (SurfaceColor.TryGetSurfaceColor(meshPoint.Parent, out surfaceColor))
                return new ColorHelper<IColorMaterial>(surfaceColor.ColorMaterial);

            Color? color;
            if (meshPoint.HasColorOverride(out color))
                return !color.HasValue ? null : new ColorHelper<SimpleColor>(new SimpleColor(color.Value));

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            return new ColorHelper<SimpleColor>(new SimpleColor(
                AppearanceHelper.GetColor(meshPoint.Parent, window?.VisualOverrides)));
        }
        /// <summary>
        /// Returns a color helper per qualifying mesh point, so the shown value comes from
        /// GetCommonValueInLiveTargets over those helpers.
        /// </summary>
        private object GetColor()
        {
            return GetCommonValueInLiveTargets(delegate (IMeshPoint meshPoint)
            {
                if (!ShouldShowProperties(meshPoint))
                    return null;

                return GetColorHelper(meshPoint);
            });
        }


        /// <summary>
        /// Calls GetColorHelper again on its own, so a point's color is resolved separately for
        /// Color and for Style. A point without a resolvable color yields null.
        /// </summary>
        private object GetStyle()
        {
            return GetCommonValueInLiveTargets(delegate (IMeshPoint meshPoint)
            {
                if (!ShouldShowProperties(meshPoint))
                    return null;

                Color? color = GetColorHelper(meshPoint)?.Color;
                if (color == null)
                    return null;

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                Color layerColor = meshPoint.Parent.Layer.Color;
                FillStyle style = AppearanceHelper.GetFillStyle(meshPoint.Parent, null);
                
                // The label starts as ByLayer and switches to ByColor when the effective color's
                // ARGB differs from the parent layer's. For example, a red layer and a red
                // effective color keep ByLayer, while a blue effective color gives ByColor.
                string returnString = Resources.ByLayer;
                if (layerColor.ToArgb() != color?.ToArgb())
                    returnString = Resources.ByColor;

                // Any fill style other than UnChanged appends ByStyle after a comma, e.g. a color
                // that matches the layer plus a changed fill gives the ByLayer text followed by ",
                // " and the ByStyle text. The fill style is looked up with null in place of window
                // overrides.
                if (style != FillStyle.UnChanged)
                    returnString += ", " + Resources.ByStyle;

                return returnString;
            });
        }

    }

    /// <summary>
    /// Adds no PropertyData of its own. Pattern properties are set up by a PatternSubProxy that
    /// receives this proxy, the same patterns and the same modifiesDocument flag.
    /// </summary>
    public sealed class EvalPatternPropertiesProxy : MultiObjectProxy<IEvaluationPattern>
    {
        /// <summary>
        /// Held for the lifetime of the proxy and never replaced, since it is readonly.
        /// </summary>
        private readonly PatternSubProxy<IEvaluationPattern> patternSubProxy;

        public EvalPatternPropertiesProxy(ICollection<IEvaluationPattern> patterns, bool modifiesDocument)
            : base(patterns, modifiesDocument, true, false)
        {
            this.patternSubProxy =
                new PatternSubProxy<IEvaluationPattern>(this, patterns, modifiesDocument);
        }
        /// <summary>
        /// The refreshed copy builds a new PatternSubProxy through the constructor, so it works
        /// only on the patterns still live. It returns null when none remain.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IEvaluationPattern> liveTargets = this.GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new EvalPatternPropertiesProxy(liveTargets, this.ModifiesDocument);
        }
    }
}
