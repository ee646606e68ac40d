/*
 * Converts drawing view alignment values to and from display labels for a property grid. The
 * labels take the editing context into account. When the edited instance supplies an alignment
 * view, the Aligned label names that view, plus its sheet when it sits on a different sheet.
 * Otherwise fixed resource labels from standardMap are used. GetLabel drives both ConvertTo and
 * the standard values list. GetType reverses it: it tries an exact fixed-label match first, then
 * compares against each context-aware label.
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
    class DrawingViewAlignmentTypeConverter : TypeConverter
    {
        #region Fields
        /// <summary>
        /// Pairs each alignment value with its fixed resource label; read forwards by TryGetValue
        /// for plain labels and backwards by TryGetKey for exact label matches.
        /// </summary>
        Association<DrawingViewAlignmentType, string> standardMap;
        #endregion

        #region Constructors
        DrawingViewAlignmentTypeConverter()
        {
            // Capacity is sized to the number of enum members, though only two entries are added.
            standardMap = new Association<DrawingViewAlignmentType, string>(Enum.GetValues(typeof(DrawingViewAlignmentType)).Length);

            standardMap.Add(DrawingViewAlignmentType.Independent, Properties.Resources.PlacementIndependent);
            standardMap.Add(DrawingViewAlignmentType.Aligned, Properties.Resources.PlacementAligned);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Yields null when there is no context or the edited instance does not implement the
        /// converter context interface; callers then fall back to the fixed labels.
        /// </summary>
        static IDrawingViewAlignmentTypeConverterContext GetDrawingViewAlignmentTypeConverterContext(ITypeDescriptorContext context)
        {
            if (context is null) {
                return null;
            }
            return context.Instance as IDrawingViewAlignmentTypeConverterContext;
        }
        #endregion

        #region Private Methods
        string GetLabel(ITypeDescriptorContext context, DrawingViewAlignmentType drawingViewAlignmentType)
        {
            // The view-specific wording applies only when a context with a non-null alignment view
            // exists; every other path ends at the standardMap lookup below.
            IDrawingViewAlignmentTypeConverterContext drawingViewAlignmentTypeContext = GetDrawingViewAlignmentTypeConverterContext(context);

            if (!(drawingViewAlignmentTypeContext is null)) {
                IDrawingView alignmentSingleDeterminantView = drawingViewAlignmentTypeContext.AlignmentSingleDeterminantView;
                if (!(alignmentSingleDeterminantView is null)) {
                    IDrawingSheet differentParentSheet = null;
                    // The sheet is kept only when the current sheet is known and the view's parent
                    // is a different object, so a view on the same sheet is described by name
                    // alone.
                    if ((!(drawingViewAlignmentTypeContext.CurrentSheet is null)) &&
                        (!ReferenceEquals(alignmentSingleDeterminantView.Parent, drawingViewAlignmentTypeContext.CurrentSheet))) {
                        differentParentSheet = alignmentSingleDeterminantView.Parent;
                    }

                    string orientationViewName = DrawingViewNameHelper.GetDrawingViewNameForStructureView(alignmentSingleDeterminantView);

                    // Enum values outside these two cases leave the switch and drop through to the
                    // fixed-label lookup.
                    switch (drawingViewAlignmentType) {
                        case DrawingViewAlignmentType.Independent:
                            return Properties.Resources.PlacementIndependent;
                        case DrawingViewAlignmentType.Aligned:
                            if (differentParentSheet is null) {
                                return String.Format(Properties.Resources.PlacementAlignedToView, orientationViewName);
                            }
                            else {
                                return String.Format(Properties.Resources.PlacementAlignedToView, orientationViewName, differentParentSheet.Label);
                            }
                    }
                }
            }

            string formatedCreator;
            // A value missing from standardMap yields an empty string, which GetStandardValues
            // uses to leave that value out.
            if (standardMap.TryGetValue(drawingViewAlignmentType, out formatedCreator)) {
                return formatedCreator;
            }
            else {
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns null for null, empty or whitespace-only input; surrounding spaces are trimmed
        /// before matching.
        /// </summary>
        DrawingViewAlignmentType? GetType(ITypeDescriptorContext context, string label)
        {
            if (String.IsNullOrEmpty(label)) {
                return null;
            }

            label = label.Trim();
            if (String.IsNullOrEmpty(label)) {
                return null;
            }

            DrawingViewAlignmentType creatorType;
            if (standardMap.TryGetKey(label, out creatorType)) {
                return creatorType;
            }
            else {
                // Context-aware labels can differ from the fixed ones, so each key's current label
                // is rebuilt and compared ignoring case in the current culture; the first match
                // wins.
                foreach (DrawingViewAlignmentType creatorTypeEnum in standardMap.Keys) {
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
                // A label that GetType cannot match falls to the base call, which throws
                // NotSupportedException.
                DrawingViewAlignmentType? enumValue = GetType(context, stringValue);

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
            // A null value skips the cast; for a string target the base converter then returns an
            // empty string.
            if (value != null) {
                if (destinationType == typeof(string)) {
                    DrawingViewAlignmentType enumValue = (DrawingViewAlignmentType)value;
                    return GetLabel(context, enumValue);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Exclusive standard values restrict the grid to the offered list rather than free text.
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
                IDrawingViewAlignmentTypeConverterContext drawingViewAlignmentTypeContext = GetDrawingViewAlignmentTypeConverterContext(context);

                // With a context, only its ValidValues that produce a non-empty label are offered;
                // without one, every key in standardMap is offered.
                List<DrawingViewAlignmentType> standardValues = new List<DrawingViewAlignmentType>(standardMap.Count);
                if (!(drawingViewAlignmentTypeContext is null)) {
                    foreach (DrawingViewAlignmentType initialReason in drawingViewAlignmentTypeContext.ValidValues) {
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
