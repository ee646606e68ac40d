/*
 * Turns the settings of one or more grid presentation objects into a flat list of editable
 * properties with localized labels. The constructor registers one PropertyData entry per setting.
 * Each entry pairs a getter, which combines every live target's value through
 * GetCommonValueInLiveTargets, with a setter that writes the new value onto every target. The
 * three axis format entries translate between a two-choice enum and each axis's suffix and prefix
 * strings through the two static helpers. The static string properties forward to resources for
 * labels and converter texts, and CreateRefreshedCopy rebuilds the whole list from the targets
 * still live.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;


namespace OblaLio
{
    /// <summary>
    /// Edits a collection of grid presentations as one. Every getter and setter below works on the
    /// targets held by the MultiObjectProxy base. The set of entries and their first values are
    /// fixed when the constructor runs, so a changed selection or changed geometry needs a new
    /// instance, which CreateRefreshedCopy provides.
    /// </summary>
    public class CarGridPropertiesProxy : MultiObjectProxy<ICarGridPresentation>
    {
        #region Properties -- format strings
        /// <summary>
        /// The six Format properties are the display texts the axis format converters at the end of
        /// this class show for the Symmetric and LeftRight choices, two per axis. Each getter reads
        /// the resource on every call rather than caching it.
        /// </summary>
        public static string FormatTT
        {
            get
            {
                return Resources.CarGridFormatTT;
            }
        }

        public static string FormatLTRT
        {
            get
            {
                return Resources.CarGridFormatLTRT;
            }
        }

        public static string FormatBB
        {
            get
            {
                return Resources.CarGridFormatBB;
            }
        }

        public static string FormatLBRB
        {
            get
            {
                return Resources.CarGridFormatLBRB;
            }
        }

        public static string FormatHH
        {
            get
            {
                return Resources.CarGridFormatHH;
            }
        }

        public static string FormatLHRH
        {
            get
            {
                return Resources.CarGridFormatLHRH;
            }
        }
        #endregion

        #region Properties - String helpers
        /// <summary>
        /// These helpers return the same resources the constructor passes directly as labels for
        /// the per-axis suffix and prefix entries, so texts shown elsewhere through them match the
        /// property list.
        /// </summary>
        public static string XNegativeSuffixString
        {
            get
            {
                return Resources.XNegativeSuffix;
            }
        }

        public static string XZeroSuffixString
        {
            get
            {
                return Resources.XZeroSuffix;
            }
        }

        public static string XPositiveSuffixString
        {
            get
            {
                return Resources.XPositiveSuffix;
            }
        }

        public static string XNegativeAxisPrefixString
        {
            get
            {
                return Resources.XNegativeAxisPrefix;
            }
        }

        public static string XPositiveAxisPrefixString
        {
            get
            {
                return Resources.XPositiveAxisPrefix;
            }
        }


        public static string YNegativeSuffixString
        {
            get
            {
                return Resources.YNegativeSuffix;
            }
        }

        public static string YZeroSuffixString
        {
            get
            {
                return Resources.YZeroSuffix;
            }
        }

        public static string YPositiveSuffixString
        {
            get
            {
                return Resources.YPositiveSuffix;
            }
        }

        public static string YNegativeAxisPrefixString
        {
            get
            {
                return Resources.YNegativeAxisPrefix;
            }
        }

        public static string YPositiveAxisPrefixString
        {
            get
            {
                return Resources.YPositiveAxisPrefix;
            }
        }

        public static string ZNegativeSuffixString
        {
            get
            {
                return Resources.ZNegativeSuffix;
            }
        }

        public static string ZZeroSuffixString
        {
            get
            {
                return Resources.ZZeroSuffix;
            }
        }

        public static string ZPositiveSuffixString
        {
            get
            {
                return Resources.ZPositiveSuffix;
            }
        }

        public static string ZNegativeAxisPrefixString
        {
            get
            {
                return Resources.ZNegativeAxisPrefix;
            }
        }

        public static string ZPositiveAxisPrefixString
        {
            get
            {
                return Resources.ZPositiveAxisPrefix;
            }
        }

        public static string DescriptionLabelString
        {
            get
            {
                return Resources.DescriptionLabelString;
            }
        }

        /// <summary>
        /// The axis name resources serve twice: directly as the labels of the axis label entries,
        /// and through GetPostFixedString as the labels of the three axis format entries.
        /// </summary>
        public static string XAxisNameString
        {
            get
            {
                return Resources.XAxisName;
            }
        }

        public static string YAxisNameString
        {
            get
            {
                return Resources.YAxisName;
            }
        }

        public static string ZAxisNameString
        {
            get
            {
                return Resources.ZAxisName;
            }
        }

        public static string ShowCarGridDescriptionString
        {
            get
            {
                return Resources.ShowCarGridDescription;
            }
        }

        public static string CarGridDisplayString
        {
            get
            {
                return Resources.CarGridDisplay;
            }
        }
        public static string CarGridIntervalString
        {
            get
            {
                return Resources.CarGridInterval;
            }
        }
        public static string CarGridColorString
        {
            get
            {
                return Resources.Color;
            }
        }

        public static string CarGridFontString
        {
            get
            {
                return Resources.CarGridFont;
            }
        }

        public static string CarGridDrawBaloonString
        {
            get
            {
                return Resources.CarGridDrawBalloon;
            }
        }

        public static string IntervalsPerGridLineString
        {
            get
            {
                return Resources.IntervalsPerGridLine;
            }
        }

        public static string ShowOriginString
        {
            get
            {
                return Resources.CarGridShowOrigin;
            }
        }

        public static string ShowBaselinesOnlyString
        {
            get
            {
                return Resources.ShowbaselinesOnly;
            }
        }

        public static string CarGridAllowOneDirectionString
        {
            get
            {
                return Resources.CarGridAllowOneDirection;
            }
        }
        public static string HorizontalTextLocationString
        {
            get
            {
                return Resources.CarGridHorizontalTextLocation;
            }
        }

        public static string VerticalTextLocationString
        {
            get
            {
                return Resources.CarGridVerticalTextLocation;
            }
        }

        /// <summary>
        /// Composite format string read from resources; GetPostFixedString fills it with an axis
        /// name to label the axis format entries.
        /// </summary>
        public static string PostFix
        {
            get
            {
                return Resources.CarGridPropertyLabelFormattingPostfix;
            }
        }

        /// <summary>
        /// Builds an entry label by formatting PostFix with one argument. A {0} in the resource
        /// receives the input, so a pattern such as "{0} format" with input "X" would give "X
        /// format". A pattern without {0} drops the input, and one that refers to {1} or higher
        /// makes String.Format throw FormatException.
        /// </summary>
        public static string GetPostFixedString(string input)
        {
            return String.Format(PostFix, input);
        }

        #endregion

        #region HelperMethods
        /// <summary>
        /// Works out which of the two format choices the stored suffixes of one axis correspond to.
        /// It reads the three suffixes of axis id and reports LeftRight only when the first equals
        /// leftRightNegativeSuffix and the third equals leftRightPositiveSuffix. Every other
        /// combination, including a match on only one side, is reported as Symmetric. The middle
        /// suffix is read but never compared, and prefixes are not looked at. It returns false only
        /// for null settings.
        /// </summary>
        public static bool TryGetCargridFormatOptionsFromStrings(ICarGridFormatSettings settings, AxisId id, string leftRightNegativeSuffix , string leftRightPositiveSuffix, string symmetricNegativeSuffix , string symmetricPositiveSuffix , out DefaultCarGridFormatOptions options )
        {
           // The out parameter must be assigned before the early return, so null settings still
           // leave LeftRight in options alongside false; callers have to test the return value
           // before using it.
           options = DefaultCarGridFormatOptions.LeftRight;
           if(settings == null)
           {
               return false;
           }           
           String suf1;
           String suf2;
           String suf3;
           // suf1 is compared with the negative suffix arguments and suf3 with the positive ones
           // below; suf2 takes part in no comparison.
           settings.GetAxisSuffix(id, out suf1,out suf2,out suf3);

            // String == compares by value, so equal text held in different instances still
            // matches, and a null stored suffix only matches a null argument.
            if( suf1 == leftRightNegativeSuffix && suf3 == leftRightPositiveSuffix )
           {
               options = DefaultCarGridFormatOptions.LeftRight;
            }
            else if( suf1 == symmetricNegativeSuffix  && suf3 == symmetricPositiveSuffix )
           {
               // This branch and the fallback both produce Symmetric. For example, suffixes that
               // equal neither pair, or a custom text typed into one of the per-axis suffix
               // entries, are shown as Symmetric.
               options = DefaultCarGridFormatOptions.Symmetric;
            }
            else
           {
               //default
               options = DefaultCarGridFormatOptions.Symmetric;
            }
              
           // Reached for any non-null settings, so true does not mean the suffixes matched either
           // pair exactly.
           return true;
        }
        /// <summary>
        /// Writes one axis's three suffixes and two sign prefixes from one of two caller-supplied
        /// sets: the leftRight set for LeftRight, the symmetric set for Symmetric and any other
        /// enum value. Suffixes are set before prefixes in both branches. Unlike
        /// TryGetCargridFormatOptionsFromStrings it does not check settings, so null settings
        /// throws NullReferenceException on the SetAxisSuffix call.
        /// </summary>
        public static void ChangeCarGridFormatSettingsByAxisId(ICarGridFormatSettings settings , AxisId id, DefaultCarGridFormatOptions formatOptions ,
                                                               string symmetricNegativeSuffix ,string symmetricZeroSuffix ,string symmetricPositiveSuffix,
                                                               string symmetricNegativePrefix ,string symmetricPositivePrefix ,
                                                               string leftRightNegativeSuffix ,string leftRightZeroSuffix ,string leftRightPositiveSuffix,
                                                               string leftRightNegativePrefix ,string leftRightPositivePrefix)
        {
            switch(formatOptions) 
            {
                case DefaultCarGridFormatOptions.LeftRight:
                    {
                    settings.SetAxisSuffix(id, leftRightNegativeSuffix, leftRightZeroSuffix, leftRightPositiveSuffix);
                    settings.SetAxisSignPrefix(id, leftRightNegativePrefix, leftRightPositivePrefix);
                    break;
                    }
                case DefaultCarGridFormatOptions.Symmetric:
                // The default label shares the Symmetric body, so a numeric enum value that names
                // neither member is written as Symmetric, in line with how the reader above falls
                // back to Symmetric.
                default:
                    {
                    settings.SetAxisSuffix(id, symmetricNegativeSuffix ,symmetricZeroSuffix , symmetricPositiveSuffix);
                    settings.SetAxisSignPrefix(id, symmetricNegativePrefix, symmetricPositivePrefix);
                    break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Decides whether the Show origin entry is offered. It walks the live targets and returns
        /// false as soon as one has a drawing sheet as parent, a plane on that sheet, and a valid
        /// geometry for that plane that is not unidirectional. Targets failing any of these checks
        /// are skipped, so with no targets, or none that can be measured, the result is true and
        /// the entry is left out.
        /// </summary>
        private bool IsUniDirectional()
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                // The as cast gives null for any parent that is not a drawing sheet, and such a
                // target is skipped instead of throwing.
                IDrawingSheet dsheet = carGrid.Parent as IDrawingSheet;

                if (dsheet != null)
                {
                    IPlane smart = dsheet.Plane;

                    if (smart != null)
                    {
                        // The geometry is requested for the plane of the sheet that owns the grid,
                        // so the answer belongs to that sheet's plane.
                        ICarGridGeometry geo = carGrid.GetGeometry(smart);

                        // IsValid is tested first, so the IsUniDirectional flag of an invalid
                        // geometry is never consulted.
                        if (geo != null && geo.IsValid)
                        {
                            // One qualifying target is enough: in a selection holding grids of
                            // both kinds, false is returned and the entry is shown for the whole
                            // selection.
                            if (geo.IsUniDirectional == false) { return false; }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Registers every property entry for the given grids. Each entry gets its initial value by
        /// calling its getter at once, which works because the base constructor has already stored
        /// the targets before this body runs. Most entries use the shorter PropertyData overload;
        /// those for Font, the booleans, the text locations and the axis formats use the longer one
        /// that also names a TypeConverter type.
        /// </summary>
        public CarGridPropertiesProxy(ICollection<ICarGridPresentation> carGrids, bool modifiesDocument)
            : base(carGrids, modifiesDocument, true, false)
        {

            // The getter asks AppearanceHelper for each grid's color while the setter writes
            // MasterOverrideColor, so reading and writing go through different members.
            Properties.Add(new PropertyData("Color", CarGridColorString, typeof(Color), Resources.CarGridParams, Resources.EmptyHelp, GetColor(), new SetterDelegate(this.SetColor), new GetterDelegate(this.GetColor), null, Resources.ChangeCarGridColor));

            // Registered as typeof(int) and written through an unboxing cast, so the value handed
            // to the setter must be a boxed Int32.
            Properties.Add(new PropertyData("Intervals per grid line", IntervalsPerGridLineString, typeof(int), Resources.CarGridParams, Resources.EmptyHelp, GetIntervalsPerGridLineString(), new SetterDelegate(this.SetIntervalsPerGridLineString), new GetterDelegate(this.GetIntervalsPerGridLineString), null, Resources.ChangeIntervalsPerGridLine));

            // CarGridFontConverter is named for how the Font is shown and edited. The getter
            // returns the grid's Font, while the setter splits the chosen Font into FontName and
            // DescriptionFontSize.
            Properties.Add(new PropertyData("Font", CarGridFontString, typeof(Font), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(OblaLio.CarGridFontConverter), GetFont(), new SetterDelegate(this.SetFont), new GetterDelegate(this.GetFont), null, false, Resources.ChangeCarGridFontProperty));

            // The interval is edited as text: the getter formats the length in the proxy's Units
            // and the setter parses it back in the same Units, refusing text that does not parse
            // or is not positive.
            Properties.Add(new PropertyData("Grid interval", CarGridIntervalString, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetSearchRange(), new SetterDelegate(this.SetSearchRange), new GetterDelegate(this.GetSearchRange), null, Resources.ChangeCarGridInterval));

            Properties.Add(new PropertyData("Show balloons around grid labels", CarGridDrawBaloonString, typeof(Boolean), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(BooleanConverter), GetDrawBaloon(), new SetterDelegate(this.SetDrawBaloon), new GetterDelegate(this.GetDrawBaloon), null, false, Resources.CarGridToggleDrawBalloon));

            // Show origin is only registered when IsUniDirectional returns false, that is when at
            // least one grid has valid geometry that is not unidirectional; a refreshed copy
            // evaluates this again.
            if(IsUniDirectional() == false){
            Properties.Add(new PropertyData("Show origin", ShowOriginString, typeof(Boolean), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(BooleanConverter), GetShowOrigin(), new SetterDelegate(this.SetShowOrigin), new GetterDelegate(this.GetShowOrigin), null, false, Resources.CarGridToggleOrigin));
            }

            Properties.Add(new PropertyData("Show baselines only", ShowBaselinesOnlyString, typeof(Boolean), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(BooleanConverter), GetShowBaselinesOnly(), new SetterDelegate(this.SetShowBaselinesOnly), new GetterDelegate(this.GetShowBaselinesOnly), null, false, Resources.CarGridToggleBaselinesOnly));

            Properties.Add(new PropertyData("Show when at least one direction is parallel to the sheet", CarGridAllowOneDirectionString, typeof(Boolean), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(BooleanConverter), GetAllowLinear(), new SetterDelegate(this.SetAllowLinear), new GetterDelegate(this.GetAllowLinear), null, false, Resources.CarGridToggleShowCondition));

            // The two text location entries share the CarGridDescriptionSide type but use
            // different converters, so the same enum value is shown with horizontal or vertical
            // wording.
            Properties.Add(new PropertyData("Horizontal text location", HorizontalTextLocationString, typeof(OblaLio.CarGridDescriptionSide), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(CarGridDescriptionHorizontalSideConverter), GetHorizontalTextLocation(), new SetterDelegate(this.SetHorizontalTextLocation), new GetterDelegate(this.GetHorizontalTextLocation), null, false, Resources.CarGridTextPlacement));

            Properties.Add(new PropertyData("Vertical text location", VerticalTextLocationString, typeof(OblaLio.CarGridDescriptionSide), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(CarGridDescriptionVerticalSideConverter), GetVerticalTextLocation(), new SetterDelegate(this.SetVerticalTextLocation), new GetterDelegate(this.GetVerticalTextLocation), null, false, Resources.CarGridTextPlacement));

            // The fifteen suffix and prefix entries below, five per axis, take their labels
            // straight from Resources, the same strings the static helper properties return, and
            // all share ChangeCarGridLabelString as their last argument.
            Properties.Add(new PropertyData("X axis negative suffix", Resources.XNegativeSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXNegativeSuffix(), new SetterDelegate(this.SetXNegativeSuffix), new GetterDelegate(this.GetXNegativeSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("X axis zero suffix", Resources.XZeroSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXZeroSuffix(), new SetterDelegate(this.SetXZeroSuffix), new GetterDelegate(this.GetXZeroSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("X axis positive suffix", Resources.XPositiveSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXPositiveSuffix(), new SetterDelegate(this.SetXPositiveSuffix), new GetterDelegate(this.GetXPositiveSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("X axis negative prefix", Resources.XNegativeAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXNegativeAxisPrefix(), new SetterDelegate(this.SetXNegativeAxisPrefix), new GetterDelegate(this.GetXNegativeAxisPrefix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("X axis positive prefix", Resources.XPositiveAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXPositiveAxisPrefix(), new SetterDelegate(this.SetXPositiveAxisPrefix), new GetterDelegate(this.GetXPositiveAxisPrefix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis negative suffix", Resources.YNegativeSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYNegativeSuffix(), new SetterDelegate(this.SetYNegativeSuffix), new GetterDelegate(this.GetYNegativeSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis zero suffix", Resources.YZeroSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYZeroSuffix(), new SetterDelegate(this.SetYZeroSuffix), new GetterDelegate(this.GetYZeroSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis positive suffix", Resources.YPositiveSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYPositiveSuffix(), new SetterDelegate(this.SetYPositiveSuffix), new GetterDelegate(this.GetYPositiveSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis negative prefix", Resources.YNegativeAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYNegativeAxisPrefix(), new SetterDelegate(this.SetYNegativeAxisPrefix), new GetterDelegate(this.GetYNegativeAxisPrefix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis positive prefix", Resources.YPositiveAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYPositiveAxisPrefix(), new SetterDelegate(this.SetYPositiveAxisPrefix), new GetterDelegate(this.GetYPositiveAxisPrefix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis negative suffix", Resources.ZNegativeSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZNegativeSuffix(), new SetterDelegate(this.SetZNegativeSuffix), new GetterDelegate(this.GetZNegativeSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis zero suffix", Resources.ZZeroSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZZeroSuffix(), new SetterDelegate(this.SetZZeroSuffix), new GetterDelegate(this.GetZZeroSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis positive suffix", Resources.ZPositiveSuffix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZPositiveSuffix(), new SetterDelegate(this.SetZPositiveSuffix), new GetterDelegate(this.GetZPositiveSuffix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis negative prefix", Resources.ZNegativeAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZNegativeAxisPrefix(), new SetterDelegate(this.SetZNegativeAxisPrefix), new GetterDelegate(this.GetZNegativeAxisPrefix), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis positive prefix", Resources.ZPositiveAxisPrefix, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZPositiveAxisPrefix(), new SetterDelegate(this.SetZPositiveAxisPrefix), new GetterDelegate(this.GetZPositiveAxisPrefix), null, Resources.ChangeCarGridLabelString));

            // The axis label entries take their labels from the same resources as XAxisNameString
            // and its siblings; the format entries further down reuse those names through
            // GetPostFixedString.
            Properties.Add(new PropertyData("X axis label", Resources.XAxisName, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetXAxisName(), new SetterDelegate(this.SetXAxisName), new GetterDelegate(this.GetXAxisName), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis label", Resources.YAxisName, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetYAxisName(), new SetterDelegate(this.SetYAxisName), new GetterDelegate(this.GetYAxisName), null, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis label", Resources.ZAxisName, typeof(String), Resources.CarGridParams, Resources.EmptyHelp, GetZAxisName(), new SetterDelegate(this.SetZAxisName), new GetterDelegate(this.GetZAxisName), null, Resources.ChangeCarGridLabelString));

            // The format entries edit DefaultCarGridFormatOptions through a per-axis converter, so
            // each axis shows its own pair of Format texts. Choosing a format overwrites that
            // axis's suffixes and prefixes, which the individual suffix and prefix entries above
            // also edit.
            Properties.Add(new PropertyData("X axis format", GetPostFixedString(XAxisNameString), typeof(DefaultCarGridFormatOptions), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(DefaultCarGridFormatOptions_AxisX_Converter), GetAxisXStyle(), new SetterDelegate(this.SetAxisXStyle), new GetterDelegate(this.GetAxisXStyle), null, false, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Y axis format", GetPostFixedString(YAxisNameString), typeof(DefaultCarGridFormatOptions), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(DefaultCarGridFormatOptions_AxisY_Converter), GetAxisYStyle(), new SetterDelegate(this.SetAxisYStyle), new GetterDelegate(this.GetAxisYStyle), null, false, Resources.ChangeCarGridLabelString));

            Properties.Add(new PropertyData("Z axis format", GetPostFixedString(ZAxisNameString), typeof(DefaultCarGridFormatOptions), Resources.CarGridParams, Resources.EmptyHelp, null, typeof(DefaultCarGridFormatOptions_AxisZ_Converter), GetAxisZStyle(), new SetterDelegate(this.SetAxisZStyle), new GetterDelegate(this.GetAxisZStyle), null, false, Resources.ChangeCarGridLabelString));

            // Called once after the last entry is added, whether or not Show origin was
            // registered.
            Sort();
        }

        #region Custom Parameter Proper Getters and Setter
        /// <summary>
        /// The per-axis text getters and setters below share one shape: the getter passes one
        /// Definition property of each live target to GetCommonValueInLiveTargets, and the setter
        /// assigns the new value to that property on each live target.
        /// </summary>
        object GetXNegativeSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XNegativeSuffix; });
        }

        void SetXNegativeSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                // A non-string value throws InvalidCastException on the first iteration, before
                // any grid is changed; null passes the cast and is stored as given.
                carGrid.Definition.XNegativeSuffix = ((String)value);
            }
        }

        object GetXZeroSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XZeroSuffix; });
        }

        void SetXZeroSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.XZeroSuffix = ((String)value);
            }
        }

        object GetXPositiveSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XPositiveSuffix; });
        }

        void SetXPositiveSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.XPositiveSuffix = ((String)value);
            }
        }

        object GetXPositiveAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XPositiveAxisPrefix; });
        }

        void SetXPositiveAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.XPositiveAxisPrefix = ((String)value);
            }
        }

        object GetXNegativeAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XNegativeAxisPrefix; });
        }

        void SetXNegativeAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.XNegativeAxisPrefix = ((String)value);
            }
        }


        /// <summary>
        /// The Y and Z groups repeat the X pattern against their own Definition properties.
        /// </summary>
        object GetYNegativeSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YNegativeSuffix; });
        }

        void SetYNegativeSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YNegativeSuffix = ((String)value);
            }
        }

        object GetYZeroSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YZeroSuffix; });
        }

        void SetYZeroSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YZeroSuffix = ((String)value);
            }
        }

        object GetYPositiveSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YPositiveSuffix; });
        }

        void SetYPositiveSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YPositiveSuffix = ((String)value);
            }
        }

        object GetYPositiveAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YPositiveAxisPrefix; });
        }

        void SetYPositiveAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YPositiveAxisPrefix = ((String)value);
            }
        }

        object GetYNegativeAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YNegativeAxisPrefix; });
        }

        void SetYNegativeAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YNegativeAxisPrefix = ((String)value);
            }
        }


        object GetZNegativeSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZNegativeSuffix; });
        }

        void SetZNegativeSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZNegativeSuffix = ((String)value);
            }
        }

        object GetZZeroSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZZeroSuffix; });
        }

        void SetZZeroSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZZeroSuffix = ((String)value);
            }
        }

        object GetZPositiveSuffix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZPositiveSuffix; });
        }

        void SetZPositiveSuffix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZPositiveSuffix = ((String)value);
            }
        }

        object GetZPositiveAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZPositiveAxisPrefix; });
        }

        void SetZPositiveAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZPositiveAxisPrefix = ((String)value);
            }
        }

        object GetZNegativeAxisPrefix()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZNegativeAxisPrefix; });
        }

        void SetZNegativeAxisPrefix(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZNegativeAxisPrefix = ((String)value);
            }
        }


        /// <summary>
        /// Axis names live in the same Definition as the suffixes and prefixes and are read and
        /// written the same way.
        /// </summary>
        object GetXAxisName()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.XAxisName; });
        }

        void SetXAxisName(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.XAxisName = ((String)value);
            }
        }

        object GetYAxisName()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.YAxisName; });
        }

        void SetYAxisName(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.YAxisName = ((String)value);
            }
        }


        object GetZAxisName()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { return carGrid.Definition.ZAxisName; });
        }

        void SetZAxisName(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                carGrid.Definition.ZAxisName = ((String)value);
            }
        }


        /// <summary>
        /// Reports the Z axis format choice by comparing its stored suffixes with LH_String and
        /// RH_String for LeftRight and H_String on both sides for Symmetric, although any mismatch
        /// also ends as Symmetric. A grid for which the helper returns false makes the delegate
        /// give null instead of an enum value.
        /// </summary>
        object GetAxisZStyle()
        {
            return GetCommonValueInLiveTargets<ICarGridPresentation>(delegate(ICarGridPresentation carGrid) { DefaultCarGridFormatOptions options; if (TryGetCargridFormatOptionsFromStrings(carGrid.Definition, AxisId.ThirdSpatial, CarGridFormatSettings.LH_String, CarGridFormatSettings.RH_String, CarGridFormatSettings.H_String, CarGridFormatSettings.H_String, out options) == false) { return null; } return options; });
        }

        /// <summary>
        /// Rewrites the Z axis format on every live target. Symmetric takes the Z suffixes and
        /// prefixes of CarGridFormatSettings.DefaultFormatSettings. LeftRight takes LH_String and
        /// RH_String as negative and positive suffixes, the Z zero suffix of
        /// DefaultFormatSettings_LBRB, and empty prefixes. Trace: after LeftRight the stored
        /// suffixes are LH_String and RH_String, so GetAxisZStyle reads back LeftRight; after
        /// Symmetric it reads back Symmetric unless the default suffixes equal that pair.
        /// </summary>
        void SetAxisZStyle(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                // The unboxing cast sits inside the loop, so a value that is not a boxed
                // DefaultCarGridFormatOptions throws on the first target before anything is
                // written, and with no live targets the value is never checked.
                var val = ((DefaultCarGridFormatOptions)value);

                // Arguments follow the parameter order: five symmetric values (three suffixes,
                // then two prefixes), then the three left/right suffixes and the two left/right
                // prefixes.
                CarGridPropertiesProxy.ChangeCarGridFormatSettingsByAxisId(carGrid.Definition, AxisId.ThirdSpatial, val, CarGridFormatSettings.DefaultFormatSettings.ZNegativeSuffix, CarGridFormatSettings.DefaultFormatSettings.ZZeroSuffix, CarGridFormatSettings.DefaultFormatSettings.ZPositiveSuffix, CarGridFormatSettings.DefaultFormatSettings.ZNegativeAxisPrefix, CarGridFormatSettings.DefaultFormatSettings.ZPositiveAxisPrefix, CarGridFormatSettings.LH_String, CarGridFormatSettings.DefaultFormatSettings_LBRB.ZZeroSuffix, CarGridFormatSettings.RH_String, String.Empty, String.Empty);
            }
        }


        /// <summary>
        /// Same as the Z getter for the second axis, with LB_String and RB_String as the LeftRight
        /// pair and B_String for Symmetric.
        /// </summary>
        object GetAxisYStyle()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { DefaultCarGridFormatOptions options; if (TryGetCargridFormatOptionsFromStrings(carGrid.Definition, AxisId.SecondSpatial, CarGridFormatSettings.LB_String, CarGridFormatSettings.RB_String, CarGridFormatSettings.B_String, CarGridFormatSettings.B_String, out options) == false) { return null; } return options; });
        }

        /// <summary>
        /// Same pattern as SetAxisZStyle using the Y members of the default settings, LB_String and
        /// RB_String as the left/right suffixes, and empty left/right prefixes.
        /// </summary>
        void SetAxisYStyle(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                var val = ((DefaultCarGridFormatOptions)value);

                CarGridPropertiesProxy.ChangeCarGridFormatSettingsByAxisId(carGrid.Definition, AxisId.SecondSpatial, val, CarGridFormatSettings.DefaultFormatSettings.YNegativeSuffix, CarGridFormatSettings.DefaultFormatSettings.YZeroSuffix, CarGridFormatSettings.DefaultFormatSettings.YPositiveSuffix, CarGridFormatSettings.DefaultFormatSettings.YNegativeAxisPrefix, CarGridFormatSettings.DefaultFormatSettings.YPositiveAxisPrefix, CarGridFormatSettings.LB_String, CarGridFormatSettings.DefaultFormatSettings_LBRB.YZeroSuffix, CarGridFormatSettings.RB_String, String.Empty, String.Empty);
            }
        }


        /// <summary>
        /// Same as the Z getter for the first axis, with LT_String and RT_String as the LeftRight
        /// pair and T_String for Symmetric.
        /// </summary>
        object GetAxisXStyle()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { DefaultCarGridFormatOptions options; if (TryGetCargridFormatOptionsFromStrings(carGrid.Definition, AxisId.FirstSpatial, CarGridFormatSettings.LT_String, CarGridFormatSettings.RT_String, CarGridFormatSettings.T_String, CarGridFormatSettings.T_String, out options) == false) { return null; } return options; });
        }

        /// <summary>
        /// Same pattern as SetAxisZStyle using the X members of the default settings, LT_String and
        /// RT_String as the left/right suffixes, and empty left/right prefixes.
        /// </summary>
        void SetAxisXStyle(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                var val = ((DefaultCarGridFormatOptions)value);
                CarGridPropertiesProxy.ChangeCarGridFormatSettingsByAxisId(carGrid.Definition, AxisId.FirstSpatial, val, CarGridFormatSettings.DefaultFormatSettings.XNegativeSuffix, CarGridFormatSettings.DefaultFormatSettings.XZeroSuffix, CarGridFormatSettings.DefaultFormatSettings.XPositiveSuffix, CarGridFormatSettings.DefaultFormatSettings.XNegativeAxisPrefix, CarGridFormatSettings.DefaultFormatSettings.XPositiveAxisPrefix, CarGridFormatSettings.LT_String, CarGridFormatSettings.DefaultFormatSettings_LBRB.XZeroSuffix, CarGridFormatSettings.RT_String, String.Empty, String.Empty);
            }
        }

        /// <summary>
        /// Both text locations are properties of the presentation itself, not of its Definition.
        /// </summary>
        object GetVerticalTextLocation()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { return carGrid.VerticalAxisDescriptionLocation; });
        }

        void SetVerticalTextLocation(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                // Unboxing cast: any value other than a boxed CarGridDescriptionSide throws on the
                // first target before any location changes.
                var val = ((CarGridDescriptionSide)value);
                carGrid.VerticalAxisDescriptionLocation = val;
            }
        }

        object GetHorizontalTextLocation()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { return carGrid.HorizontalAxisDescriptionLocation; });
        }

        void SetHorizontalTextLocation(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                var val = ((CarGridDescriptionSide)value);
                carGrid.HorizontalAxisDescriptionLocation = val;
            }
        }

        /// <summary>
        /// Returns the common Font across the live targets; the setter below does not assign this
        /// property back.
        /// </summary>
        object GetFont()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) {return carGrid.Font;});
        }

        /// <summary>
        /// The chosen Font is not stored whole: only its Name and a size derived from Size are
        /// written, and no other Font attribute is set here.
        /// </summary>
        void SetFont(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                var val  = ((Font)value);
                carGrid.FontName = val.Name;
                // Font.Size is a float, so the division is floating point: a Size of 12 gives
                // 0.012, not zero.
                carGrid.DescriptionFontSize = ((val.Size / 1000));
            }
        }

        /// <summary>
        /// Reads each grid's Interval and formats it with Length.Format in the proxy's Units, so
        /// the common value compared across grids is text.
        /// </summary>
        object GetSearchRange()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { return Length.Format(carGrid.Interval, this.Units, false); });
        }

        /// <summary>
        /// Parses and checks the text once per target inside the loop, so an invalid value throws
        /// on the first target before any Interval changes, and with no live targets it is not
        /// checked at all.
        /// </summary>
        void SetSearchRange(object value)
        {
            foreach (ICarGridPresentation carGrid in WalkLiveTargets())
            {
                double val;
                // The short-circuit || skips the positivity check when parsing fails; a parsed
                // value that Accuracy.LengthIsPositive rejects, such as a negative length, is
                // refused as well.
                if ((!Length.Parse((string)value, this.Units, out val)) ||
                    (!Accuracy.LengthIsPositive(val)))
                {
                    // The CommandException carries the InvalidProperty resource text back to the
                    // caller instead of storing the value.
                    throw CommandException.Create(Resources.InvalidProperty);
                }
                carGrid.Interval = (val);
            }
        }
        #endregion
        #region Required Proxy implementations

        /// <summary>
        /// Builds a fresh proxy for the targets that are still live, re-running the constructor so
        /// initial values and the optional Show origin entry are recomputed. Returns null instead
        /// of a proxy with no targets when none is live.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var carGrids = GetLiveTargets();
            if (carGrids.Count == 0)
            {
                return null;
            }
            // ModifiesDocument is carried over so the copy is created with the same flag as this
            // instance.
            return new CarGridPropertiesProxy(carGrids, this.ModifiesDocument);
        }
        #endregion

        #region Unique Default Properties Getters and Setter
        object GetColor()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation carGrid) { return AppearanceHelper.GetColor(carGrid); });
        }
        /// <summary>
        /// This setter and those that follow iterate this.Targets instead of WalkLiveTargets. Every
        /// grid must implement IHasMasterColor, since the cast throws InvalidCastException for one
        /// that does not.
        /// </summary>
        void SetColor(object value)
        {
            foreach (ICarGridPresentation carGrid in this.Targets)
            {
                ((IHasMasterColor)carGrid).MasterOverrideColor = ((Color)value);
            }
        }

        /// <summary>
        /// The value combined across grids is the int IntervalsPerGridLine of each one.
        /// </summary>
        object GetIntervalsPerGridLineString()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation curve) { return curve.IntervalsPerGridLine; });
        }

        void SetIntervalsPerGridLineString(object value)
        {
            foreach (ICarGridPresentation curve in this.Targets)
            {
                // Unboxing to int: a boxed long, a string or null throws InvalidCastException or
                // NullReferenceException before the first grid is changed.
                curve.IntervalsPerGridLine = ((int)value);
            }
        }

        object GetDrawBaloon()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation curve) { return curve.DrawBalloon; });
        }

        /// <summary>
        /// The boolean setters here and below unbox with (bool), so only a boxed Boolean is
        /// accepted; anything else, null included, throws on the first target.
        /// </summary>
        void SetDrawBaloon(object value)
        {
            foreach (ICarGridPresentation curve in this.Targets)
            {
                curve.DrawBalloon = ((bool)value);
            }
        }

        object GetShowBaselinesOnly()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation curve) { return curve.ShowBaselinesOnly; });
        }

        void SetShowBaselinesOnly(object value)
        {
            foreach (ICarGridPresentation curve in this.Targets)
            {
                curve.ShowBaselinesOnly = ((bool)value);
            }
        }

        object GetShowOrigin()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation curve) { return curve.ShowOrigin; });
        }

        void SetShowOrigin(object value)
        {
            foreach (ICarGridPresentation curve in this.Targets)
            {
                curve.ShowOrigin = ((bool)value);
            }
        }


        /// <summary>
        /// AllowLinearGrid backs the entry labelled as showing the grid when at least one direction
        /// is parallel to the sheet.
        /// </summary>
        object GetAllowLinear()
        {
            return GetCommonValueInLiveTargets(delegate(ICarGridPresentation curve) { return curve.AllowLinearGrid; });
        }

        void SetAllowLinear(object value)
        {
            foreach (ICarGridPresentation curve in this.Targets)
            {
                curve.AllowLinearGrid = ((bool)value);
            }
        }
        #endregion

        #region TypeConverters
        /// <summary>
        /// Gives each of the four CarGridDescriptionSide values a horizontal text for the
        /// horizontal text location entry; MappedEnumConverter converts between the value and its
        /// text.
        /// </summary>
        private class CarGridDescriptionHorizontalSideConverter : MappedEnumConverter
        {
            public CarGridDescriptionHorizontalSideConverter()
            {
                AddMapping(OblaLio.CarGridDescriptionSide.None,CarGridSettingsStrings.CarGridHorizontalSideNone);
                AddMapping(OblaLio.CarGridDescriptionSide.Smaller, CarGridSettingsStrings.CarGridHorizontalSideSmaller);
                AddMapping(OblaLio.CarGridDescriptionSide.Bigger, CarGridSettingsStrings.CarGridHorizontalSideBigger);
                AddMapping(OblaLio.CarGridDescriptionSide.Both, CarGridSettingsStrings.CarGridHorizontalSideBoth);
            }
        }

        /// <summary>
        /// Maps the same four CarGridDescriptionSide values to vertical texts for the vertical text
        /// location entry.
        /// </summary>
        private class CarGridDescriptionVerticalSideConverter : MappedEnumConverter
        {
            public CarGridDescriptionVerticalSideConverter()
            {
                AddMapping(OblaLio.CarGridDescriptionSide.None, CarGridSettingsStrings.CarGridVerticalSideNone);
                AddMapping(OblaLio.CarGridDescriptionSide.Smaller, CarGridSettingsStrings.CarGridVerticalSideSmaller);
                AddMapping(OblaLio.CarGridDescriptionSide.Bigger, CarGridSettingsStrings.CarGridVerticalSideBigger);
                AddMapping(OblaLio.CarGridDescriptionSide.Both, CarGridSettingsStrings.CarGridVerticalSideBoth);
            }
        }

        /// <summary>
        /// Maps the two format choices of the first axis to FormatTT and FormatLTRT, the texts the
        /// X axis format entry shows.
        /// </summary>
        private class DefaultCarGridFormatOptions_AxisX_Converter : MappedEnumConverter
        {
            public DefaultCarGridFormatOptions_AxisX_Converter()
            {
                AddMapping(OblaLio.DefaultCarGridFormatOptions.Symmetric, CarGridPropertiesProxy.FormatTT);
                AddMapping(OblaLio.DefaultCarGridFormatOptions.LeftRight, CarGridPropertiesProxy.FormatLTRT);
            }
        }

        /// <summary>
        /// Maps the two format choices of the second axis to FormatBB and FormatLBRB for the Y axis
        /// format entry.
        /// </summary>
        private class DefaultCarGridFormatOptions_AxisY_Converter : MappedEnumConverter
        {
            public DefaultCarGridFormatOptions_AxisY_Converter()
            {
                AddMapping(OblaLio.DefaultCarGridFormatOptions.Symmetric, CarGridPropertiesProxy.FormatBB);
                AddMapping(OblaLio.DefaultCarGridFormatOptions.LeftRight, CarGridPropertiesProxy.FormatLBRB);
            }
        }

        /// <summary>
        /// Maps the two format choices of the third axis to FormatHH and FormatLHRH for the Z axis
        /// format entry.
        /// </summary>
        private class DefaultCarGridFormatOptions_AxisZ_Converter : MappedEnumConverter
        {
            public DefaultCarGridFormatOptions_AxisZ_Converter()
            {
                AddMapping(OblaLio.DefaultCarGridFormatOptions.Symmetric, CarGridPropertiesProxy.FormatHH);
                AddMapping(OblaLio.DefaultCarGridFormatOptions.LeftRight, CarGridPropertiesProxy.FormatLHRH);
            }
        }
        #endregion
    }
}
