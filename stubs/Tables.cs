// Stand-in for the CAD host's drawing tables (OblaLio.Annotations, OblaLio.Nominals,
// OblaLio.Commands): tables with a grid of cells, the parts lists (bills of materials) and hole
// tables they show, the parts list's column categories, and the table commands the panel runs.
// Everything is kept in memory; a command changes the objects at once and keeps no undo record.
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio.Annotations
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    public enum TextAlignType
    {
        Left,
        Center,
        Right
    }

    public enum AnchorPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        LeftCenter,
        Center,
        RightCenter,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum MarginType
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum HeaderPosition
    {
        NoHeader,
        Top,
        Bottom
    }

    public enum BillOfMaterialsType
    {
        Rows,
        Indented,
        PartsOnly,
        TopLevel
    }

    public enum HiddenComponents
    {
        Grouped,
        Include,
        DoNotInclude
    }

    /// <summary>What a column of a table shows from the table's data source.</summary>
    public class DataSource
    {
        public DataSource(ulong columnId, string format)
        {
            ColumnId = columnId;
            Format = format;
        }

        public ulong ColumnId { get; private set; }

        public string Format { get; private set; }
    }

    public class TableColumn
    {
        /// <summary>In metres.</summary>
        public double Width { get; set; }

        /// <summary>Null when the column is not bound to the data source.</summary>
        public DataSource DataSource { get; set; }
    }

    public class TableRow
    {
        /// <summary>In metres.</summary>
        public double Height { get; set; }

        internal List<TableCell> Cells { get; } = new List<TableCell>();
    }

    public class ParagraphProperties
    {
        public TextAlignType TextAlign { get; set; }
    }

    public class TextParagraph
    {
        public ParagraphProperties Properties { get; } = new ParagraphProperties();
    }

    /// <summary>The spacing of a cell's text, in metres.</summary>
    public class TextFrameProperties
    {
        public double SpaceBefore { get; set; }

        public double SpaceAfter { get; set; }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }
    }

    public class CellText
    {
        public List<TextParagraph> Paragraphs { get; } = new List<TextParagraph> { new TextParagraph() };

        public TextFrameProperties Properties { get; } = new TextFrameProperties();
    }

    public class TableCell
    {
        public VerticalAlignment VerticalAlignment { get; set; }

        public CellText Text { get; } = new CellText();
    }

    /// <summary>The columns and rows of a table; each row holds one cell per column.</summary>
    public class TableGrid
    {
        private const double DefaultColumnWidth = 0.02;
        private const double DefaultRowHeight = 0.006;
        private const double DefaultMargin = 0.0005;

        public TableGrid(int columns, int rows)
        {
            InsertColumns(0, columns);
            InsertRows(0, rows);
        }

        public IList<TableColumn> Columns { get; } = new List<TableColumn>();

        public IList<TableRow> Rows { get; } = new List<TableRow>();

        /// <summary>False when the column or row is outside the grid.</summary>
        public bool TryGetTableCell(int column, int row, out TableCell cell)
        {
            cell = null;
            if (column < 0 || row < 0 || column >= Columns.Count || row >= Rows.Count)
                return false;
            cell = Rows[row].Cells[column];
            return true;
        }

        public void ReverseRows()
        {
            var rows = Rows.Reverse().ToList();
            Rows.Clear();
            foreach (TableRow row in rows)
                Rows.Add(row);
        }

        /// <summary>Inserts count columns before the given index, with a new cell in every row.</summary>
        public void InsertColumns(int index, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Columns.Insert(index, new TableColumn { Width = DefaultColumnWidth });
                foreach (TableRow row in Rows)
                    row.Cells.Insert(index, NewCell());
            }
        }

        public void RemoveColumns(int index, int count)
        {
            for (int i = 0; i < count && index < Columns.Count; i++)
            {
                Columns.RemoveAt(index);
                foreach (TableRow row in Rows)
                    row.Cells.RemoveAt(index);
            }
        }

        /// <summary>Inserts count rows before the given index, with a new cell in every column.</summary>
        public void InsertRows(int index, int count)
        {
            for (int i = 0; i < count; i++)
            {
                var row = new TableRow { Height = DefaultRowHeight };
                for (int column = 0; column < Columns.Count; column++)
                    row.Cells.Add(NewCell());
                Rows.Insert(index, row);
            }
        }

        public void RemoveRows(int index, int count)
        {
            for (int i = 0; i < count && index < Rows.Count; i++)
                Rows.RemoveAt(index);
        }

        private static TableCell NewCell()
        {
            var cell = new TableCell { VerticalAlignment = VerticalAlignment.Center };
            cell.Text.Properties.SpaceBefore = DefaultMargin;
            cell.Text.Properties.SpaceAfter = DefaultMargin;
            cell.Text.Properties.LeftMargin = DefaultMargin;
            cell.Text.Properties.RightMargin = DefaultMargin;
            return cell;
        }
    }

    /// <summary>A table placed in a drawing, filled by hand or from a data source.</summary>
    public interface ITable : IEvaluation
    {
        /// <summary>The parts list, hole table or curve table the table shows, or null.</summary>
        object DataSource { get; }

        /// <summary>"HoleChart" for a hole chart.</summary>
        string DataSourceType { get; }

        bool AreViewSpaceValuesIndependent { get; }

        TableGrid Grid { get; }

        /// <summary>The first data source row shown, 0-based; 0 is the default.</summary>
        int FirstDataSourceRow { get; set; }

        /// <summary>The last data source row shown, 0-based; int.MaxValue shows every row.</summary>
        int LastDataSourceRow { get; set; }

        AnchorPosition AnchorPosition { get; }

        void UpdateFromDataSource();

        void UpdateAnnotationLayout();
    }

    /// <summary>A table that shows the table of another document.</summary>
    public interface IImplicitReferenceTable : ITable
    {
    }

    /// <summary>A data source whose rows a table shows.</summary>
    public interface ITableRowSource
    {
        int RowCount { get; }
    }

    public class Table : Evaluation, ITable
    {
        private int[] selectedCells;

        public Table(Document document, string name, int columns, int rows, object dataSource = null, string dataSourceType = null)
            : base(document, name)
        {
            Grid = new TableGrid(columns, rows);
            DataSource = dataSource;
            DataSourceType = dataSourceType;
            AreViewSpaceValuesIndependent = true;
            LastDataSourceRow = int.MaxValue;
            if (dataSource != null)
                UpdateFromDataSource();
        }

        public object DataSource { get; private set; }

        /// <summary>The rows read from a manufacturing curve table: each curve's name and feedrate.</summary>
        public IList<string[]> Rows { get; private set; } = new List<string[]>();

        public string DataSourceType { get; private set; }

        public bool AreViewSpaceValuesIndependent { get; set; }

        public TableGrid Grid { get; private set; }

        public int FirstDataSourceRow { get; set; }

        public int LastDataSourceRow { get; set; }

        public AnchorPosition AnchorPosition { get; set; }

        /// <summary>The count of layouts computed; the stand-in draws nothing.</summary>
        public int LayoutUpdates { get; private set; }

        /// <summary>Picks a range of cells in the table editor.</summary>
        public void SelectCells(int firstColumn, int firstRow, int lastColumn, int lastRow)
        {
            selectedCells = new[] { firstColumn, firstRow, lastColumn, lastRow };
        }

        /// <summary>
        /// The range of cells picked in the table editor, within the grid as it is now; false when
        /// none is.
        /// </summary>
        public bool TryGetSelectedCells(out int firstColumn, out int firstRow, out int lastColumn, out int lastRow)
        {
            firstColumn = firstRow = lastColumn = lastRow = 0;
            if (selectedCells == null)
                return false;
            firstColumn = selectedCells[0];
            firstRow = selectedCells[1];
            lastColumn = Math.Min(selectedCells[2], Grid.Columns.Count - 1);
            lastRow = Math.Min(selectedCells[3], Grid.Rows.Count - 1);
            return firstColumn <= lastColumn && firstRow <= lastRow;
        }

        /// <summary>
        /// Gives the grid one row for the header (when the parts list has one) and one for each
        /// data source row in the window from FirstDataSourceRow to LastDataSourceRow.
        /// </summary>
        public void UpdateFromDataSource()
        {
            var curves = DataSource as MfgCurveTable;
            if (curves != null)
                Rows = curves.ReadRows();
            var source = DataSource as ITableRowSource;
            if (source == null)
                return;
            int last = Math.Min(LastDataSourceRow, source.RowCount - 1);
            int shown = Math.Max(0, last - FirstDataSourceRow + 1);
            var bom = DataSource as IBillOfMaterials;
            int header = bom != null && bom.HeaderPosition == HeaderPosition.NoHeader ? 0 : 1;
            int wanted = header + shown;
            if (Grid.Rows.Count < wanted)
                Grid.InsertRows(Grid.Rows.Count, wanted - Grid.Rows.Count);
            else if (Grid.Rows.Count > wanted)
                Grid.RemoveRows(wanted, Grid.Rows.Count - wanted);
        }

        public void UpdateAnnotationLayout()
        {
            LayoutUpdates++;
        }
    }

    /// <summary>
    /// The cells picked in the host's table editor, which edits one table at a time: with several
    /// tables selected, no cells are picked.
    /// </summary>
    public class TableCellSelection
    {
        private readonly Table table;

        public TableCellSelection(ICollection<ITable> tables)
        {
            table = tables.Count == 1 ? tables.First() as Table : null;
        }

        public bool TryGet(out int firstColumn, out int firstRow, out int lastColumn, out int lastRow)
        {
            firstColumn = firstRow = lastColumn = lastRow = 0;
            return table != null && table.TryGetSelectedCells(out firstColumn, out firstRow, out lastColumn, out lastRow);
        }
    }

    /// <summary>
    /// What a parts list column can show: a kind of content, and for some kinds a property. The
    /// properties of a category are listed for a parts list, or (bom null) those of every one.
    /// </summary>
    public class BomColumnCategory
    {
        private readonly Func<IBillOfMaterials, ICollection<string>> columnNames;
        private readonly Func<string, string> visibleTitle;

        private BomColumnCategory(string title, bool isSingleton, bool arePropertyValuesExclusive,
            Func<IBillOfMaterials, ICollection<string>> columnNames, Func<string, string> visibleTitle)
        {
            Title = title;
            IsSingleton = isSingleton;
            ArePropertyValuesExclusive = arePropertyValuesExclusive;
            this.columnNames = columnNames;
            this.visibleTitle = visibleTitle;
        }

        public static readonly BomColumnCategory Item = Singleton("Item");

        public static readonly BomColumnCategory Quantity = Singleton("Quantity");

        public static readonly BomColumnCategory PartName = Singleton("Part Name");

        /// <summary>A custom property of the components; any name may be typed.</summary>
        public static readonly BomColumnCategory CustomProperty = new BomColumnCategory("Custom Property", false, false,
            bom => OblaLio.Nominals.BillOfMaterials.GetCustomProperties(bom).ToList(), name => name);

        /// <summary>A property of the components' documents, one of DocumentPropertyName.</summary>
        public static readonly BomColumnCategory DocumentProperty = new BomColumnCategory("Document Property", false, true,
            bom => Enum.GetNames(typeof(DocumentPropertyName)).ToList(),
            name => DocumentPropertyHelper.GetDocumentPropertyTitle((DocumentPropertyName)Enum.Parse(typeof(DocumentPropertyName), name)));

        /// <summary>The categories every parts list offers.</summary>
        public static IList<BomColumnCategory> StandardCategories { get; } = new[] { Item, Quantity, PartName, CustomProperty, DocumentProperty };

        private static BomColumnCategory Singleton(string title)
        {
            return new BomColumnCategory(title, true, true, bom => new[] { title }, name => name);
        }

        public string Title { get; private set; }

        /// <summary>A category with a single content, so a column of it has no property to choose.</summary>
        public bool IsSingleton { get; private set; }

        /// <summary>Whether a property must be one of GetColumnNames, or any may be typed.</summary>
        public bool ArePropertyValuesExclusive { get; private set; }

        /// <summary>The properties a column of this category can show in the parts list.</summary>
        public ICollection<string> GetColumnNames(IBillOfMaterials bom)
        {
            return columnNames(bom);
        }

        public string GetPropertyPageVisibleTitle(string columnName)
        {
            return visibleTitle(columnName);
        }

        /// <summary>
        /// The property whose visible title is the given one (ignoring case and surrounding
        /// blanks); where values are not exclusive, any non-empty title names a property.
        /// </summary>
        public bool TryGetColumnNameByPropertyPageVisibleTitle(string title, out string columnName)
        {
            columnName = null;
            if (string.IsNullOrWhiteSpace(title))
                return false;
            title = title.Trim();
            foreach (string name in columnNames(null))
            {
                if (string.Equals(visibleTitle(name), title, StringComparison.CurrentCultureIgnoreCase))
                {
                    columnName = name;
                    return true;
                }
            }
            if (ArePropertyValuesExclusive)
                return false;
            columnName = title;
            return true;
        }

        /// <summary>Makes the column show this category (its first property); false when it already does.</summary>
        public bool TrySetColumnCategory(IBillOfMaterials bom, ulong columnId)
        {
            BomColumnCategory category;
            string columnName;
            if (!bom.TryGetColumnContent(columnId, out category, out columnName) || category == this)
                return false;
            bom.SetColumnContent(columnId, this, columnNames(bom).FirstOrDefault() ?? string.Empty);
            return true;
        }

        /// <summary>Makes the column show the property of this category; false when it already does.</summary>
        public bool TrySetColumnProperty(IBillOfMaterials bom, ulong columnId, string columnName)
        {
            BomColumnCategory category;
            string current;
            if (!bom.TryGetColumnContent(columnId, out category, out current) || (category == this && current == columnName))
                return false;
            bom.SetColumnContent(columnId, this, columnName);
            return true;
        }
    }

    /// <summary>A parts list: the components of an assembly, listed by a table.</summary>
    public interface IBillOfMaterials : IEvaluation
    {
        ExtensibleEnum<BillOfMaterialsType> Type { get; set; }

        ExtensibleEnum<HiddenComponents> HiddenComponents { get; set; }

        HeaderPosition HeaderPosition { get; set; }

        /// <summary>The custom property the items are grouped by; empty for none.</summary>
        string GroupingProperty { get; set; }

        /// <summary>The step between the item numbers of groups, or -1 for sequential numbers.</summary>
        int GroupsStartingStep { get; set; }

        bool ColumnExists(ulong columnId);

        bool TryGetColumnContent(ulong columnId, out BomColumnCategory category, out string columnName);

        void SetColumnContent(ulong columnId, BomColumnCategory category, string columnName);

        bool TryGetColumnTitle(ulong columnId, out string title);

        void SetColumnTitle(ulong columnId, string title);

        /// <summary>The titles the column gets by default for what it shows.</summary>
        ICollection<string> GetColumnDefaultTitles(ulong columnId);

        void ForceRebuild();
    }

    public class PartsList : Evaluation, IBillOfMaterials, ITableRowSource
    {
        private class Column
        {
            public BomColumnCategory Category;
            public string Name;
            public string Title;
        }

        private readonly Dictionary<ulong, Column> columns = new Dictionary<ulong, Column>();

        public PartsList(Document document, string name)
            : base(document, name)
        {
            Type = BillOfMaterialsType.TopLevel;
            HiddenComponents = Annotations.HiddenComponents.DoNotInclude;
            HeaderPosition = HeaderPosition.Top;
            GroupingProperty = string.Empty;
            GroupsStartingStep = -1;
        }

        public ExtensibleEnum<BillOfMaterialsType> Type { get; set; }

        public ExtensibleEnum<HiddenComponents> HiddenComponents { get; set; }

        public HeaderPosition HeaderPosition { get; set; }

        public string GroupingProperty { get; set; }

        public int GroupsStartingStep { get; set; }

        /// <summary>The names of the custom properties the listed components carry.</summary>
        public List<string> CustomPropertyNames { get; } = new List<string>();

        /// <summary>The number of items listed.</summary>
        public int ItemCount { get; set; }

        /// <summary>The count of rebuilds asked for.</summary>
        public int Rebuilds { get; private set; }

        int ITableRowSource.RowCount
        {
            get { return ItemCount; }
        }

        /// <summary>Adds a column showing the category's property, titled by its default title.</summary>
        public void AddColumn(ulong columnId, BomColumnCategory category, string columnName)
        {
            columns[columnId] = new Column { Category = category, Name = columnName, Title = category.GetPropertyPageVisibleTitle(columnName) };
        }

        public bool ColumnExists(ulong columnId)
        {
            return columns.ContainsKey(columnId);
        }

        public bool TryGetColumnContent(ulong columnId, out BomColumnCategory category, out string columnName)
        {
            Column column;
            bool found = columns.TryGetValue(columnId, out column);
            category = found ? column.Category : null;
            columnName = found ? column.Name : null;
            return found;
        }

        public void SetColumnContent(ulong columnId, BomColumnCategory category, string columnName)
        {
            Column column = columns[columnId];
            column.Category = category;
            column.Name = columnName;
        }

        public bool TryGetColumnTitle(ulong columnId, out string title)
        {
            Column column;
            bool found = columns.TryGetValue(columnId, out column);
            title = found ? column.Title : null;
            return found;
        }

        public void SetColumnTitle(ulong columnId, string title)
        {
            columns[columnId].Title = title;
        }

        public ICollection<string> GetColumnDefaultTitles(ulong columnId)
        {
            Column column = columns[columnId];
            return new[] { column.Category.GetPropertyPageVisibleTitle(column.Name) };
        }

        public void ForceRebuild()
        {
            Rebuilds++;
        }
    }

    /// <summary>A column a hole table or hole chart can show.</summary>
    public interface IHoleTableColumn
    {
        ulong Id { get; }

        string DefaultTitle { get; }

        /// <summary>The column's title in the given hole table.</summary>
        string Title(IHoleTable table);
    }

    public interface IHoleTable : IEvaluation
    {
        IEnumerable<IHoleTableColumn> Columns { get; }

        IEnumerable<IHoleTableColumn> HoleChartColumns { get; }

        void AddColumn(IHoleTableColumn column);

        void RemoveColumn(IHoleTableColumn column);

        void AddHoleChartColumn(IHoleTableColumn column);

        void RemoveHoleChartColumn(IHoleTableColumn column);
    }

    public class HoleTableColumn : IHoleTableColumn
    {
        private HoleTableColumn(ulong id, string defaultTitle)
        {
            Id = id;
            DefaultTitle = defaultTitle;
        }

        public static readonly HoleTableColumn Hole = new HoleTableColumn(1, "Hole");
        public static readonly HoleTableColumn X = new HoleTableColumn(2, "X");
        public static readonly HoleTableColumn Y = new HoleTableColumn(3, "Y");
        public static readonly HoleTableColumn Depth = new HoleTableColumn(4, "Depth");
        public static readonly HoleTableColumn Description = new HoleTableColumn(5, "Description");
        public static readonly HoleTableColumn HoleChartHole = new HoleTableColumn(101, "Hole");
        public static readonly HoleTableColumn HoleChartDescription = new HoleTableColumn(102, "Description");
        public static readonly HoleTableColumn HoleChartQty = new HoleTableColumn(103, "Qty");

        public ulong Id { get; private set; }

        public string DefaultTitle { get; private set; }

        /// <summary>The title the hole table gives the column, else the default title.</summary>
        public string Title(IHoleTable table)
        {
            var holeTable = table as HoleTable;
            string title;
            if (holeTable != null && holeTable.ColumnTitles.TryGetValue(Id, out title))
                return title;
            return DefaultTitle;
        }
    }

    public class HoleTable : Evaluation, IHoleTable, ITableRowSource
    {
        private readonly List<IHoleTableColumn> columns = new List<IHoleTableColumn>();
        private readonly List<IHoleTableColumn> holeChartColumns = new List<IHoleTableColumn>();

        public HoleTable(Document document, string name)
            : base(document, name)
        {
        }

        /// <summary>Titles given to columns in this hole table, by column id.</summary>
        public Dictionary<ulong, string> ColumnTitles { get; } = new Dictionary<ulong, string>();

        /// <summary>The number of holes listed.</summary>
        public int HoleCount { get; set; }

        int ITableRowSource.RowCount
        {
            get { return HoleCount; }
        }

        public IEnumerable<IHoleTableColumn> Columns
        {
            get { return columns.ToArray(); }
        }

        public IEnumerable<IHoleTableColumn> HoleChartColumns
        {
            get { return holeChartColumns.ToArray(); }
        }

        public void AddColumn(IHoleTableColumn column)
        {
            columns.Add(column);
        }

        public void RemoveColumn(IHoleTableColumn column)
        {
            columns.Remove(column);
        }

        public void AddHoleChartColumn(IHoleTableColumn column)
        {
            holeChartColumns.Add(column);
        }

        public void RemoveHoleChartColumn(IHoleTableColumn column)
        {
            holeChartColumns.Remove(column);
        }
    }
}

namespace OblaLio.Nominals
{
    using OblaLio.Annotations;

    public static class BillOfMaterials
    {
        /// <summary>The custom property names of the parts list's components.</summary>
        public static IEnumerable<string> GetCustomProperties(IBillOfMaterials bom)
        {
            var partsList = bom as PartsList;
            return partsList == null ? Enumerable.Empty<string>() : partsList.CustomPropertyNames.ToArray();
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.Annotations;

    /// <summary>Base of the table commands that run on the session.</summary>
    public abstract class TableCommand : ICommand
    {
        protected TableCommand(string name, ITable table, int index, int count)
        {
            Name = name;
            Table = (Table)table;
            Index = index;
            Count = count;
        }

        public string Name { get; private set; }

        protected Table Table { get; private set; }

        protected int Index { get; private set; }

        protected int Count { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public abstract void Apply();

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }

    /// <summary>Inserts count columns after the column at index.</summary>
    public class InsertColumnsCommand : TableCommand
    {
        public InsertColumnsCommand(ITable table, int index, int count)
            : base("Insert Columns", table, index, count)
        {
        }

        public override void Apply()
        {
            Table.Grid.InsertColumns(Index + 1, Count);
        }
    }

    /// <summary>Deletes count columns from the column at index.</summary>
    public class DeleteColumnsCommand : TableCommand
    {
        public DeleteColumnsCommand(ITable table, int index, int count)
            : base("Delete Columns", table, index, count)
        {
        }

        public override void Apply()
        {
            Table.Grid.RemoveColumns(Index, Count);
        }
    }

    /// <summary>Inserts count rows after the row at index.</summary>
    public class InsertRowsCommand : TableCommand
    {
        public InsertRowsCommand(ITable table, int index, int count)
            : base("Insert Rows", table, index, count)
        {
        }

        public override void Apply()
        {
            Table.Grid.InsertRows(Index + 1, Count);
        }
    }

    /// <summary>Deletes count rows from the row at index.</summary>
    public class DeleteRowsCommand : TableCommand
    {
        public DeleteRowsCommand(ITable table, int index, int count)
            : base("Delete Rows", table, index, count)
        {
        }

        public override void Apply()
        {
            Table.Grid.RemoveRows(Index, Count);
        }
    }

    public static class CellSizeCommand
    {
        public static void SetColumnsWidth(ITable table, int firstColumn, int count, double width)
        {
            for (int i = firstColumn; i < firstColumn + count; i++)
                table.Grid.Columns[i].Width = width;
        }

        public static void SetRowsHeight(ITable table, int firstRow, int count, double height)
        {
            for (int i = firstRow; i < firstRow + count; i++)
                table.Grid.Rows[i].Height = height;
        }
    }

    internal static class CellRange
    {
        public static IEnumerable<TableCell> Walk(ITable table, int firstColumn, int columnCount, int firstRow, int rowCount)
        {
            for (int column = firstColumn; column < firstColumn + columnCount; column++)
            {
                for (int row = firstRow; row < firstRow + rowCount; row++)
                {
                    TableCell cell;
                    if (table.Grid.TryGetTableCell(column, row, out cell))
                        yield return cell;
                }
            }
        }
    }

    public static class CellVerticalAlignmentCommand
    {
        public static void Execute(ITable table, int firstColumn, int columnCount, int firstRow, int rowCount, VerticalAlignment alignment)
        {
            foreach (TableCell cell in CellRange.Walk(table, firstColumn, columnCount, firstRow, rowCount))
                cell.VerticalAlignment = alignment;
        }
    }

    public static class CellHorizontalAlignmentCommand
    {
        public static void Execute(ITable table, int firstColumn, int columnCount, int firstRow, int rowCount, TextAlignType alignment)
        {
            foreach (TableCell cell in CellRange.Walk(table, firstColumn, columnCount, firstRow, rowCount))
            {
                foreach (TextParagraph paragraph in cell.Text.Paragraphs)
                    paragraph.Properties.TextAlign = alignment;
            }
        }
    }

    public static class CellMarginsCommand
    {
        /// <summary>Sets one margin, in metres, of every cell of the range.</summary>
        public static void Execute(ITable table, int firstColumn, int columnCount, int firstRow, int rowCount, double margin, MarginType type)
        {
            foreach (TableCell cell in CellRange.Walk(table, firstColumn, columnCount, firstRow, rowCount))
            {
                TextFrameProperties properties = cell.Text.Properties;
                switch (type)
                {
                    case MarginType.Top:
                        properties.SpaceBefore = margin;
                        break;
                    case MarginType.Bottom:
                        properties.SpaceAfter = margin;
                        break;
                    case MarginType.Left:
                        properties.LeftMargin = margin;
                        break;
                    case MarginType.Right:
                        properties.RightMargin = margin;
                        break;
                }
            }
        }
    }

    public static class AnchorPositionAnnotationCommand
    {
        public static void Execute(ITable table, AnchorPosition anchor)
        {
            ((Table)table).AnchorPosition = anchor;
        }

        /// <summary>Moves a note's anchor to another point of its box.</summary>
        public static void Execute(INote note, AnchorPosition anchor)
        {
            ((Note)note).AnchorPosition = anchor;
        }
    }

    /// <summary>Starts an edit of tables. The stand-in keeps no undo record, so this changes nothing.</summary>
    public static class EditTableCommand
    {
        public static void Execute(ITable[] tables)
        {
        }
    }

    public static class EditBillOfMaterialsCommand
    {
        /// <summary>Starts an edit of the parts list; the stand-in keeps no undo record, so this changes nothing.</summary>
        public static void Execute(IBillOfMaterials bom, ITable table)
        {
        }

        /// <summary>Runs the edit of the parts list and its table.</summary>
        public static void Execute(IBillOfMaterials bom, ITable table, Action<IBillOfMaterials, ITable> edit)
        {
            edit(bom, table);
        }
    }

    public static class ModifyHoleTableCommand
    {
        public static void Execute(Action edit)
        {
            edit();
        }
    }
}

// Also used by several areas (enum values of newer versions, liveness, document units, text
// heights, accuracy, collections, scene updates, document properties).
namespace OblaLio
{
    using OblaLio.Numeric;

    /// <summary>An enum value that may be one that a newer version of the host wrote and this one does not know.</summary>
    public struct ExtensibleEnum<T> : IEquatable<ExtensibleEnum<T>> where T : struct
    {
        private readonly T value;
        private readonly string unknownName;

        private ExtensibleEnum(T value, string unknownName)
        {
            this.value = value;
            this.unknownName = unknownName;
        }

        public static implicit operator ExtensibleEnum<T>(T value)
        {
            return new ExtensibleEnum<T>(value, null);
        }

        public bool HasUnknownValue
        {
            get { return unknownName != null; }
        }

        /// <summary>The value named by the text; a name this version does not know is kept as unknown.</summary>
        public static ExtensibleEnum<T> Deserialize(string text)
        {
            T parsed;
            if (Enum.TryParse(text, false, out parsed) && Enum.IsDefined(typeof(T), parsed))
                return new ExtensibleEnum<T>(parsed, null);
            return new ExtensibleEnum<T>(default(T), text ?? string.Empty);
        }

        public bool Equals(ExtensibleEnum<T> other)
        {
            return unknownName == null ? other.unknownName == null && value.Equals(other.value) : unknownName == other.unknownName;
        }

        public override bool Equals(object obj)
        {
            return obj is ExtensibleEnum<T> && Equals((ExtensibleEnum<T>)obj);
        }

        public override int GetHashCode()
        {
            return unknownName == null ? value.GetHashCode() : unknownName.GetHashCode();
        }

        public static bool operator ==(ExtensibleEnum<T> a, ExtensibleEnum<T> b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ExtensibleEnum<T> a, ExtensibleEnum<T> b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return unknownName ?? value.ToString();
        }

        /// <summary>The value's name, as a document keeps it.</summary>
        public string Serialize()
        {
            return ToString();
        }

        /// <summary>The known value; a value this version does not know converts to none.</summary>
        public static explicit operator T(ExtensibleEnum<T> value)
        {
            if (value.HasUnknownValue)
                throw new InvalidCastException("'" + value.unknownName + "' is no " + typeof(T).Name + ".");
            return value.value;
        }
    }

    public static class DowngradeMessageHelper
    {
        /// <summary>The text telling that a value was written by a newer version.</summary>
        public static string FormatFutureEnumValue<T>(ExtensibleEnum<T> value) where T : struct
        {
            return string.Format("{0} (from a newer version)", value);
        }
    }

    public static class NominalHelper
    {
        /// <summary>Whether the object exists and is not deleted.</summary>
        public static bool IsAlive(IEvaluation eval)
        {
            return eval != null && !eval.IsDeleted;
        }
    }

    public static class DocumentUnitHelper
    {
        /// <summary>The units of the object's document.</summary>
        public static IUnits GetUnits(IEvaluation eval)
        {
            return ((Document)eval.Context.Document).Units;
        }

        /// <summary>The document whose units hold in the context; null for a context of no document.</summary>
        public static Document GetDocumentUnits(IDesignContext context)
        {
            return context == null ? null : context.Document as Document;
        }
    }

    /// <summary>An object whose colour can be set over the colour it takes from its master.</summary>
    public interface IHasMasterColor
    {
        System.Drawing.Color MasterOverrideColor { get; set; }
    }

    public enum DocumentPropertyName
    {
        Title,
        Author,
        Subject,
        Keywords,
        LastSavedBy,
        Category,
        ContentStatus,
        ContentType,
        Creator,
        Description,
        Identifier,
        Language,
        LastModifiedBy,
        Revision,
        Version
    }

    public static partial class DocumentPropertyHelper
    {
        public static string GetDocumentPropertyTitle(DocumentPropertyName name)
        {
            switch (name)
            {
                case DocumentPropertyName.LastSavedBy:
                    return "Last Saved By";
                default:
                    return name.ToString();
            }
        }
    }
}

namespace OblaLio.Numeric
{
    /// <summary>The files name the first both Millimeters and MilliMeters.</summary>
    public enum TextHeightUnits
    {
        Millimeters,
        Inches,
        MilliMeters = Millimeters
    }
}

namespace OblaLio.Annotations
{
    using OblaLio.Numeric;

    public static class TextRunProperties
    {
        private const double MetersPerInch = 0.0254;

        public static double ConvertMetersToTextHeightUnits(double meters, TextHeightUnits units)
        {
            return units == TextHeightUnits.Inches ? meters / MetersPerInch : meters * 1000;
        }

        public static double ConvertTextHeightUnitsToMeters(double value, TextHeightUnits units)
        {
            return units == TextHeightUnits.Inches ? value * MetersPerInch : value / 1000;
        }
    }
}

namespace OblaLio.Geometry
{
    /// <summary>A plane as the host's smart geometry gives it.</summary>
    public interface IPlane
    {
        Direction DirZ { get; }
    }
}

namespace OblaLio.Numeric
{
    /// <summary>The factors from metres to other length units.</summary>
    public static class ModelerLengthFactor
    {
        public const double Millimeters = 1000;
        public const double Inches = 1 / 0.0254;
    }
}

namespace OblaLio.Collections
{
    public static class CompoundCollection<T>
    {
        /// <summary>A new collection with the items of the first and then of the second.</summary>
        public static ICollection<T> Create(ICollection<T> first, ICollection<T> second)
        {
            return first.Concat(second).ToList();
        }
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>A view of a window; the stand-in draws nothing and counts redraw requests.</summary>
    public class InteractionView
    {
        public int SceneUpdates { get; private set; }

        public void UpdateScene(UpdateSceneType type)
        {
            SceneUpdates++;
        }

        public void UpdateScene(UpdateSceneType type, bool immediate, bool allViews)
        {
            UpdateScene(type);
        }
    }
}
