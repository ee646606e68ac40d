/*
 * Presents one or more drawing tables to a property grid as named, grouped properties, reading
 * each value from the tables and writing edits back through document commands. The constructor
 * checks every table once to decide which groups appear: the general row, column, cell and anchor
 * group always appears, a bill-of-materials group appears for a lone BOM table, and a hole table
 * or hole chart group appears for a lone hole table. If any table is an occurrence, an implicit
 * reference table, or lacks independent view-space values, every property is made read-only.
 * Getters build one per-table value inside GetCommonValueInLiveTargets, and a null from that
 * per-table code marks a mixed value. Setters loop over Targets, run a command per table, and
 * refresh the active view once at the end. The stored selection delegate is shared by all of them:
 * it supplies the selected cell range, and when it reports no selection the whole grid is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Nominals;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// Besides exposing properties, the class implements three providers of valid values, which
	/// feed the drop-down choices for BOM column category, BOM column value and the grouping
	/// property.
	/// </summary>
	public class TablePropertiesProxy : MultiObjectProxy<ITable>, IValidValuesProvider<BomColumnCategoryProxy>, IValidValuesProvider<BomColumnPropertyProxy>, IStringValidValuesProvider<BomGroupingPropertiesStringConverter>
	{
		#region Constructors

		/// <summary>
		/// The selection delegate must be stored before the PropertyData objects are built, because
		/// each is built with a current value from a getter call such as GetTableColumnsWidth(),
		/// and those getters read this.selection.
		/// </summary>
		public TablePropertiesProxy(ICollection<ITable> tables, bool modifiesDocument, GetSelection selection) : base(tables, modifiesDocument, true, false)
		{
			this.selection = selection;

			// Each property receives its value as computed now, plus the setter and the getter as
			// delegates; the eleven properties built here make up the general group.
			PropertyData columnsProperty = new PropertyData("Columns", Resources.TableColumns, typeof(int), Resources.RowsAndColumnsGroup, Resources.EmptyHelp, GetTableColumns(), SetTableColumns, GetTableColumns, null, Resources.ChangeTableColumns);
			PropertyData rowsProperty = new PropertyData("Rows", Resources.TableRows, typeof(int), Resources.RowsAndColumnsGroup, Resources.EmptyHelp, GetTableRows(), SetTableRows, GetTableRows, null, Resources.ChangeTableRows);
			PropertyData columnsWidthProperty = new PropertyData("Column Width", Resources.TableColumnsWidth, typeof(double), Resources.RowsAndColumnsGroup, Resources.EmptyHelp, GetTableColumnsWidth(), SetTableColumnsWidth, GetTableColumnsWidth, null, Resources.ChangeTableColumnsWidth);
			PropertyData rowsHeightProperty = new PropertyData("Row Height", Resources.TableRowsHeight, typeof(double), Resources.RowsAndColumnsGroup, Resources.EmptyHelp, GetTableRowsHeight(), SetTableRowsHeight, GetTableRowsHeight, null, Resources.ChangeTableRowsHeight);
			PropertyData verticalAlignmentProperty = new PropertyData("Vertical Alignment", Resources.VerticalAlignment, typeof(VerticalAlignment), Resources.CellsGroup, Resources.EmptyHelp, null, typeof(VerticalAlignmentConverter), GetVerticalAlignment(), SetVerticalAlignment, GetVerticalAlignment, null, false, Resources.ChangeVerticalAlignment);
			PropertyData horizontalAlignmentProperty = new PropertyData("Horizontal Alignment", Resources.HorizontalAlignment, typeof(TextAlignType), Resources.CellsGroup, Resources.EmptyHelp, null, typeof(TextAlignTypeConverter), GetHorizontalAlignment(), SetHorizontalAlignment, GetHorizontalAlignment, null, false, Resources.ChangeHorizontalAlignment);
			PropertyData cellTopMarginProperty = new PropertyData("Top Margin", Resources.CellTopMargin, typeof(double), Resources.CellsGroup, Resources.EmptyHelp, GetCellTopMargin(), SetCellTopMargin, GetCellTopMargin, null, Resources.ChangeCellTopMargin);
			PropertyData cellBottomMarginProperty = new PropertyData("Bottom Margin", Resources.CellBottomMargin, typeof(double), Resources.CellsGroup, Resources.EmptyHelp, GetCellBottomMargin(), SetCellBottomMargin, GetCellBottomMargin, null, Resources.ChangeCellBottomMargin);
			PropertyData cellLeftMarginProperty = new PropertyData("Left Margin", Resources.CellLeftMargin, typeof(double), Resources.CellsGroup, Resources.EmptyHelp, GetCellLeftMargin(), SetCellLeftMargin, GetCellLeftMargin, null, Resources.ChangeCellLeftMargin);
			PropertyData cellRightMarginProperty = new PropertyData("Right Margin", Resources.CellRightMargin, typeof(double), Resources.CellsGroup, Resources.EmptyHelp, GetCellRightMargin(), SetCellRightMargin, GetCellRightMargin, null, Resources.ChangeCellRightMargin);
			PropertyData anchorProperty = new PropertyData("Anchor", Resources.AnchorPosition, typeof(AnchorPosition), Resources.AnchorPositionGroup, Resources.EmptyHelp, null, typeof(AnchorPositionConverter), GetAnchorPosition(), SetAnchorPosition, GetAnchorPosition, null, false, Resources.ChangeAnchorPosition);

			// isUnderACV turns every property read-only; it is set by the first table that is an
			// occurrence, an implicit reference table, or has AreViewSpaceValuesIndependent false.
			bool isUnderACV = false;
			// Ends true only when there is exactly one table and its DataSource is an
			// IBillOfMaterials; it gates the whole BOM group below.
			bool singleTable = tables.Count == 1;
			// Ends true only when there is exactly one table and its DataSource is an IHoleTable;
			// it gates the hole table and hole chart group below.
			bool singleTableAndHasDataSource = tables.Count == 1;
			bool isHoleChart = false;
			bool hasGroupingProperty = false;
			foreach (var table in tables)
			{
				if (singleTable && !(table.DataSource is IBillOfMaterials))
					singleTable = false;
				if (singleTableAndHasDataSource && !(table.DataSource is IHoleTable))
					singleTableAndHasDataSource = false;
				// The data source type is compared with the literal "HoleChart"; the result picks
				// the group label, the command texts and the column type converter used for the
				// hole properties.
				if (singleTableAndHasDataSource && table.DataSourceType == "HoleChart")
					isHoleChart = true;
				bool isViewTableSeparated = table is IOccurrence || !table.AreViewSpaceValuesIndependent || table is IImplicitReferenceTable;
				if (isViewTableSeparated)
				{
					isUnderACV = true;
					// The break skips any remaining tables and also this table's grouping check,
					// so a table that sets isUnderACV never sets hasGroupingProperty, and Groups
					// Starting Step is then not offered.
					break;
				}
				// Check whether one of the tables has a grouping property
				// to avoid showing the 'Groups Starting Step' property
				if (!hasGroupingProperty)
				{
					IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
					// A grouping property name that is null, empty or only whitespace counts as no
					// grouping.
					if (NominalHelper.IsAlive(bom) && !string.IsNullOrWhiteSpace(bom.GroupingProperty))
						hasGroupingProperty = true;
				}
			}
			// One array instance is shared by every property that is made read-only.
			Attribute[] readOnly = new Attribute[] { ReadOnlyAttribute.Yes };
			if (isUnderACV)
			{
				columnsProperty.Attributes = readOnly;
				rowsProperty.Attributes = readOnly;
				columnsWidthProperty.Attributes = readOnly;
				rowsHeightProperty.Attributes = readOnly;
				verticalAlignmentProperty.Attributes = readOnly;
				horizontalAlignmentProperty.Attributes = readOnly;
				cellTopMarginProperty.Attributes = readOnly;
				cellBottomMarginProperty.Attributes = readOnly;
				cellLeftMarginProperty.Attributes = readOnly;
				cellRightMarginProperty.Attributes = readOnly;
				anchorProperty.Attributes = readOnly;
			}

			this.Properties.Add(columnsProperty);
			this.Properties.Add(rowsProperty);
			this.Properties.Add(columnsWidthProperty);
			this.Properties.Add(rowsHeightProperty);
			this.Properties.Add(verticalAlignmentProperty);
			this.Properties.Add(horizontalAlignmentProperty);
			this.Properties.Add(cellTopMarginProperty);
			this.Properties.Add(cellBottomMarginProperty);
			this.Properties.Add(cellLeftMarginProperty);
			this.Properties.Add(cellRightMarginProperty);
			this.Properties.Add(anchorProperty);

			// BOM-only properties: they are added only for a single table whose data source is a
			// bill of materials.
			if (singleTable)
			{
				PropertyData typeProperty = new PropertyData("Type", Resources.BomType, typeof(ExtensibleEnum<BillOfMaterialsType>), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomTypeConverter), GetBomType(), SetBomType, GetBomType, null, false, Resources.ChangeBomType);
				if (isUnderACV)
					typeProperty.Attributes = readOnly;
				this.Properties.Add(typeProperty);

				PropertyData positionProperty = new PropertyData("Header Position", Resources.BomHeaderPosition, typeof(HeaderPosition), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomHeaderPositionConverter), GetBomHeaderPosition(), SetBomHeaderPosition, GetBomHeaderPosition, null, false, Resources.ChangeBomHeaderPosition);
				if (isUnderACV)
					positionProperty.Attributes = readOnly;
				this.Properties.Add(positionProperty);

				PropertyData hiddenComponentsProperty = new PropertyData("Hidden Components", Resources.BomHiddenComponents, typeof(ExtensibleEnum<HiddenComponents>), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomHiddenComponentsConverter), GetBomHiddenComponents(), SetBomHiddenComponents, GetBomHiddenComponents, null, false, Resources.ChangeBomHiddenComponents);
				if (isUnderACV)
					hiddenComponentsProperty.Attributes = readOnly;
				this.Properties.Add(hiddenComponentsProperty);

				PropertyData groupingProperty = new PropertyData("Grouping Property", Resources.GroupingProperty, typeof(string), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomGroupingPropertiesStringConverter), GetBomGroupingProperty(), SetBomGroupingProperty, GetBomGroupingProperty, null, false, Resources.ChangeGroupingProperty);
				if (isUnderACV)
					groupingProperty.Attributes = readOnly;
				this.Properties.Add(groupingProperty);

				// Show the 'Groups Starting Step' property only if one of
				// the active tables has a grouping property specified
				if (hasGroupingProperty)
				{
					// The starting step is an int shown through its own converter; it only makes
					// sense once rows are grouped, hence the hasGroupingProperty gate.
					PropertyData step = new PropertyData("Groups Starting Step", Resources.StartGroupsFrom, typeof(int), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomGroupsStartingStepConverter), GetBomStartingStepProperty(), SetBomStartingStepProperty, GetBomStartingStepProperty, null, false, Resources.ChangeStartGroupsFrom);
					if (isUnderACV)
						step.Attributes = readOnly;
					this.Properties.Add(step);
				}

				// First row and Number of rows are string-typed so that the grid can show the
				// localized Default word as well as a number, with an editable combo box as
				// editor; each property gets its own editor instance, and the read-only variant
				// keeps the editor attribute next to ReadOnly.
				PropertyData firstRowProperty = new PropertyData("First row", Resources.FirstBomRow, typeof(string), Resources.BomGroup, Resources.EmptyHelp, GetFirstBomRow(), SetFirstBomRow, GetFirstBomRow, null, Resources.ChangeFirstBomRow);
				EditableComboBoxTypeEditor firstRowEditor = new EditableComboBoxTypeEditor();
				firstRowProperty.Attributes = isUnderACV ? new Attribute[] { ReadOnlyAttribute.Yes, new EditorInstanceAttribute(firstRowEditor) } : new Attribute[] { new EditorInstanceAttribute(firstRowEditor) };
				this.Properties.Add(firstRowProperty);

				PropertyData numberOfRowsProperty = new PropertyData("Number of rows", Resources.NumberOfBomRows, typeof(string), Resources.BomGroup, Resources.EmptyHelp, GetNumberOfBomRows(), SetNumberOfBomRows, GetNumberOfBomRows, null, Resources.ChangeNumberOfBomRows);
				EditableComboBoxTypeEditor numberOfRowsEditor = new EditableComboBoxTypeEditor();
				numberOfRowsProperty.Attributes = isUnderACV ? new Attribute[] { ReadOnlyAttribute.Yes, new EditorInstanceAttribute(numberOfRowsEditor) } : new Attribute[] { new EditorInstanceAttribute(numberOfRowsEditor) };
				this.Properties.Add(numberOfRowsProperty);
				bool hasSelectedOneColumn = false;
				// The out parameters are first column, first row, last column and last row. Column
				// properties are added only when the delegate reports a selection and it spans a
				// single column, for example columns 2 to 2 but not columns 2 to 4.
				if (selection(out int firstColumn, out _, out int lastColumn, out _) && firstColumn == lastColumn)
					hasSelectedOneColumn = true;
				if (hasSelectedOneColumn)
				{
					PropertyData columnTypeProperty = new PropertyData("Column Type", Resources.BomColumnType, typeof(BomColumnCategoryProxy), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomColumnCategoryUIProxyConverter), GetBomColumnCategory(), SetBomColumnCategory, GetBomColumnCategory, null, false, Resources.ChangeBomColumnType);
					if (isUnderACV)
						columnTypeProperty.Attributes = readOnly;
					this.Properties.Add(columnTypeProperty);

					// Column Value is offered only when at least one selected BOM column has a
					// category whose proxy is not a singleton.
					if (HasCustomBomColumns())
					{
						PropertyData valueProperty = new PropertyData("Column Value", Resources.ColumnValue, typeof(BomColumnPropertyProxy), Resources.BomGroup, Resources.EmptyHelp, null, typeof(BomColumnPropertyUIProxyConverter), GetBomColumnProperty(), SetBomColumnProperty, GetBomColumnProperty, null, false, Resources.ChangeBomColumnValue);
						if (isUnderACV)
							valueProperty.Attributes = readOnly;
						this.Properties.Add(valueProperty);
					}
				}
			}
			// Hole table and hole chart properties reuse the BOM texts for their labels, but use
			// isHoleChart to choose the group and the command text.
			if (singleTableAndHasDataSource)
			{
				PropertyData firstRowProperty = new PropertyData("First row", Resources.FirstBomRow, typeof(string), isHoleChart ? Resources.HoleChartGroup : Resources.HoleTableGroup, Resources.EmptyHelp, GetFirstHoleTableRow(), SetFirstHoleTableRow, GetFirstHoleTableRow, null, isHoleChart ? Resources.ChangeFirstHoleChartRow : Resources.ChangeFirstHoleTableRow);
				EditableComboBoxTypeEditor firstRowEditor = new EditableComboBoxTypeEditor();
				firstRowProperty.Attributes = isUnderACV ? new Attribute[] { ReadOnlyAttribute.Yes, new EditorInstanceAttribute(firstRowEditor) } : new Attribute[] { new EditorInstanceAttribute(firstRowEditor) };
				this.Properties.Add(firstRowProperty);

				PropertyData numberOfRowsProperty = new PropertyData("Number of rows", Resources.NumberOfBomRows, typeof(string), isHoleChart ? Resources.HoleChartGroup : Resources.HoleTableGroup, Resources.EmptyHelp, GetNumberOfHoleTableRows(), SetNumberOfHoleTableRows, GetNumberOfHoleTableRows, null, isHoleChart ? Resources.ChangeNumberOfHoleChartRows : Resources.ChangeNumberOfHoleTableRows);
				EditableComboBoxTypeEditor numberOfRowsEditor = new EditableComboBoxTypeEditor();
				numberOfRowsProperty.Attributes = isUnderACV ? new Attribute[] { ReadOnlyAttribute.Yes, new EditorInstanceAttribute(numberOfRowsEditor) } : new Attribute[] { new EditorInstanceAttribute(numberOfRowsEditor) };
				this.Properties.Add(numberOfRowsProperty);

				bool hasSelectedOneColumn = false;
				if (selection(out int firstColumn, out _, out int lastColumn, out _) && firstColumn == lastColumn)
					hasSelectedOneColumn = true;
				if (hasSelectedOneColumn)
				{
					// Both branches give a ulong column type with the same getter and setter; they
					// differ in group, converter and command text.
					if (isHoleChart)
					{
						PropertyData columnTypeProperty = new PropertyData("Column Type", Resources.HoleTableColumnType, typeof(ulong), Resources.HoleChartGroup, Resources.EmptyHelp, null, typeof(HoleChartColumnTypeConverter), GetHoleTableColumnType(), SetHoleTableColumnType, GetHoleTableColumnType, null, false, Resources.ChangeHoleChartColumnType);
						if (isUnderACV)
							columnTypeProperty.Attributes = readOnly;
						this.Properties.Add(columnTypeProperty);
					}
					else
					{
						PropertyData columnTypeProperty = new PropertyData("Column Type", Resources.HoleTableColumnType, typeof(ulong), Resources.HoleTableGroup, Resources.EmptyHelp, null, typeof(HoleTableColumnTypeConverter), GetHoleTableColumnType(), SetHoleTableColumnType, GetHoleTableColumnType, null, false, Resources.ChangeHoleTableColumnType);
						if (isUnderACV)
							columnTypeProperty.Attributes = readOnly;
						this.Properties.Add(columnTypeProperty);
					}
				}
			}
		}

		#endregion

		#region Private BOM things

		/// <summary>
		/// Yields the table, its BOM and the column id for each live BOM table, provided the
		/// selection is one column. Tables without a BOM, with no single-column selection, or whose
		/// selected column has a null data source or a ColumnId of 0 yield nothing.
		/// </summary>
		private IEnumerable<SelectedBOMColumn> WalkBomsAndColumns()
		{
			foreach (ITable table in WalkLiveTargets())
			{
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				// The selection is read again for each table, and the same column index is applied
				// to every table's grid.
				if (bom != null && selection(out int firstColumn, out _, out int lastColumn, out _) && firstColumn == lastColumn)
				{
					DataSource dataSource = table.Grid.Columns[firstColumn].DataSource;
					if (dataSource != null && dataSource.ColumnId != 0)
					{
						yield return new SelectedBOMColumn(table, bom, dataSource.ColumnId);
					}
				}
			}
		}
		/// <summary>
		/// Convenience overload that walks the live targets.
		/// </summary>
		private IEnumerable<IBillOfMaterials> WalkBillsOfMaterial()
		{
			return WalkBillsOfMaterial(WalkLiveTargets());
		}

		/// <summary>
		/// Yields the BOM of each table that is not null and not deleted, skipping deleted BOMs; a
		/// null sequence yields nothing.
		/// </summary>
		private static IEnumerable<IBillOfMaterials> WalkBillsOfMaterial(IEnumerable<ITable> tables)
		{
			if (tables == null)
				yield break;
			foreach (ITable table in tables)
			{
				if (table != null && !table.IsDeleted)
				{
					IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
					if (bom != null && !bom.IsDeleted)
					{
						yield return bom;
					}
				}
			}
		}

		/// <summary>
		/// Value type tying a selected BOM column to its table and BOM; its id is the ColumnId
		/// taken from the grid column's DataSource.
		/// </summary>
		private struct SelectedBOMColumn
		{
			public SelectedBOMColumn(ITable table, IBillOfMaterials bom, ulong columnId)
			{
				Table = table;
				Bom = bom;
				ColumnId = columnId;
			}
			/// <summary>
			/// Any exception thrown while formatting is caught, and its message is returned in
			/// place of the text.
			/// </summary>
			public override string ToString()
			{
				try
				{
					return string.Format("{0}, {1}, columnId={2}", Table, Bom, ColumnId);
				}
				catch (Exception e)
				{
					return e.Message;
				}
			}
			public readonly ITable Table;
			public readonly IBillOfMaterials Bom;
			public readonly ulong ColumnId;
		}
		#endregion

		#region IMultiPropertyProxy members
		/// <summary>
		/// Rebuilds the proxy over the tables that are still live, keeping the same selection
		/// delegate and ModifiesDocument flag, so the set of properties is worked out again from
		/// the current tables; with no live tables there is nothing to show and null is returned.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<ITable> tables = GetLiveTargets();
			if (tables.Count == 0)
				return null;

			return new TablePropertiesProxy(tables, base.ModifiesDocument, selection);
		}

		#region Debugging
		protected override void AddDebugProperties()
		{
			base.AddDebugProperties();
		}

		#endregion
		#endregion

		#region Properties

		#region Table rows and columns

		/// <summary>
		/// The column count of each table; tables with differing counts give a mixed value.
		/// </summary>
		private object GetTableColumns()
		{
			return GetCommonValueInLiveTargets<ITable>(delegate(ITable table)
			{
				return table.Grid.Columns.Count;
			});
		}

		private void SetTableColumns(object value)
		{
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				int columnsNumber = (int)value;
				// Values of zero or less, and values equal to the current count, do nothing. For
				// example, with 3 columns and value 5 the insert command gets index 2 and count 2;
				// with 5 columns and value 3 the delete command gets start 3 and count 2, removing
				// indices 3 and 4.
				if (columnsNumber > 0 && columnsNumber != table.Grid.Columns.Count)
				{
					//IUniformGrid::AddColumn/RemoveColumn are used instead of IUniformGrid::AddColumns/RemoveColumns
					//since only AddColumn/RemoveColumn fills cells
					if (columnsNumber > table.Grid.Columns.Count)
					{
						//add columns
						Session.Current.ExecuteCommand(new InsertColumnsCommand(table, table.Grid.Columns.Count-1, columnsNumber-table.Grid.Columns.Count));
					}
					else
					{
						//remove columns
						Session.Current.ExecuteCommand(new DeleteColumnsCommand(table, columnsNumber, table.Grid.Columns.Count-columnsNumber));
					}
				}
			}

			// The scene is refreshed once, after all tables have been changed.
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Row count per table, compared across tables the same way as the column count.
		/// </summary>
		private object GetTableRows()
		{
			return GetCommonValueInLiveTargets<ITable>(delegate(ITable table)
			{
				return table.Grid.Rows.Count;
			});
		}

		private void SetTableRows(object value)
		{
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				int rowsNumber = (int)value;
				// Same rule as for columns: with 4 rows and value 2, the delete command starts at
				// index 2 with count 2; with 4 rows and value 6, the insert command gets index 3
				// and count 2.
				if (rowsNumber > 0 && rowsNumber != table.Grid.Rows.Count)
				{
					//IUniformGrid::AddRow/RemoveRow are used instead of IUniformGrid::AddRows/RemoveRows
					//since only AddRow/RemoveRow fills cells
					if (rowsNumber > table.Grid.Rows.Count)
					{
						//add rows
						Session.Current.ExecuteCommand(new InsertRowsCommand(table, table.Grid.Rows.Count - 1, rowsNumber - table.Grid.Rows.Count));
					}
					else
					{
						//remove rows
						Session.Current.ExecuteCommand(new DeleteRowsCommand(table, rowsNumber, table.Grid.Rows.Count - rowsNumber));
					}
				}
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Returns the shared width of the selected columns, or of all columns when nothing is
		/// selected, in the table's text units; the row bounds are filled in but not used here.
		/// </summary>
		private object GetTableColumnsWidth()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				double columnWidth = table.Grid.Columns[range_First].Width;
				// Every later column in the range is compared with the first one within the
				// Accuracy tolerance; widths such as 0.02, 0.02 and 0.03 give null, a mixed value.
				for (int iColumn = range_First+1; iColumn <= range_Last; ++iColumn)
				{
					if (!Accuracy.EqualDoubles(columnWidth, table.Grid.Columns[iColumn].Width))
						return null;
				}

				// The stored width is in meters; it is shown in millimeters for metric document
				// units and in inches otherwise.
				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(columnWidth, unit);
			});
		}

		/// <summary>
		/// Sets one width on the selected columns of every table; values of zero or less are
		/// ignored.
		/// </summary>
		private void SetTableColumnsWidth(object value)
		{
			double newValue = (double)value;
			if (newValue <= 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				// The units of the first target decide how the entered number is converted to
				// meters, and the conversion runs only once, so every table receives that same
				// meter value.
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				// The count is last minus first plus one; columns 1 to 3 give count 3.
				CellSizeCommand.SetColumnsWidth(table, range_First, range_Last-range_First+1, newValue);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Same as the column width getter, but it reads the row bounds and compares row heights.
		/// </summary>
		private object GetTableRowsHeight()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				double rowHeight = table.Grid.Rows[range_First_2].Height;
				for (int iRow = range_First_2+1; iRow <= range_Last_2; ++iRow)
				{
					if (!Accuracy.EqualDoubles(rowHeight, table.Grid.Rows[iRow].Height))
						return null;
				}

				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(rowHeight, unit);
			});
		}

		/// <summary>
		/// Mirror of SetTableColumnsWidth that works on the row bounds of the selection.
		/// </summary>
		private void SetTableRowsHeight(object value)
		{
			double newValue = (double)value;
			if (newValue <= 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				// Rows 0 to 4 give start 0 and count 5.
				CellSizeCommand.SetRowsHeight(table, range_First_2, range_Last_2-range_First_2+1, newValue);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		#endregion

		#region Cell alignment

		/// <summary>
		/// Returns the vertical alignment shared by every cell in the range; if any cell in the
		/// range can't be fetched, or any differs, the result is null.
		/// </summary>
		private object GetVerticalAlignment()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				VerticalAlignment value = cell.VerticalAlignment;

				// The loop starts at the first cell again, so that cell is compared with itself.
				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						if (value != cell.VerticalAlignment)
							return null;
					}
				}

				return value;
			});
		}

		/// <summary>
		/// Applies one vertical alignment to the range of each table through a single command per
		/// table; the column and row counts are computed as last minus first plus one.
		/// </summary>
		private void SetVerticalAlignment(object value)
		{
			VerticalAlignment newVerticalAlignment = (VerticalAlignment)value;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellVerticalAlignmentCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newVerticalAlignment);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Horizontal alignment lives on each paragraph of a cell's text, so the common value must
		/// agree across every paragraph of every cell in the range.
		/// </summary>
		private object GetHorizontalAlignment()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				TextAlignType? value = null;
				// The value is seeded from the paragraphs of the first cell, and a mismatch inside
				// that cell already gives null.
				foreach (var paragraph in cell.Text.Paragraphs)
				{
					if (value == null)
					{
						value = paragraph.Properties.TextAlign;
					}
					else
					{
						if (value != paragraph.Properties.TextAlign)
							return null;
					}
				}

				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						// Each paragraph of each cell is compared with the seeded value; one that
						// differs makes the whole result mixed.
						foreach (var paragraph in cell.Text.Paragraphs)
						{
							if (value != paragraph.Properties.TextAlign)
								return null;
						}
					}
				}

				return value.Value;
			});
		}

		/// <summary>
		/// Applies one text alignment to every cell in the range of each table with a single
		/// command per table.
		/// </summary>
		private void SetHorizontalAlignment(object value)
		{
			TextAlignType newTextAlignType = (TextAlignType)value;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellHorizontalAlignmentCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newTextAlignType);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		#endregion

		#region Cell Margins

		/// <summary>
		/// The top margin is read from the cell text's SpaceBefore, and must match within tolerance
		/// across the range; it is returned in millimeters or inches.
		/// </summary>
		private object GetCellTopMargin()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				double value = cell.Text.Properties.SpaceBefore;

				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						if (!Accuracy.EqualDoubles(value, cell.Text.Properties.SpaceBefore))
							return null;
					}
				}

				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(value, unit);
			});
		}

		/// <summary>
		/// Margins accept zero, and only negative values are ignored, unlike widths and heights,
		/// which also reject zero.
		/// </summary>
		private void SetCellTopMargin(object value)
		{
			double newValue = (double)value;
			if (newValue < 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				if (units == null)
				{
					// As with widths, the first target's units convert the value once, and every
					// table gets that same meter value.
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellMarginsCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newValue, MarginType.Top);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}


		/// <summary>
		/// The bottom margin maps to SpaceAfter; the getter is otherwise the same as the top margin
		/// getter.
		/// </summary>
		private object GetCellBottomMargin()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				double value = cell.Text.Properties.SpaceAfter;

				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						if (!Accuracy.EqualDoubles(value, cell.Text.Properties.SpaceAfter))
							return null;
					}
				}

				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(value, unit);
			});
		}

		/// <summary>
		/// Same flow as SetCellTopMargin, passing MarginType.Bottom.
		/// </summary>
		private void SetCellBottomMargin(object value)
		{
			double newValue = (double)value;
			if (newValue < 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellMarginsCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newValue, MarginType.Bottom);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}


		/// <summary>
		/// The left margin maps to the text's LeftMargin property.
		/// </summary>
		private object GetCellLeftMargin()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				double value = cell.Text.Properties.LeftMargin;

				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						if (!Accuracy.EqualDoubles(value, cell.Text.Properties.LeftMargin))
							return null;
					}
				}

				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(value, unit);
			});
		}

		/// <summary>
		/// Same flow as SetCellTopMargin, passing MarginType.Left.
		/// </summary>
		private void SetCellLeftMargin(object value)
		{
			double newValue = (double)value;
			if (newValue < 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellMarginsCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newValue, MarginType.Left);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}


		/// <summary>
		/// The right margin maps to the text's RightMargin property.
		/// </summary>
		private object GetCellRightMargin()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				TableCell cell;
				if (!table.Grid.TryGetTableCell(range_First, range_First_2, out cell))
					return null;
				double value = cell.Text.Properties.RightMargin;

				for (int iColumn = range_First; iColumn <= range_Last; ++iColumn)
				{
					for (int iRow = range_First_2; iRow <= range_Last_2; ++iRow)
					{
						if (!table.Grid.TryGetTableCell(iColumn, iRow, out cell))
							return null;
						if (!Accuracy.EqualDoubles(value, cell.Text.Properties.RightMargin))
							return null;
					}
				}

				TextHeightUnits unit = DocumentUnitHelper.GetUnits(table).IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
				return TextRunProperties.ConvertMetersToTextHeightUnits(value, unit);
			});
		}

		/// <summary>
		/// Same flow as SetCellTopMargin, passing MarginType.Right.
		/// </summary>
		private void SetCellRightMargin(object value)
		{
			double newValue = (double)value;
			if (newValue < 0.0)
				return;

			IUnits units = null;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable; //WalkLiveTargets is not used here since Targets is modified inside of this loop
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits(table);
					TextHeightUnits unit = units.IsMetric ? TextHeightUnits.Millimeters : TextHeightUnits.Inches;
					newValue = TextRunProperties.ConvertTextHeightUnitsToMeters(newValue, unit);
				}

				int range_First, range_First_2, range_Last, range_Last_2;
				if (!this.selection(out range_First, out range_First_2, out range_Last, out range_Last_2))
				{
					range_First = range_First_2 = 0;
					range_Last = table.Grid.Columns.Count - 1;
					range_Last_2 = table.Grid.Rows.Count - 1;
				}

				CellMarginsCommand.Execute(table, range_First, range_Last - range_First + 1, range_First_2, range_Last_2 - range_First_2 + 1, newValue, MarginType.Right);
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		#endregion

		/// <summary>
		/// The anchor is a property of the whole table and does not depend on the cell selection.
		/// </summary>
		private object GetAnchorPosition()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				return table.AnchorPosition;
			});
		}
		/// <summary>
		/// Each table gets its own anchor command, and its annotation layout is recomputed at once
		/// so that the table is placed on the new anchor.
		/// </summary>
		private void SetAnchorPosition(object value)
		{
			AnchorPosition newAnchorPosition = (AnchorPosition)value;
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				AnchorPositionAnnotationCommand.Execute(table, newAnchorPosition);
				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// A table without a BOM reports Rows, so that a lone non-BOM target still yields a
		/// concrete value.
		/// </summary>
		private object GetBomType()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				return bom != null ? bom.Type : (ExtensibleEnum<BillOfMaterialsType>)BillOfMaterialsType.Rows;
			});

		}

		/// <summary>
		/// The grid may hand back the plain enum, the extensible wrapper, or a string that is
		/// deserialized; any other type, and any value the wrapper reports as unknown, is ignored.
		/// </summary>
		private void SetBomType(object value)
		{
			ExtensibleEnum<BillOfMaterialsType> newBomType;
			if (value is BillOfMaterialsType)
			{
				newBomType = (BillOfMaterialsType)value;
			}
			else if (value is ExtensibleEnum<BillOfMaterialsType>)
			{
				newBomType = (ExtensibleEnum<BillOfMaterialsType>)value;
			}
			else if (value is string)
			{
				newBomType = ExtensibleEnum<BillOfMaterialsType>.Deserialize((string)value);
			}
			else
				return;

			if (newBomType.HasUnknownValue)
				return;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				if (bom == null)
					continue;
				// Tables without a BOM, and BOMs already of the requested type, are skipped.
				if (bom.Type == newBomType)
					continue;

				// The edit runs inside the BOM command; the delegate uses the loop's bom and table
				// and ignores its own parameters.
				EditBillOfMaterialsCommand.Execute(bom, table,
				delegate(IBillOfMaterials bom2, ITable table2)
				{
					bom.Type = newBomType;
					table.UpdateAnnotationLayout();
				});
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Decides whether Column Value is offered: true as soon as one selected column resolves to
		/// a category proxy that is not a singleton. Columns without a category proxy are passed
		/// over.
		/// </summary>
		private bool HasCustomBomColumns()
		{
			foreach (var selected in WalkBomsAndColumns())
			{
				BomColumnCategoryProxy proxy;
				if (!selected.Bom.TryGetColumnCategoryProxy(selected.ColumnId, out proxy))
					continue;
				if (!proxy.IsSingleton)
					return true;
			}
			return false;
		}

		/// <summary>
		/// A null is yielded for a column with no category proxy, so that GetCommonValue sees the
		/// mix and does not just skip that column.
		/// </summary>
		private IEnumerable<BomColumnCategoryProxy> WalkBomColumnCategoryProxies()
		{
			foreach (var selected in WalkBomsAndColumns())
			{
				BomColumnCategoryProxy proxy;
				if (selected.Bom.TryGetColumnCategoryProxy(selected.ColumnId, out proxy))
					yield return proxy;
				else
					yield return null;
			}
		}

		/// <summary>
		/// The selected column's category, common across all selected BOM columns; ReturnItself
		/// uses each proxy as its own value.
		/// </summary>
		private object GetBomColumnCategory()
		{
			return PropertiesHelper.GetCommonValue<BomColumnCategoryProxy>(WalkBomColumnCategoryProxies(), PropertiesHelper.ReturnItself<BomColumnCategoryProxy>);
		}

		/// <summary>
		/// The value must be a BomColumnCategoryProxy, because the cast happens inside the command
		/// delegate; columns that no longer exist in their BOM are skipped.
		/// </summary>
		private void SetBomColumnCategory(object value)
		{
			foreach (SelectedBOMColumn selected in this.WalkBomsAndColumns())
			{
				if (!selected.Bom.ColumnExists(selected.ColumnId))
					continue;
				EditBillOfMaterialsCommand.Execute(selected.Bom, selected.Table, delegate(IBillOfMaterials a, ITable b)
				{
					BomColumnCategoryProxy categoryProxy = (BomColumnCategoryProxy)value;
					// The predicate's result, whether the category was set, tells
					// DoModifyBomColumn whether to rebuild and retitle the column.
					DoModifyBomColumn(selected, (SelectedBOMColumn c) => categoryProxy.Category.TrySetColumnCategory(selected.Bom, selected.ColumnId));
				});
			}
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Same shape as the category walk, yielding null for a column with no property proxy.
		/// </summary>
		private IEnumerable<BomColumnPropertyProxy> WalkBomColumnPropertyProxies()
		{
			foreach (var selected in WalkBomsAndColumns())
			{
				BomColumnPropertyProxy proxy;
				if (selected.Bom.TryGetColumnPropertyProxy(selected.ColumnId, out proxy))
					yield return proxy;
				else
					yield return null;
			}
		}

		/// <summary>
		/// The selected column's value property, common across selected columns.
		/// </summary>
		private object GetBomColumnProperty()
		{
			return PropertiesHelper.GetCommonValue<BomColumnPropertyProxy>(WalkBomColumnPropertyProxies(), PropertiesHelper.ReturnItself<BomColumnPropertyProxy>);
		}

		/// <summary>
		/// True when title0 matches any entry of titles under the single-title rule; a null
		/// collection never matches.
		/// </summary>
		private static bool SameColumnTitles(string title0, ICollection<string> titles)
		{
			if (titles == null)
				return false;
			foreach (string title1 in titles)
			{
				if (SameColumnTitles(title0, title1))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Null and empty titles count as equal to each other and as unequal to any other title;
		/// otherwise the titles are trimmed and compared ignoring case in the current culture, so "
		/// Qty " matches "qty".
		/// </summary>
		private static bool SameColumnTitles(string title0, string title1)
		{
			if (string.IsNullOrEmpty(title0))
			{
				if (string.IsNullOrEmpty(title1))
					return true;
				return false;
			}
			else if (string.IsNullOrEmpty(title1))
			{
				return false;
			}
			title0 = title0.Trim();
			title1 = title1.Trim();
			return string.Compare(title0, title1, StringComparison.CurrentCultureIgnoreCase) == 0;
		}

		/// <summary>
		/// Sets the value property of each selected BOM column, accepting either a proxy or the
		/// visible title the user picked or typed.
		/// </summary>
		private void SetBomColumnProperty(object value)
		{
			foreach (SelectedBOMColumn selected in this.WalkBomsAndColumns())
			{
				if (!selected.Bom.ColumnExists(selected.ColumnId))
					continue;
				EditBillOfMaterialsCommand.Execute(selected.Bom, selected.Table, delegate(IBillOfMaterials a, ITable b)
				{
					BomColumnPropertyProxy propertyProxy = null;
					if (value is BomColumnPropertyProxy)
					{
						propertyProxy = value as BomColumnPropertyProxy;
					}
					else if (value is string)
					{
						// A typed title is matched against the categories of the selected columns;
						// the first category that maps the title to a column name wins, and the
						// proxy is built from that category proxy and name.
						string columnPropertyTitle = value as string;
						// an entry has been chosen or typed into the property grid, so we
						// have to convert from a user-visible title to a BomColumnPropertyProxy
						foreach (BomColumnCategoryProxy proxy in WalkBomColumnCategoryProxies())
						{
							BomColumnCategory category = proxy.Category;
							string columnName;
							if (category != null && category.TryGetColumnNameByPropertyPageVisibleTitle(columnPropertyTitle, out columnName))
							{
								propertyProxy = new BomColumnPropertyProxy(proxy, columnName);
								break;
							}
						} // for all live categories
					} // if the value is a string
					// A title that matches no category makes the command fail with a command
					// exception.
					if (propertyProxy == null)
						throw CommandException.Create("");
					DoModifyBomColumn(selected, (SelectedBOMColumn c) => propertyProxy.Category.TrySetColumnPropertyProxy(selected.Bom, selected.ColumnId, propertyProxy));
				}); // about to modify the BOM
			} // for all selected columns
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Runs a column change, then rebuilds the BOM, relays out the table and, when needed,
		/// retitles the column. The title and the default titles are captured before the task,
		/// because the task can change the defaults.
		/// </summary>
		private static void DoModifyBomColumn(SelectedBOMColumn selected, Predicate<SelectedBOMColumn> task)
		{
			// 1) avoid clobbering non-default column titles and 2) don't leave the BOM
			// column with an empty title
			string originalTitle;
			if (!selected.Bom.TryGetColumnTitle(selected.ColumnId, out originalTitle))
				originalTitle = null;
			ICollection<string> defaultTitles = selected.Bom.GetColumnDefaultTitles(selected.ColumnId);
			if (task(selected))
			{
				selected.Bom.ForceRebuild();
				selected.Table.UpdateAnnotationLayout();
				// The column is retitled only if it had no title or its title equaled one of its
				// old default titles, so a user's own title is kept; a column still titled with a
				// default is renamed to the new property's visible title.
				if (string.IsNullOrEmpty(originalTitle) || SameColumnTitles(originalTitle, defaultTitles))
				{
					BomColumnPropertyProxy proxy;
					if (selected.Bom.TryGetColumnPropertyProxy(selected.ColumnId, out proxy))
					{
						string newTitle = proxy == null ? string.Empty : proxy.UserVisibleTitle;
						selected.Bom.SetColumnTitle(selected.ColumnId, newTitle);
					}
				}
			}
		}

		/// <summary>
		/// A table without a BOM reports NoHeader.
		/// </summary>
		private object GetBomHeaderPosition()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				return bom != null ? (object)bom.HeaderPosition : HeaderPosition.NoHeader;
			});
		}

		private void SetBomHeaderPosition(object value)
		{
			HeaderPosition newHeaderPosition = (HeaderPosition)value;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				// A target without a BOM, or one already at the requested position, ends the whole
				// method at once, and the scene refresh at the end is skipped as well.
				if (bom == null)
					return;
				if (bom.HeaderPosition == newHeaderPosition)
					return;
				// This overload takes no edit delegate; the header position and the grid rows are
				// changed after the command returns.
				EditBillOfMaterialsCommand.Execute(bom, table);

				bom.HeaderPosition = newHeaderPosition;
				// Changing the header position reverses the order of the grid's rows, whatever the
				// old and new positions are.
				table.Grid.ReverseRows();

				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// A table without a BOM reports Grouped.
		/// </summary>
		private object GetBomHiddenComponents()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				return bom != null ? bom.HiddenComponents : (ExtensibleEnum<HiddenComponents>)HiddenComponents.Grouped;
			});
		}

		/// <summary>
		/// Accepts the plain enum, the extensible wrapper or a serialized string, like SetBomType;
		/// other types and unknown values are ignored, and BOMs already holding the value are left
		/// untouched.
		/// </summary>
		private void SetBomHiddenComponents(object value)
		{
			ExtensibleEnum<HiddenComponents> newHiddenComponents;
			if (value is HiddenComponents)
				newHiddenComponents = (HiddenComponents)value;
			else if (value is ExtensibleEnum<HiddenComponents>)
				newHiddenComponents = (ExtensibleEnum<HiddenComponents>)value;
			else if (value is string)
				newHiddenComponents = ExtensibleEnum<HiddenComponents>.Deserialize((string)value);
			else
				return;
			if (newHiddenComponents.HasUnknownValue)
				return;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				if (bom == null)
					continue;
				if (bom.HiddenComponents == newHiddenComponents)
					continue;

				EditBillOfMaterialsCommand.Execute(bom, table,
					delegate(IBillOfMaterials bom2, ITable table2)
				{
					bom.HiddenComponents = newHiddenComponents;
					table.UpdateAnnotationLayout();
				});
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// A table without a BOM reports an empty grouping name.
		/// </summary>
		private object GetBomGroupingProperty()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) =>
			{
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				if (bom == null)
					return string.Empty;
				return bom.GroupingProperty;
			});
		}

		private void SetBomGroupingProperty(object value)
		{
			// A value that is not a string becomes null, and that null is what gets assigned.
			string groupingProperty = value as string;


			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;

				// Only BOMs that NominalHelper.IsAlive accepts are changed; others are skipped
				// without error.
				if (NominalHelper.IsAlive(bom))
				{
					EditBillOfMaterialsCommand.Execute(bom, table,
						delegate(IBillOfMaterials bom2, ITable table2)
						{
							bom.GroupingProperty = groupingProperty;
							table.UpdateAnnotationLayout();
						});
				}
			}
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Reads the tables through GetLiveTargets and the helper's common-value function; a table
		/// without a BOM reports -1.
		/// </summary>
		private object GetBomStartingStepProperty()
		{
			return PropertiesHelper.GetCommonValue<ITable>(GetLiveTargets(), delegate(ITable table)
			{
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				return bom != null ? (object)bom.GroupsStartingStep : -1;
			});
		}

		private void SetBomStartingStepProperty(object value)
		{
			// The value is unboxed straight to int and written to every live BOM through the BOM
			// edit command.
			int startingStep = (int)value;


			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
				if (NominalHelper.IsAlive(bom))
				{
					EditBillOfMaterialsCommand.Execute(bom, table,
					delegate(IBillOfMaterials bom2, ITable table2)
					{
						bom.GroupsStartingStep = startingStep;
						table.UpdateAnnotationLayout();
					});
				}
			}
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// FirstDataSourceRow is zero-based and shown one-based; 0 is shown as the localized
		/// Default word, so stored 2 shows as "3".
		/// </summary>
		private object GetFirstBomRow()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				if (!(table.DataSource is IBillOfMaterials) || table.FirstDataSourceRow == 0)
					return Resources.Default;
				return (table.FirstDataSourceRow + 1).ToString();
			});

		}

		/// <summary>
		/// Accepts the localized Default word, matched ignoring case in the current culture, or a
		/// one-based row number, which is stored zero-based.
		/// </summary>
		private void SetFirstBomRow(object value)
		{
			bool isDefault = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
				isDefault = true;

			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				// A target that is not a BOM table ends the whole method, as does a table already
				// at the requested row, further down.
				if (!(table.DataSource is IBillOfMaterials))
					return;

				int first = 0;
				if (!isDefault)
				{
					// Non-numbers and numbers below 1 throw InvalidProperty; "Default" maps to row
					// index 0.
					if (!int.TryParse((string)value, out first) || first < 1)
					{
						throw CommandException.Create(Resources.InvalidProperty);
					}
					first--;
				}

				if (table.FirstDataSourceRow == first)
					return;

				EditTableCommand.Execute(new[] { table });
				// LastDataSourceRow equal to int.MaxValue means no row limit, so only the start
				// moves. Otherwise the row count is kept: with First 2 and Last 6 (5 rows) and
				// input "10", First becomes 9 and Last becomes 13. Setting First to 0 before
				// moving Last means the first row never lies past the new last row.
				if (table.LastDataSourceRow == int.MaxValue)
					table.FirstDataSourceRow = first;
				else
				{
					int linesCount = table.LastDataSourceRow - table.FirstDataSourceRow+1;
					table.FirstDataSourceRow = 0;
					table.LastDataSourceRow = first + linesCount - 1;
					table.FirstDataSourceRow = first;
				}
				// The table is refilled from its data source with the new range before its layout
				// is recomputed.
				table.UpdateFromDataSource();
				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}


		/// <summary>
		/// int.MaxValue as the last row is shown as Default; otherwise the count is shown, so First
		/// 2 and Last 5 show "4".
		/// </summary>
		private object GetNumberOfBomRows()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				if (!(table.DataSource is IBillOfMaterials) || table.LastDataSourceRow == int.MaxValue)
					return Resources.Default;
				return (table.LastDataSourceRow - table.FirstDataSourceRow + 1).ToString();
			});
		}

		/// <summary>
		/// The count is stored as an inclusive last row: with First 2 and input "4", Last becomes
		/// 5. Default stores int.MaxValue, which removes the limit.
		/// </summary>
		private void SetNumberOfBomRows(object value)
		{
			bool isDefault = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
				isDefault = true;
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				if (!(table.DataSource is IBillOfMaterials))
					return;

				int last = int.MaxValue;
				if (!isDefault)
				{
					int nLines;
					// Counts below 1 and text that is not a number throw InvalidProperty.
					if (!int.TryParse((string)value, out nLines) || nLines < 1)
					{
						throw CommandException.Create(Resources.InvalidProperty);
					}
					last = table.FirstDataSourceRow + nLines - 1;
				}

				if (table.LastDataSourceRow == last)
					return;

				EditTableCommand.Execute(new[] { table });
				table.LastDataSourceRow = last;
				table.UpdateFromDataSource();
				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Returns the standard categories with each live category of the selected columns added
		/// once, using Contains to avoid duplicates.
		/// </summary>
		System.Collections.Generic.ICollection<BomColumnCategoryProxy> IValidValuesProvider<BomColumnCategoryProxy>.ValidValues
		{
			get
			{
				// Walk all the categories of each bom.
				var standardValues = BomColumnCategoryProxyConverter.StandardCategories;
				foreach (BomColumnCategoryProxy proxy in WalkBomColumnCategoryProxies())
				{
					if (!standardValues.Contains(proxy))
						standardValues.Add(proxy);
				}
				return standardValues;
			}
		}

		/// <summary>
		/// With no common category, or a mixed one, value choices are treated as exclusive.
		/// </summary>
		internal bool BomColumnPropertyProxyValidValuesAreExclusive
		{
			get
			{
				BomColumnCategoryProxy proxy = GetBomColumnCategory() as BomColumnCategoryProxy;
				if (proxy == null)
					return true;
				return proxy.ArePropertyValuesExclusive;
			}
		}
		/// <summary>
		/// Lists the value properties the grid may offer for the current common category; with no
		/// category, no live BOM, or a category object that is null, the list is empty.
		/// </summary>
		ICollection<BomColumnPropertyProxy> IValidValuesProvider<BomColumnPropertyProxy>.ValidValues
		{
			get
			{
				BomColumnCategoryProxy proxy = GetBomColumnCategory() as BomColumnCategoryProxy;
				if (proxy == null)
					return EmptyCollection<BomColumnPropertyProxy>.Default;
				BomColumnCategory category = proxy.Category;
				if (category == null)
					return EmptyCollection<BomColumnPropertyProxy>.Default;
				BomColumnPropertyProxy current = GetBomColumnProperty() as BomColumnPropertyProxy;
				Set<IBillOfMaterials> boms = new Set<IBillOfMaterials>(WalkBillsOfMaterial());
				if (boms.Count == 0)
					return EmptyCollection<BomColumnPropertyProxy>.Default;
				if (boms.Count == 1)
				{
					// With one BOM its available proxies are used as returned, and the current
					// value is appended through a compound collection if missing, so the current
					// choice stays listed.
					ICollection<BomColumnPropertyProxy> values = category.GetAvailableBomColumnPropertyProxies(CollectionHelper.GetFirstMember<IBillOfMaterials>(boms));
					if (current != null && !values.Contains(current))
						values = CompoundCollection<BomColumnPropertyProxy>.Create(values, new BomColumnPropertyProxy[] { current });
					return values;
				}
				else
				{
					// With several BOMs the union of each BOM's available proxies is taken without
					// duplicates, sorted, and then the current value is appended at the end if it
					// is missing.
					Set<BomColumnPropertyProxy> allpossibilities = new Set<BomColumnPropertyProxy>();
					foreach (IBillOfMaterials bom in boms)
						allpossibilities.AddRange<BomColumnPropertyProxy>(category.GetAvailableBomColumnPropertyProxies(bom));
					List<BomColumnPropertyProxy> retVal = new List<BomColumnPropertyProxy>(allpossibilities);
					retVal.Sort();
					if (current != null && !retVal.Contains(current))
						retVal.Add(current);
					return retVal;
				} // multiple BOMs selected
			}
		} // IValidValuesProvider<BomColumnPropertyProxy>.ValidValues { get; }

		/// <summary>
		/// Collects the custom property names of every BOM target without duplicates and sorts them
		/// with the invariant culture; it reads Targets directly and skips entries that are not
		/// tables or have no BOM.
		/// </summary>
		ICollection IStringValidValuesProvider<BomGroupingPropertiesStringConverter>.ValidValues
		{
			get
			{
				List<string> customProperties = new List<string>();
				foreach (IEvaluation target in this.Targets)
				{
					ITable table = target as ITable;
					if (table == null)
						continue;
					IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
					if (bom == null)
						continue;
					foreach (string prop in BillOfMaterials.GetCustomProperties(bom))
					{
						if (!customProperties.Contains(prop))
							customProperties.Add(prop);
					}
				}
				customProperties.Sort(StringComparer.InvariantCulture);
				return customProperties;
			}
		}

		#endregion

		#region Holetable and holechart
		/// <summary>
		/// Same rule as GetFirstBomRow, applied to tables whose data source is an IHoleTable.
		/// </summary>
		private object GetFirstHoleTableRow()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				if (!(table.DataSource is IHoleTable) || table.FirstDataSourceRow == 0)
					return Resources.Default;
				return (table.FirstDataSourceRow + 1).ToString();
			});
		}

		/// <summary>
		/// Same parsing, early exits and range logic as SetFirstBomRow, applied to hole tables;
		/// with First 0 and Last 9 and input "3", First becomes 2 and Last becomes 11.
		/// </summary>
		private void SetFirstHoleTableRow(object value)
		{
			bool isDefault = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
				isDefault = true;
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				if (!(table.DataSource is IHoleTable))
					return;

				int first = 0;
				if (!isDefault)
				{
					if (!int.TryParse((string)value, out first) || first < 1)
					{
						throw CommandException.Create(Resources.InvalidProperty);
					}
					first--;
				}

				if (table.FirstDataSourceRow == first)
					return;

				EditTableCommand.Execute(new[] { table });
				
				if (table.LastDataSourceRow == int.MaxValue)
					table.FirstDataSourceRow = first;
				else
				{
					int linesCount = table.LastDataSourceRow - table.FirstDataSourceRow + 1;
					table.FirstDataSourceRow = 0;
					table.LastDataSourceRow = first + linesCount - 1;
					table.FirstDataSourceRow = first;
				}
				table.UpdateFromDataSource();
				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}


		/// <summary>
		/// Same rule as GetNumberOfBomRows, applied to hole tables.
		/// </summary>
		private object GetNumberOfHoleTableRows()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) => {
				if (!(table.DataSource is IHoleTable) || table.LastDataSourceRow == int.MaxValue)
					return Resources.Default;
				return (table.LastDataSourceRow - table.FirstDataSourceRow + 1).ToString();
			});
		}

		/// <summary>
		/// Same rule as SetNumberOfBomRows, applied to hole tables: with First 4 and input "2",
		/// Last becomes 5.
		/// </summary>
		private void SetNumberOfHoleTableRows(object value)
		{
			bool isDefault = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
				isDefault = true;
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				if (!(table.DataSource is IHoleTable))
					return;

				int last = int.MaxValue;
				if (!isDefault)
				{
					int nLines;
					if (!int.TryParse((string)value, out nLines) || nLines < 1)
					{
						throw CommandException.Create(Resources.InvalidProperty);
					}
					last = table.FirstDataSourceRow + nLines - 1;
				}

				if (table.LastDataSourceRow == last)
					return;

				EditTableCommand.Execute(new[] { table });
				table.LastDataSourceRow = last;
				table.UpdateFromDataSource();
				table.UpdateAnnotationLayout();
			}

			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}

		/// <summary>
		/// Returns the ColumnId of the single selected column's data source, or 0 when the table is
		/// not a hole table, no single column is selected, or the column has no data source.
		/// </summary>
		private object GetHoleTableColumnType()
		{
			return GetCommonValueInLiveTargets<ITable>((ITable table) =>
				{
					int range_First, range_Last, range_First_2, range_Last_2;
					if (table.DataSource is IHoleTable && selection(out range_First, out range_First_2, out range_Last, out range_Last_2) &&
						range_First == range_Last && table.Grid.Columns[range_First].DataSource != null)
						return table.Grid.Columns[range_First].DataSource.ColumnId;
					return 0;
				});
		}

		/// <summary>
		/// Changes the data source of the one selected column to the chosen hole column type, and
		/// stops after the first table that gets that far.
		/// </summary>
		private void SetHoleTableColumnType(object value)
		{
			foreach (IEvaluation target in this.Targets)
			{
				ITable table = target as ITable;
				IHoleTable drillTable = table.DataSource as IHoleTable;
				if (drillTable == null)
					return;
				int firtsColumn, lastColumn, firtsColumn_2, lastColumn_2;
				// Nothing happens unless exactly one column is selected.
				if (!selection(out firtsColumn, out firtsColumn_2, out lastColumn, out lastColumn_2) || (lastColumn != firtsColumn))
					return;
				ulong columnType = (ulong)value;

				//Check whether destination type exists
				foreach (IHoleTableColumn column in drillTable.Columns)
				{
					// If the hole table already has a column with the requested id, nothing
					// changes; this check reads drillTable.Columns for hole charts too.
					if (column.Id == columnType)
						return;
				}

				IHoleTableColumn newHoleTableColumn = null;
				IEnumerable<IHoleTableColumn> columns;

				// The candidate column definitions come from the converter that matches the data
				// source type, and an id not found among them ends the method.
				if (table.DataSourceType == "HoleChart")
					columns = HoleChartColumnTypeConverter.EnumColumnTypes;
				else
					columns = HoleTableColumnTypeConverter.EnumColumnTypes;

				foreach (IHoleTableColumn column in columns)
				{
					if (column.Id == columnType)
					{
						newHoleTableColumn = column;
						break;
					}
				}
				if (newHoleTableColumn == null)
					return;

				// Inside the command the old hole column whose id matches the grid column's
				// current data source is removed, then the grid column is pointed at the new id,
				// and the new column is added to the hole table.
				ModifyHoleTableCommand.Execute(() =>
				{
					TableColumn column = table.Grid.Columns[firtsColumn];
					if (table.DataSourceType == "HoleChart")
					{
						if (column.DataSource != null)
						{
							foreach (IHoleTableColumn tableHoleChartColumn in drillTable.HoleChartColumns)
							{
								if (tableHoleChartColumn.Id == column.DataSource.ColumnId)
								{
									drillTable.RemoveHoleChartColumn(tableHoleChartColumn);
									break;
								}
							}
						}
						column.DataSource = new DataSource(newHoleTableColumn.Id, "");
						drillTable.AddHoleChartColumn(newHoleTableColumn);
					}
					else
					{
						if (column.DataSource != null)
						{
							foreach (IHoleTableColumn tableHoleChartColumn in drillTable.Columns)
							{
								if (tableHoleChartColumn.Id == column.DataSource.ColumnId)
								{
									drillTable.RemoveColumn(tableHoleChartColumn);
									break;
								}
							}
						}
						column.DataSource = new DataSource(newHoleTableColumn.Id, "");
						drillTable.AddColumn(newHoleTableColumn);
					}
				});
				// This break means at most one table is changed per call.
				break;
			}
			InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.ModelTree | UpdateSceneType.ViewObjects);
		}
		#endregion

		/// <summary>
		/// Delegate that reports the selected cell range as first column, first row, last column
		/// and last row, and returns false when there is none; every range-based getter and setter
		/// calls it, and CreateRefreshedCopy passes it on.
		/// </summary>
		private GetSelection selection;
	}
}
