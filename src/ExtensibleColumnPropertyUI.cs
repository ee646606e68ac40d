/*
 * Supplies the property-grid editors and converters for annotation and table settings. Each
 * converter's constructor registers pairs of a stored value and its display text, and the mapped
 * base classes translate between the two. The surface finish combo and converter use the same
 * resource string for each finish type, so the dropdown label and the grid text agree. The hole
 * table and hole chart converters also read the edited tables through the descriptor context, and
 * offer only column kinds a table does not yet show. The hole table converter also takes its
 * titles from the table's hole data source.
 */
#region Using directives

using OblaLio.UICommands;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using OblaLio.Annotations;
using System.Collections.ObjectModel;
using OblaLio.Properties;

#endregion

namespace OblaLio
{
    #region SurfaceFinishTypeCombo

    /// <summary>
    /// Image dropdown editor for SurfaceFinishType; its constructor builds one entry per finish
    /// type, pairing a display string with the image of a UI command looked up by name.
    /// </summary>
    internal class SurfaceFinishTypeCombo : CustomImageComboTypeEditor
    {
        public SurfaceFinishTypeCombo()
        {
            // The three commands are fetched only for their images; Image is read from each result
            // without a null check, so each command name is expected to be registered.
            UICommand materialRemovalProhibitedCommand = UICommandManager.Instance.GetUICommand("SurfaceFinishMaterialRemovalProhibited");
            UICommand materialRemovalRequiredCommand = UICommandManager.Instance.GetUICommand("SurfaceFinishMaterialRemovalRequired");
            UICommand materialRemovalUndefinedCommand = UICommandManager.Instance.GetUICommand("SurfaceFinishMaterialRemovalUndefined");

            IconItem typeUndefined = new IconItem(Resources.SurfaceFinishBasic, materialRemovalUndefinedCommand.Image);
            IconItem typeRemovalRequired = new IconItem(Resources.SurfaceFinishMaterialRemovalRequired, materialRemovalRequiredCommand.Image);
            IconItem typeRemovalProhibited = new IconItem(Resources.SurfaceFinishMaterialRemovalProhibited, materialRemovalProhibitedCommand.Image);

            // Each enum value keys one item; the display strings are the same resources
            // SurfaceFinishTypeConverter maps, so the dropdown and the grid text show the same
            // label for a type.
            this.AddItemToDictionary(SurfaceFinishType.Basic, typeUndefined);
            this.AddItemToDictionary(SurfaceFinishType.MaterialRemovalRequired, typeRemovalRequired);
            this.AddItemToDictionary(SurfaceFinishType.MaterialRemovalProhibited, typeRemovalProhibited);
        }
    }
    #endregion


    #region MappedEnumConverter

    /// <summary>
    /// Translates the three SurfaceFinishType values to and from their localized names for the
    /// property grid.
    /// </summary>
    internal class SurfaceFinishTypeConverter : MappedEnumConverter
    {
        public SurfaceFinishTypeConverter()
        {
            AddMapping(SurfaceFinishType.Basic, Resources.SurfaceFinishBasic);
            AddMapping(SurfaceFinishType.MaterialRemovalProhibited, Resources.SurfaceFinishMaterialRemovalProhibited);
            AddMapping(SurfaceFinishType.MaterialRemovalRequired, Resources.SurfaceFinishMaterialRemovalRequired);
        }
    }
    /// <summary>
    /// Maps the three vertical alignments to localized names.
    /// </summary>
    internal class VerticalAlignmentConverter : MappedEnumConverter
    {
        public VerticalAlignmentConverter()
        {
            AddMapping(VerticalAlignment.Top, Resources.VerticalAlignmentTop);
            AddMapping(VerticalAlignment.Center, Resources.VerticalAlignmentCenter);
            AddMapping(VerticalAlignment.Bottom, Resources.VerticalAlignmentBottom);
        }
    }
    /// <summary>
    /// Maps the three horizontal text alignments to the HorizontalAlignment resource names.
    /// </summary>
    internal class TextAlignTypeConverter : MappedEnumConverter
    {
        public TextAlignTypeConverter()
        {
            AddMapping(TextAlignType.Left, Resources.HorizontalAlignmentLeft);
            AddMapping(TextAlignType.Center, Resources.HorizontalAlignmentCenter);
            AddMapping(TextAlignType.Right, Resources.HorizontalAlignmentRight);
        }
    }
    /// <summary>
    /// Registers all nine anchor positions: the four corners first, then the four edge midpoints
    /// and the center.
    /// </summary>
    internal class AnchorPositionConverter : MappedEnumConverter
    {
        public AnchorPositionConverter()
        {
            this.AddMapping(AnchorPosition.TopLeft, Resources.AnchorPositionLeftTop);
            this.AddMapping(AnchorPosition.BottomLeft, Resources.AnchorPositionLeftBottom);
            this.AddMapping(AnchorPosition.BottomRight, Resources.AnchorPositionRightBottom);
            this.AddMapping(AnchorPosition.TopRight, Resources.AnchorPositionRightTop);

            this.AddMapping(AnchorPosition.LeftCenter, Resources.AnchorPositionLeftCenter);
            this.AddMapping(AnchorPosition.RightCenter, Resources.AnchorPositionRightCenter);
            this.AddMapping(AnchorPosition.TopCenter, Resources.AnchorPositionTopCenter);
            this.AddMapping(AnchorPosition.BottomCenter, Resources.AnchorPositionBottomCenter);
            this.AddMapping(AnchorPosition.Center, Resources.AnchorPositionCenter);
        }
    }
    #endregion


    #region MappedItemConverter

    /// <summary>
    /// Maps the three BillOfMaterialsType values to display names; the property value arrives
    /// wrapped in ExtensibleEnum rather than as the bare enum.
    /// </summary>
    internal class BomTypeConverter : MappedItemConverter<ExtensibleEnum<BillOfMaterialsType>>
    {
        public BomTypeConverter()
        {
            AddMapping(BillOfMaterialsType.Indented, Resources.BomTypeIndented);
            AddMapping(BillOfMaterialsType.PartsOnly, Resources.BomTypePartsOnly);
            AddMapping(BillOfMaterialsType.TopLevel, Resources.BomTypeTopLevel);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only a string conversion of an ExtensibleEnum value is inspected here; every other
            // request goes straight to the base converter.
            if (destinationType == typeof(string) && value is ExtensibleEnum<BillOfMaterialsType>)
            {
                ExtensibleEnum<BillOfMaterialsType> bomType = (ExtensibleEnum<BillOfMaterialsType>)value;
                if (bomType.HasUnknownValue)
                    DowngradeMessageHelper.FormatFutureEnumValue(bomType);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Maps the two header positions, top and bottom, to localized names.
    /// </summary>
    internal class BomHeaderPositionConverter : MappedEnumConverter
    {
        public BomHeaderPositionConverter()
        {
            AddMapping(HeaderPosition.Top, Resources.BomHeaderPositionTop);
            AddMapping(HeaderPosition.Bottom, Resources.BomHeaderPositionBottom);
        }
    }

    /// <summary>
    /// Same scheme as BomTypeConverter for the include and do-not-include choices of hidden
    /// components.
    /// </summary>
    internal class BomHiddenComponentsConverter : MappedItemConverter<ExtensibleEnum<HiddenComponents>>
    {
        public BomHiddenComponentsConverter()
        {
            AddMapping(HiddenComponents.Include, Resources.BomHiddenComponentsInclude);
            AddMapping(HiddenComponents.DoNotInclude, Resources.BomHiddenComponentsDoNotInclude);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value,
           Type destinationType)
        {
            if (destinationType == typeof(string) && value is ExtensibleEnum<HiddenComponents>)
            {
                ExtensibleEnum<HiddenComponents> hiddenComponents = (ExtensibleEnum<HiddenComponents>)value;
                if (hiddenComponents.HasUnknownValue)
                    DowngradeMessageHelper.FormatFutureEnumValue(hiddenComponents);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Returning false makes the standard values a suggestion list: the grid lets the user enter
    /// text that is not among them.
    /// </summary>
    internal class BomGroupingPropertiesStringConverter : ValidValuesStringConverter
    {
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }

    /// <summary>
    /// Maps grouping steps to display text. The value -1 means sequential numbering. A step of 100
    /// is shown by its first numbers, 101, 201, and the same holds for 1000 and 10000.
    /// </summary>
    internal class BomGroupsStartingStepConverter : MappedItemConverter<int>
    {
        public BomGroupsStartingStepConverter()
        {
            this.AddMapping(-1, Resources.NumberItemsSequentially);
            this.AddMapping(100, "101, 201, ...");
            this.AddMapping(1000, "1001, 2001, ...");
            this.AddMapping(10000, "10001, 20001, ...");
        }
    }
    
    /// <summary>
    /// Converter for hole table column kinds identified by a ulong id. Unlike the plain mapped
    /// converters, it resolves titles against the table's hole data source. Its standard values are
    /// only the columns the table does not already show.
    /// </summary>
    internal class HoleTableColumnTypeConverter : MappedItemConverter<ulong>
    {
        public HoleTableColumnTypeConverter()
        {
            // Seeds the map with each column's default title keyed by its id; the map decides
            // below which ids count as known.
            foreach (IHoleTableColumn col in HoleTableColumnTypeConverter.EnumColumnTypes)
            {
                base.AddMapping((ulong)col.Id, col.DefaultTitle);
            }
        }

        /// <summary>
        /// Fixed list of the five column kinds this converter handles, in the order they are
        /// offered; the constructor, both conversions and the standard values all enumerate it.
        /// </summary>
        public static IEnumerable<IHoleTableColumn> EnumColumnTypes
        {
            get
            {
                yield return HoleTableColumn.Hole;
                yield return HoleTableColumn.X;
                yield return HoleTableColumn.Y;
                yield return HoleTableColumn.Depth;
                yield return HoleTableColumn.Description;
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is ulong)
                {
                    ulong columnId = (ulong)value;
                    // An id outside the five known columns is shown as its number, so 42 becomes
                    // "42", without consulting the tables.
                    if (!this.Map.ContainsKey(columnId))
                        return columnId.ToString();

                    if (context != null)
                    {
                        // The title comes from the first target's hole data source. Scanning stops
                        // at the first target that is not a table with an IHoleTable data source.
                        // In that case, or with no context, the base conversion supplies the text.
                        foreach (ITable table in (context.Instance as TablePropertiesProxy).Targets)
                        {
                            ITable holeTable = table as ITable;
                            if (holeTable == null)
                                break;
                            IHoleTable holeTableDataSource = holeTable.DataSource as IHoleTable;
                            if (holeTableDataSource == null)
                                break;

                            foreach (IHoleTableColumn col in HoleTableColumnTypeConverter.EnumColumnTypes)
                            {
                                if (col.Id == columnId)
                                {
                                    // The title is computed from the data source, so it can differ
                                    // from the default title stored in the map.
                                    return col.Title(holeTableDataSource);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any non-ulong value converted to string becomes empty text.
                    return string.Empty;
                }
            }


            return base.ConvertTo(context, culture, value, destinationType);
        }
        /// <summary>
        /// Reverses ConvertTo: the entered text is compared exactly with each column's data-source
        /// title and the matching id is returned. With no context or no match, the base converter
        /// handles the text.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                if (context != null)
                {
                    foreach (ITable table in (context.Instance as TablePropertiesProxy).Targets)
                    {
                        ITable holeTable = table as ITable;
                        if (holeTable == null)
                            break;
                        IHoleTable holeTableDataSource = holeTable.DataSource as IHoleTable;
                        if (holeTableDataSource == null)
                            break;

                        foreach (IHoleTableColumn col in HoleTableColumnTypeConverter.EnumColumnTypes)
                        {
                            if (col.Title(holeTableDataSource) == (string)value)
                            {
                                return col.Id;
                            }
                        }
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Offers only column kinds not yet present. For a table that already shows Hole, X and Y,
        /// the result is the ids of Depth and Description, in EnumColumnTypes order.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Collection<ulong> codes = new Collection<ulong>();

            foreach (ITable table in (context.Instance as TablePropertiesProxy).Targets)
            {
                ITable holeTable = table as ITable;
                if (holeTable == null)
                    break;
                IHoleTable holeTableDataSource = holeTable.DataSource as IHoleTable;
                if (holeTableDataSource == null)
                    break;

                foreach (IHoleTableColumn type in HoleTableColumnTypeConverter.EnumColumnTypes)
                {
                    bool add = true;
                    foreach (IHoleTableColumn col in holeTableDataSource.Columns)
                    {
                        if (type.Id == col.Id)
                        {
                            add = false;
                            break;
                        }
                    }
                    if (add)
                        codes.Add(type.Id);
                }
            }

            return new TypeConverter.StandardValuesCollection(codes);
        }
    }
    /// <summary>
    /// Same scheme as HoleTableColumnTypeConverter for the three hole chart columns. Here ConvertTo
    /// does not read the data source, and there is no ConvertFrom override.
    /// </summary>
    internal class HoleChartColumnTypeConverter : MappedItemConverter<ulong>
    {
        public HoleChartColumnTypeConverter()
        {
            foreach (IHoleTableColumn col in HoleChartColumnTypeConverter.EnumColumnTypes)
            {
                base.AddMapping((ulong)col.Id, col.DefaultTitle);
            }
        }

        public static IEnumerable<IHoleTableColumn> EnumColumnTypes
        {
            get
            {
                yield return HoleTableColumn.HoleChartHole;
                yield return HoleTableColumn.HoleChartDescription;
                yield return HoleTableColumn.HoleChartQty;
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if(value is ulong)
                {
                    ulong columnId = (ulong)value;
                    // Unknown ids are shown as their number; known ids fall through to the base
                    // conversion.
                    if (!this.Map.ContainsKey(columnId))
                        return columnId.ToString();
                }
            }


            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Compares against the data source's HoleChartColumns rather than Columns, so only chart
        /// columns not yet shown are offered.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Collection<ulong> codes = new Collection<ulong>();

            foreach (ITable table in (context.Instance as TablePropertiesProxy).Targets)
            {
                ITable holeTable = table as ITable;
                if (holeTable == null)
                    break;
                IHoleTable holeTableDataSource = holeTable.DataSource as IHoleTable;
                if (holeTableDataSource == null)
                    break;

                foreach (IHoleTableColumn type in HoleChartColumnTypeConverter.EnumColumnTypes)
                {
                    bool add = true;
                    foreach (IHoleTableColumn col in holeTableDataSource.HoleChartColumns)
                    {
                        if (type.Id == col.Id)
                        {
                            add = false;
                            break;
                        }
                    }
                    if (add)
                        codes.Add(type.Id);
                }
            }

            return new TypeConverter.StandardValuesCollection(codes);
        }
    }
    #endregion
}
