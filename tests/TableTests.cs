/*
 * Drives ExampleWindow as a user would. Select puts named objects into the property view, Set and
 * SetText write a row by value or by text, and Text, Value and Row read it back, while Get fetches
 * the underlying object so each test can check what was stored. Lengths entered in millimetres are
 * stored in metres, so 25 becomes 0.025. Refused input leaves the stored value and adds a message
 * to Session.Current.StatusQueue. When an edit changes which rows exist, the test calls Select
 * again before looking at them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Tables, car grids, surface finishes and barcode labels in the example's window.</summary>
    public class TableTests
    {
        /// <summary>
        /// The grouping row offers the names Cost Center, Finish and Vendor as standard values
        /// given the row's context. Each accepted edit adds its own named command to history.
        /// </summary>
        [Fact]
        public void PartsListTypeAndGroupingShowAndChange()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                Assert.Equal("Top Level", window.Text("Type"));
                Assert.Equal("Vendor", window.Text("Grouping Property"));
                Assert.Equal(new[] { "Cost Center", "Finish", "Vendor" }, window.Row("Grouping Property").Converter.GetStandardValues(window.Context("Grouping Property")).Cast<string>());

                window.SetText("Type", "Indented");
                window.SetText("Grouping Property", "Finish");

                var bom = window.Get<PartsList>("Gearbox Parts List (source)");
                // The stored type is an ExtensibleEnum, so the expected value is cast to that
                // wrapper before comparing.
                Assert.Equal((ExtensibleEnum<BillOfMaterialsType>)BillOfMaterialsType.Indented, bom.Type);
                Assert.Equal("Finish", bom.GroupingProperty);
                Assert.Equal("Indented", window.Text("Type"));
                Assert.Equal(new[] { "Change Parts List Type", "Change Grouping Property" }, Session.Current.History);
            }
        }

        /// <summary>
        /// Column Value is not an exclusive list, so a name outside the offered values may be
        /// typed. The column's default title follows the value unless a title was set.
        /// </summary>
        [Fact]
        public void PartsListColumnValueChangesTheColumnAndItsDefaultTitle()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                Assert.Equal("Custom Property", window.Text("Column Type"));
                Assert.Equal("Vendor", window.Text("Column Value"));
                Assert.False(window.Row("Column Value").Converter.GetStandardValuesExclusive(window.Context("Column Value")));

                window.SetText("Column Value", "Finish");

                var bom = window.Get<PartsList>("Gearbox Parts List (source)");
                string title;
                // Column index 4 is the column shown in the row; its title follows the new value
                // "Finish".
                Assert.True(bom.TryGetColumnTitle(4, out title));
                Assert.Equal("Finish", title);
                Assert.Equal("Finish", window.Text("Column Value"));

                // A name that no component carries may be typed; a title the user gave stays.
                bom.SetColumnTitle(4, "Supplier");
                window.SetText("Column Value", "Weight");
                Assert.Equal("Weight", window.Text("Column Value"));
                Assert.True(bom.TryGetColumnTitle(4, out title));
                Assert.Equal("Supplier", title);
            }
        }

        /// <summary>
        /// Column Type offers five categories. Switching to Document Property resets the value to
        /// Title and makes the value list exclusive.
        /// </summary>
        [Fact]
        public void PartsListColumnTypeOffersTheStandardCategoriesAndDropsTheValueOfASingleton()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                var categories = window.Row("Column Type").Converter.GetStandardValues(window.Context("Column Type"));
                Assert.Equal(new[] { "Item", "Quantity", "Part Name", "Custom Property", "Document Property" }, categories.Cast<object>().Select(c => c.ToString()));

                window.SetText("Column Type", "Document Property");
                Assert.Equal("Title", window.Text("Column Value"));
                Assert.True(window.Row("Column Value").Converter.GetStandardValuesExclusive(window.Context("Column Value")));

                // Document property values are exclusive: an unknown title changes nothing.
                window.SetText("Column Value", "Colour");
                Assert.Equal("Title", window.Text("Column Value"));

                window.SetText("Column Type", "Quantity");
                Assert.Equal("Quantity", window.Text("Column Type"));
                // Re-selecting rebuilds the rows; a Quantity column has no Column Value row.
                window.Select("Parts List Table (Gearbox)");
                Assert.Null(window.Row("Column Value"));
            }
        }

        /// <summary>
        /// A type read from unknown text keeps that text for display. Writing it, either as text or
        /// as the wrapper value, must change nothing, while the enum's own name "PartsOnly" is
        /// accepted and shown as "Parts Only".
        /// </summary>
        [Fact]
        public void UnknownPartsListTypeIsShownButNeverWritten()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                var future = ExtensibleEnum<BillOfMaterialsType>.Deserialize("Flattened");
                Assert.True(future.HasUnknownValue);
                Assert.Equal("Flattened", window.Row("Type").Converter.ConvertToString(future));

                window.Set("Type", "Flattened");
                window.Set("Type", future);
                Assert.Equal("Top Level", window.Text("Type"));
                window.Set("Type", "PartsOnly");
                Assert.Equal("Parts Only", window.Text("Type"));
            }
        }

        /// <summary>
        /// First Row is shown 1-based and Number of Rows as a count, and both read "Default" until
        /// set.
        /// </summary>
        [Fact]
        public void RowWindowReadsDefaultKeepsItsCountAndRejectsBadNumbers()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                var table = window.Get<Table>("Parts List Table (Gearbox)");
                Assert.Equal("Default", window.Text("First Row"));
                Assert.Equal("Default", window.Text("Number of Rows"));

                window.Set("Number of Rows", "3");
                // Three rows from the default start end at stored row 2, and the grid gets four
                // rows, one more than the count.
                Assert.Equal(2, table.LastDataSourceRow);
                Assert.Equal(4, table.Grid.Rows.Count);

                window.Set("First Row", "3");
                // First row 3 is stored as 2, and the count of three is kept, so the last row
                // moves to 4.
                Assert.Equal(new[] { 2, 4 }, new[] { table.FirstDataSourceRow, table.LastDataSourceRow });
                Assert.Equal("3", window.Text("First Row"));
                Assert.Equal("3", window.Text("Number of Rows"));

                // Zero and "many" are refused, so rows 2 to 4 stay, and the last message names the
                // invalid value.
                window.Set("First Row", "0");
                window.Set("Number of Rows", "many");
                Assert.Equal(new[] { 2, 4 }, new[] { table.FirstDataSourceRow, table.LastDataSourceRow });
                Assert.Equal("The value is not valid.", Session.Current.StatusQueue.Messages.Last().Key);

                // Setting the first row back to 1 reads as "Default" again, and "default" for the
                // count stores int.MaxValue as the last row.
                window.Set("First Row", "1");
                Assert.Equal("Default", window.Text("First Row"));
                window.Set("Number of Rows", "default");
                Assert.Equal(int.MaxValue, table.LastDataSourceRow);
            }
        }

        /// <summary>
        /// With two tables selected, the type-specific rows vanish. Columns reads null because the
        /// counts differ, while the shared 20 mm width shows.
        /// </summary>
        [Fact]
        public void SeveralTablesShowCommonRowsOnlyAndViewDependentTablesAreReadOnly()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)", "Revision Table");
                Assert.Null(window.Row("Type"));
                Assert.Null(window.Row("Column Type"));
                Assert.Null(window.Value("Columns"));
                Assert.Equal(20.0, (double)window.Value("Column Width"), 9);

                window.Set("Column Width", 25.0);
                window.Set("Column Width", -1.0);
                window.Set("Columns", 0);
                var revision = window.Get<Table>("Revision Table");
                // 25 mm became 0.025 on every column of both tables; -1 was refused. Zero columns
                // was refused too, so the revision table keeps 3.
                Assert.All(revision.Grid.Columns.Concat(window.Get<Table>("Parts List Table (Gearbox)").Grid.Columns), c => Assert.Equal(0.025, c.Width, 9));
                Assert.Equal(3, revision.Grid.Columns.Count);

                window.Set("Columns", 5);
                Assert.Equal(5, revision.Grid.Columns.Count);

                // A view-dependent table gets a read-only Columns row, seen after re-selecting it.
                revision.AreViewSpaceValuesIndependent = false;
                window.Select("Revision Table");
                Assert.True(window.Row("Columns").IsReadOnly);
            }
        }

        /// <summary>
        /// With the parts list selected, only cell (3,1) takes the right alignment and the 1.5 mm
        /// margin, while cell (2,1) stays Left. The -1 margin is refused.
        /// </summary>
        [Fact]
        public void CellRowsTakeThePickedCellsOrTheWholeTable()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Parts List Table (Gearbox)");
                window.SetText("Horizontal Alignment", "Right");
                window.Set("Left Margin", 1.5);
                window.Set("Left Margin", -1.0);

                var table = window.Get<Table>("Parts List Table (Gearbox)");
                TableCell picked, other;
                Assert.True(table.Grid.TryGetTableCell(3, 1, out picked));
                Assert.True(table.Grid.TryGetTableCell(2, 1, out other));
                Assert.Equal(TextAlignType.Right, picked.Text.Paragraphs.Single().Properties.TextAlign);
                Assert.Equal(TextAlignType.Left, other.Text.Paragraphs.Single().Properties.TextAlign);
                Assert.Equal(0.0015, picked.Text.Properties.LeftMargin, 9);

                // For the revision table, alignment and anchor are set at table level; "Bottom
                // Right" is parsed to AnchorPosition.BottomRight.
                window.Select("Revision Table");
                window.SetText("Vertical Alignment", "Top");
                Assert.Equal("Top", window.Text("Vertical Alignment"));
                window.SetText("Anchor Position", "Bottom Right");
                Assert.Equal(AnchorPosition.BottomRight, window.Get<Table>("Revision Table").AnchorPosition);
            }
        }

        /// <summary>
        /// The column row shows the table's own title, "Hole Depth" for id 4, and offers only id 5,
        /// the one column not yet present. Choosing Description puts id 5 into grid column 3 and
        /// replaces id 4 in the hole table's columns.
        /// </summary>
        [Fact]
        public void HoleTableColumnTypeShowsTheTablesTitleAndOffersOnlyMissingColumns()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Hole Table");
                Assert.Equal("Hole Depth", window.Text("Column Type"));
                Assert.Equal(new ulong[] { 5 }, window.Row("Column Type").Converter.GetStandardValues(window.Context("Column Type")).Cast<ulong>());
                Assert.Equal(4UL, window.Row("Column Type").Converter.ConvertFrom(window.Context("Column Type"), CultureInfo.CurrentCulture, "Hole Depth"));

                window.SetText("Column Type", "Description");

                var holes = window.Get<HoleTable>("Housing Holes (source)");
                Assert.Equal(5UL, window.Get<Table>("Hole Table").Grid.Columns[3].DataSource.ColumnId);
                Assert.Equal(new ulong[] { 1, 2, 3, 5 }, holes.Columns.Select(c => c.Id));
                Assert.Equal("Description", window.Text("Column Type"));
            }
        }

        /// <summary>
        /// Without a context the converter falls back to the default title, "Depth" for id 4. An
        /// unknown id 99 shows as its number, and 0 shows as empty text.
        /// </summary>
        [Fact]
        public void HoleColumnConvertersFallBackToDefaultTitlesAndNumbers()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Hole Table");
                var tableConverter = window.Row("Column Type").Converter;
                Assert.Equal("Depth", tableConverter.ConvertToString(4UL));
                Assert.Equal("99", tableConverter.ConvertToString(window.Context("Column Type"), 99UL));
                Assert.Equal(string.Empty, tableConverter.ConvertToString(window.Context("Column Type"), 0));

                window.Select("Hole Chart");
                Assert.Equal("Qty", window.Text("Column Type"));
                // The hole chart offers only id 102; after Description is chosen, its columns are
                // 101 and 102.
                Assert.Equal(new ulong[] { 102 }, window.Row("Column Type").Converter.GetStandardValues(window.Context("Column Type")).Cast<ulong>());
                window.SetText("Column Type", "Description");
                var chart = window.Get<HoleTable>("Cover Holes (source)");
                Assert.Equal(new ulong[] { 101, 102 }, chart.HoleChartColumns.Select(c => c.Id));
            }
        }

        /// <summary>
        /// Both grids share their label formats. Typing "LT ... RT" writes the negative and
        /// positive suffixes, and the 14-point font becomes DescriptionFontSize 0.014 on each grid.
        /// </summary>
        [Fact]
        public void CarGridFormatAndFontChange()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Car Grid (Top View)", "Car Grid (Tilted)");
                Assert.Equal("T ... T", window.Text("X Axis Label Format"));
                Assert.Equal("H ... H", window.Text("Z Axis Label Format"));

                window.SetText("X Axis Label Format", "LT ... RT");
                window.Set("Font", new Font(FontFamily.GenericSansSerif, 14));

                foreach (var grid in new[] { window.Get<CarGrid>("Car Grid (Top View)"), window.Get<CarGrid>("Car Grid (Tilted)") })
                {
                    // The zero suffix keeps T, and both axis prefixes end up empty.
                    Assert.Equal(new[] { "LT", "T", "RT", "", "" }, new[] { grid.Definition.XNegativeSuffix, grid.Definition.XZeroSuffix, grid.Definition.XPositiveSuffix, grid.Definition.XNegativeAxisPrefix, grid.Definition.XPositiveAxisPrefix });
                    Assert.Equal(0.014, grid.DescriptionFontSize, 6);
                }
                Assert.Equal("LT ... RT", window.Text("X Axis Label Format"));
                Assert.Equal(14f, ((Font)window.Value("Font")).Size);

                // Changing one suffix by hand makes the axis read as symmetric.
                window.Set("X Positive Suffix", "R");
                Assert.Equal("T ... T", window.Text("X Axis Label Format"));
            }
        }

        /// <summary>
        /// Show Origin is absent for the tilted grid alone and present once the top-view grid joins
        /// it. Grid Interval reads null while the two intervals differ.
        /// </summary>
        [Fact]
        public void CarGridShowsOriginOnlyWhenAGridSpansTwoDirectionsAndRejectsABadInterval()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Car Grid (Tilted)");
                Assert.Null(window.Row("Show Origin"));
                window.Select("Car Grid (Top View)", "Car Grid (Tilted)");
                Assert.NotNull(window.Row("Show Origin"));
                Assert.Null(window.Value("Grid Interval"));

                // 150 is stored as 0.15 and shown as "150mm". The -5 and "wide" edits that follow
                // are refused and leave 0.15.
                window.Set("Grid Interval", "150");
                Assert.Equal("150mm", window.Value("Grid Interval"));
                window.Set("Grid Interval", "-5");
                window.Set("Grid Interval", "wide");
                Assert.Equal(0.15, window.Get<CarGrid>("Car Grid (Tilted)").Interval, 9);
                Assert.Equal("The value is not valid.", Session.Current.StatusQueue.Messages.Last().Key);
            }
        }

        [Fact]
        public void SurfaceFinishTypeShowsItsImageCaptionAndChanges()
        {
            using (var window = new ExampleWindow())
            {
                // The Type row shows the finish type by its caption and edits it through a
                // SurfaceFinishTypeCombo editor.
                window.Select("Surface Finish (Ra 1.6)", "Surface Finish (Ra 3.2)");
                Assert.Equal("Material Removal Required", window.Text("Type"));
                Assert.IsType<SurfaceFinishTypeCombo>(window.Row("Type").GetEditor(typeof(UITypeEditor)));

                // "Basic" stores Undefined as the material removal allowance on both finishes,
                // after which the all-around row reads null.
                window.SetText("Type", "Basic");

                Assert.Equal(SurfaceFinishMaterialRemovalAllowance.Undefined, window.Get<SurfaceFinish>("Surface Finish (Ra 1.6)").MaterialRemovalAllowance);
                Assert.Equal(SurfaceFinishMaterialRemovalAllowance.Undefined, window.Get<SurfaceFinish>("Surface Finish (Ra 3.2)").MaterialRemovalAllowance);
                Assert.Equal("Basic", window.Text("Type"));
                Assert.Null(window.Value("Show All-Around Symbol"));
            }
        }

        [Fact]
        public void SurfaceFinishFontSizeAndTemplateIgnoreInvalidInput()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Surface Finish (Ra 1.6)");
                var finish = window.Get<SurfaceFinish>("Surface Finish (Ra 1.6)");
                // 5 is stored as 0.005, while "big" and -2 are refused.
                window.Set("Font Size", "5");
                window.Set("Font Size", "big");
                window.Set("Font Size", -2.0);
                Assert.Equal(0.005, finish.FontSize, 9);

                // Templates are matched by name; "Missing" matches none and leaves "With Lay
                // Symbol".
                window.Set("Template", "With Lay Symbol");
                window.Set("Template", "Missing");
                Assert.Equal("With Lay Symbol", finish.Template.Name);
            }
        }

        /// <summary>
        /// The QR label starts 20 mm wide with Medium correction and a read-only Show Text.
        /// Changing the type to Code 128 keeps the data, and after re-selecting, the QR row is gone
        /// and Show Text is editable.
        /// </summary>
        [Fact]
        public void BarcodeTypeSizeAndErrorCorrectionChange()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("QR Code (Service Link)");
                Assert.Equal(20.0, (double)window.Value("Width"), 9);
                Assert.Equal("Medium (15%)", window.Text("QR Code Error Correction"));
                Assert.True(window.Row("Show Text").IsReadOnly);

                window.SetText("QR Code Error Correction", "High (30%)");
                var label = window.Get<BarcodeLabel>("QR Code (Service Link)");
                Assert.Equal(QRCodeErrorCorrectionLevel.High, ((IQRCodeBarcodeProperties)label.Barcode.Properties).ErrorCorrectionLevel);

                window.Set("Width", 30.0);
                Assert.Equal(0.03, label.Width, 9);

                window.SetText("Barcode Type", "Code 128");
                Assert.Equal(BarcodeType.Code128, label.Barcode.Type);
                Assert.Equal("https://service.example/parts/20417", label.Barcode.Data);
                window.Select("QR Code (Service Link)");
                Assert.Null(window.Row("QR Code Error Correction"));
                Assert.False(window.Row("Show Text").IsReadOnly);
            }
        }

        /// <summary>
        /// The check-digit edit is reported and yet kept, leaving the serial barcode with check
        /// digit "1". Check Digits itself is read-only.
        /// </summary>
        [Fact]
        public void BarcodeErrorsAreReportedAndTheChangeIsKept()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("Barcode (Part Number)", "Barcode (Serial)");
                Assert.True(window.Row("Check Digits").IsReadOnly);

                window.SetText("Check Digit Method", "Modulo 10");
                Assert.Equal("Modulo 10 check digits need data of digits only.", Session.Current.StatusQueue.Messages.Single().Key);
                Assert.Equal("1", window.Get<BarcodeLabel>("Barcode (Serial)").Barcode.CheckDigits);

                window.Select("Barcode (Serial)");
                // Module Width reads back as the 0.5 that was written, with no unit text added.
                window.Set("Module Width", 0.5);
                Assert.Equal(0.5, window.Value("Module Width"));
                // 1 mm is stored as 0.001 even though a "too small" message is queued.
                window.Set("Width", 1.0);
                Assert.Equal(0.001, window.Get<BarcodeLabel>("Barcode (Serial)").Width, 9);
                Assert.StartsWith("The barcode is too small", Session.Current.StatusQueue.Messages.Last().Key);
            }
        }

        /// <summary>
        /// PDF417 columns offer -1 followed by 1 to 30, and rows offer -1 followed by 3 to 90. The
        /// current columns value reads "Default".
        /// </summary>
        [Fact]
        public void SymbologyRowsOfferTheirOwnRanges()
        {
            using (var window = new ExampleWindow())
            {
                window.Select("PDF417 (Shipping)");
                var columns = window.Row("PDF417 Columns").Converter;
                var rows = window.Row("PDF417 Rows").Converter;
                Assert.Equal(Enumerable.Range(1, 30).Prepend(-1), columns.GetStandardValues().Cast<int>());
                Assert.Equal(Enumerable.Range(3, 88).Prepend(-1), rows.GetStandardValues().Cast<int>());
                Assert.Equal("Default", window.Text("PDF417 Columns"));

                window.Select("Aztec (Ticket)");
                Assert.Equal("23% (Default)", window.Text("Aztec Error Correction"));
                // Choosing a rune switches Aztec Size to "Runes", and "None" returns it to
                // "Automatic".
                window.SetText("Aztec Rune", "7");
                Assert.Equal("Runes", window.Text("Aztec Size"));
                window.SetText("Aztec Rune", "None");
                Assert.Equal("Automatic", window.Text("Aztec Size"));
            }
        }
    }
}
