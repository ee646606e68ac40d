/*
 * Converts drawing view orientation values to and from display labels for a property grid. The
 * labels depend on the editing context. When the edited instance supplies an orientation view, the
 * projected, auxiliary, detailed and linked orientations are described relative to that view. They
 * also name its sheet when the view lies on a different sheet from the current one. The General
 * orientation, and any case without such a view, uses the fixed strings held in standardMap.
 * GetLabel feeds ConvertTo and the standard values list. GetType maps a label back by exact
 * fixed-label match first, then by a case-insensitive comparison with each context-aware label.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;

namespace OblaLio
{
    class DrawingViewOrientationTypeConverter: TypeConverter
    {
        #region Fields
        /// <summary>
        /// Nine orientation values, each paired with its fixed label. Six labels come from
        /// DrawingViewHelper strings and three from resources. The pairs are used forwards for
        /// plain labels and backwards for exact label matches.
        /// </summary>
        Association<DrawingViewOrientationType, string> standardMap;
        #endregion

        #region Constructors
        DrawingViewOrientationTypeConverter()
        {
            // Capacity matches the enum member count.
            standardMap = new Association<DrawingViewOrientationType, string>(Enum.GetValues(typeof(DrawingViewOrientationType)).Length);

            standardMap.Add(DrawingViewOrientationType.General, DrawingViewHelper.OrientationTypeGeneralString);
            standardMap.Add(DrawingViewOrientationType.Projected, DrawingViewHelper.OrientationTypeProjectedString);
            standardMap.Add(DrawingViewOrientationType.FromTopView, DrawingViewHelper.OrientationTypeTopProjectedString);
            standardMap.Add(DrawingViewOrientationType.FromBottomView, DrawingViewHelper.OrientationTypeBottomProjectedString);
            standardMap.Add(DrawingViewOrientationType.FromLeftView, DrawingViewHelper.OrientationTypeLeftProjectedString);
            standardMap.Add(DrawingViewOrientationType.FromRightView, DrawingViewHelper.OrientationTypeRightProjectedString);

            standardMap.Add(DrawingViewOrientationType.Auxiliary, Properties.Resources.OrientationTypeAuxiliary);
            standardMap.Add(DrawingViewOrientationType.Detailed, Properties.Resources.OrientationTypeDetailed);
            standardMap.Add(DrawingViewOrientationType.Linked, Properties.Resources.OrientationTypeLinked);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// A null context, or an instance not implementing the orientation converter context
        /// interface, gives null and sends GetLabel to the fixed labels.
        /// </summary>
        static IDrawingViewOrientationTypeConverterContext GetDrawingViewOrientationTypeConverterContext(ITypeDescriptorContext context)
        {
            if (context is null) {
                return null;
            }
            return context.Instance as IDrawingViewOrientationTypeConverterContext;
        }

       #endregion

        #region Private Methods
        string GetLabel(ITypeDescriptorContext context, DrawingViewOrientationType drawingViewOrientationType)
        {
            IDrawingViewOrientationTypeConverterContext drawingViewOrientationTypeContext = GetDrawingViewOrientationTypeConverterContext(context);

            if (!(drawingViewOrientationTypeContext is null)) {
                IDrawingView orientationSingleDeterminantView = drawingViewOrientationTypeContext.OrientationSingleDeterminantView;
                if (!(orientationSingleDeterminantView is null)) {
                    // Set only when the current sheet is known and the view's parent differs from
                    // it by reference; it selects the two-argument wording that adds the sheet
                    // label.
                    IDrawingSheet differentParentSheet = null;
                    if ((!(drawingViewOrientationTypeContext.CurrentSheet is null)) &&
                        (!ReferenceEquals(orientationSingleDeterminantView.Parent, drawingViewOrientationTypeContext.CurrentSheet))) {
                        differentParentSheet = orientationSingleDeterminantView.Parent;
                    }

                    // The view name is computed once and used by every case below; General has no
                    // case and always gets its fixed label.
                    string orientationViewName = DrawingViewNameHelper.GetDrawingViewNameForStructureView(orientationSingleDeterminantView);

                    switch (drawingViewOrientationType) {
                        case DrawingViewOrientationType.Projected:
                        case DrawingViewOrientationType.FromTopView:
                        case DrawingViewOrientationType.FromBottomView:
                        case DrawingViewOrientationType.FromLeftView:
                        // The five projected cases share one path: a translated prefix for the
                        // specific orientation, a space, then a "from" format string filled with
                        // the view name and, when needed, the sheet label.
                        case DrawingViewOrientationType.FromRightView: {
                                string projectedOrientationTypeFormat = String.Empty;
                                // When no translated prefix is available, the break leads to the
                                // fixed-label lookup rather than an empty result.
                                if (DrawingViewNameHelper.TryGetTranslatedStringForProjectedOrientationType(drawingViewOrientationType, out projectedOrientationTypeFormat)) {
                                    if (differentParentSheet is null) {
                                        return String.Format(projectedOrientationTypeFormat + " " + DrawingViewHelper.FromFormattedTranslatedString, orientationViewName);
                                    }
                                    else {
                                        return String.Format(projectedOrientationTypeFormat + " " + DrawingViewHelper.FromFormattedTranslatedStringTwoArgs,
                                                             orientationViewName, differentParentSheet.Label);
                                    }
                                }
                            }
                            break;
                        // Auxiliary, Detailed and Linked each have their own resource formats, a
                        // one-argument form for the view name and an "on sheet" form that also
                        // takes the sheet label.
                        case DrawingViewOrientationType.Auxiliary: {
                                if (differentParentSheet is null) {
                                    return String.Format(Properties.Resources.OrientationTypeAuxiliaryFromView, orientationViewName);
                                }
                                else {
                                    return String.Format(Properties.Resources.OrientationTypeAuxiliaryFromViewOnSheet,
                                                         orientationViewName, differentParentSheet.Label);
                                }
                            }
                        case DrawingViewOrientationType.Detailed: {
                                if (differentParentSheet is null) {
                                    return String.Format(Properties.Resources.OrientationTypeDetailedFromView, orientationViewName);
                                }
                                else {
                                    return String.Format(Properties.Resources.OrientationTypeDetailedFromViewOnSheet,
                                                         orientationViewName, differentParentSheet.Label);
                                }
                            }
                        case DrawingViewOrientationType.Linked: {
                                if (differentParentSheet is null) {
                                    return String.Format(Properties.Resources.OrientationTypeLinkedFromView, orientationViewName);
                                }
                                else {
                                    return String.Format(Properties.Resources.OrientationTypeLinkedFromViewOnSheet,
                                                         orientationViewName, differentParentSheet.Label);
                                }
                            }
                    }
                }
            }

            string formatedCreator;
            // Values outside standardMap give an empty string; GetStandardValues drops any value
            // whose label is empty.
            if (standardMap.TryGetValue(drawingViewOrientationType, out formatedCreator)) {
                return formatedCreator;
            }
            else {
                return String.Empty;
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only labels give null; other labels are trimmed before
        /// matching.
        /// </summary>
        DrawingViewOrientationType? GetType(ITypeDescriptorContext context, string label)
        {
            if (String.IsNullOrEmpty(label)) {
                return null;
            }

            label = label.Trim();
            if (String.IsNullOrEmpty(label)) {
                return null;
            }

            DrawingViewOrientationType creatorType;
            // An exact match against the fixed labels is tried first, so a fixed label converts
            // back even when the context would display something else.
            if (standardMap.TryGetKey(label, out creatorType)) {
                return creatorType;
            }
            else {
                // Each key's context-aware label is rebuilt and compared ignoring case in the
                // current culture. A typed projected label that mentions the orientation view
                // therefore converts back to its enum value. Keys are tried in standardMap order
                // and the first match is returned.
                foreach (DrawingViewOrientationType creatorTypeEnum in standardMap.Keys) {
                    string creatorEnumLabel = GetLabel(context, creatorTypeEnum);

                    if ((!String.IsNullOrEmpty(creatorEnumLabel)) && (String.Compare(creatorEnumLabel, label, StringComparison.CurrentCultureIgnoreCase) == 0)) {
                        return creatorTypeEnum;
                    }
                }
                return null;
            }
        }
        #endregion


        #region Overrides
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string) {
                string stringValue = value as string;
                // An unmatched label reaches the base converter, which throws
                // NotSupportedException.
                DrawingViewOrientationType? enumValue = GetType(context, stringValue);

                if (!(enumValue is null)) {
                    return enumValue.Value;
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value bypasses the enum cast; the base converter returns an empty string for
            // a string target.
            if (value != null) {
                if (destinationType == typeof(string)) {
                    // The cast assumes the value is a boxed DrawingViewOrientationType; any other
                    // type throws here.
                    DrawingViewOrientationType enumValue = (DrawingViewOrientationType)value;
                    return GetLabel(context, enumValue);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Limits editing to the offered list instead of free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try {
                IDrawingViewOrientationTypeConverterContext drawingViewOrientationTypeContext = GetDrawingViewOrientationTypeConverterContext(context);

                // With a context, its ValidValues are filtered to those with a non-empty label.
                // For example, a valid value missing from standardMap is left out. Without a
                // context, all nine keys are offered.
                List<DrawingViewOrientationType> standardValues = new List<DrawingViewOrientationType>(standardMap.Count);
                if (!(drawingViewOrientationTypeContext is null)) {
                    foreach (DrawingViewOrientationType initialReason in drawingViewOrientationTypeContext.ValidValues) {
                        if (!String.IsNullOrEmpty(GetLabel(context, initialReason))) {
                            standardValues.Add(initialReason);
                        }
                    }
                }
                else {
                    standardValues.AddRange(standardMap.Keys);
                }
                return new StandardValuesCollection(standardValues);
            }
            catch (Exception) {
            }

            return base.GetStandardValues(context);
        }
        #endregion
    }
}
