/*
 * Opens the sample document through TestHost, wraps one or more named evaluations in a single
 * property proxy made by ProxyFactory, and reads or writes its rows the way a property grid would
 * through TypeDescriptor. Each edit is then checked against the objects underneath (generators in
 * metres and radians, datum target definitions, mesh point colours) and against the session's
 * history or status queue. The static document field is shared state: Open sets it, and Proxy and
 * Get read it, so each test opens the document before it asks for a proxy. After an edit, a fresh
 * proxy is built to show the change reached the document and not only the proxy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Patterns, evaluated patterns, datum target points and mesh points in the panel.</summary>
    public class PatternTests
    {
        /// <summary>
        /// Names of objects in the document TestHost.Open returns; Open, Proxy and Get look them up
        /// by these exact strings.
        /// </summary>
        const string Holes = "Linear Pattern (holes 4 x 1)", Pins = "Linear Pattern (pins 4 x 2)", Slots = "Linear Pattern (slots 3 x 2)";
        const string Six = "Circular Pattern (6 bolts)", Eight = "Circular Pattern (8 bolts)", Rings = "Circular Pattern (2 rings of 12)";
        const string Grid = "Fill Pattern (grid)", Offset = "Fill Pattern (offset)", Skewed = "Fill Pattern (skewed)";
        const string A1 = "Target Point A1 (circular)", A2 = "Target Point A2 (circular)", B1 = "Target Point B1 (rectangular)";

        /// <summary>
        /// Set by Open and directly in the no-origin test; every helper below reads it, so a helper
        /// called before Open in a test would see the document left by an earlier test.
        /// </summary>
        static Document document;

        /// <summary>Opens the sample document and makes the proxy of the named objects, as the example does.</summary>
        static object Open(params string[] names)
        {
            document = TestHost.Open();
            return Proxy(names);
        }

        /// <summary>A new proxy of the named objects of the open document, as the grid makes after an edit.</summary>
        static object Proxy(params string[] names)
        {
            // Single throws unless the factory returns exactly one proxy, so these tests rely on
            // all the named objects being merged into one proxy.
            return ProxyFactory.CreateProxies(names.Select(n => (IEvaluation)TestHost.Get<Evaluation>(document, n))).Single();
        }

        static T Get<T>(string name) where T : Evaluation
        {
            return TestHost.Get<T>(document, name);
        }

        /// <summary>The row with that journal name (the X and Y counts share the display name Count).</summary>
        static PropertyDescriptor Row(object proxy, string journalName)
        {
            // Rows are matched by journal name, not display name. SingleOrDefault gives null when
            // no row has that name, so Value and Set on a missing row throw instead of returning.
            // Cast throws if any row is not a PropertyDataDescriptor.
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDataDescriptor>().SingleOrDefault(d => d.PropertyData.JournalName == journalName);
        }

        static object Value(object proxy, string journalName)
        {
            return Row(proxy, journalName).GetValue(proxy);
        }

        static void Set(object proxy, string journalName, object value)
        {
            Row(proxy, journalName).SetValue(proxy, value);
        }

        static string[] Rows(object proxy)
        {
            // Keeps the order the descriptors come in, since the tests compare these arrays
            // element by element.
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDataDescriptor>().Select(d => d.PropertyData.JournalName).ToArray();
        }

        static T Generator<T>(string name) where T : PatternGenerator2D
        {
            // The cast throws InvalidCastException when the pattern's generator is of a different
            // kind than T.
            return (T)Get<PatternBase>(name).Generator;
        }

        static double Radius(string name)
        {
            var pattern = Get<PatternBase>(name);
            // The radius is measured as the distance from the pattern's origin to the generator's
            // axis line. Reading Origin.Value throws if the origin is null, so the no-origin test
            // never calls this.
            return pattern.Origin.Value.GetDistanceToLine(((CircularPatternGenerator)pattern.Generator).Axis);
        }

        static string LastStatus
        {
            // Last throws on an empty queue, so this is read only after an edit that posts a
            // status message.
            get { return Session.Current.StatusQueue.Messages.Last().Key; }
        }

        // Jobs

        [Fact]
        public void ALinearPatternShowsAndChangesItsSpacingsAndCounts()
        {
            // Each row value is read as the proxy shows it: lengths as text with a unit, counts as
            // numbers.
            object proxy = Open(Pins);
            Assert.Equal(new[] { "XSpacing", "XCount", "YSpacing", "YCount" }, Rows(proxy));
            Assert.Equal("10mm", Value(proxy, "XSpacing"));
            Assert.Equal(4, Value(proxy, "XCount"));
            Assert.Equal("15mm", Value(proxy, "YSpacing"));
            Assert.Equal(2, Value(proxy, "YCount"));

            // Text without a unit is taken as millimetres and shown back with "mm".
            Set(proxy, "XSpacing", "12");
            Assert.Equal("12mm", Value(proxy, "XSpacing"));
            Set(proxy, "YCount", "3");

            var generator = Generator<LinearPatternGenerator>(Pins);
            // Generators hold metres: "12" becomes 12mm, which is 0.012 in StepX.X. The 9 is the
            // number of decimal places compared.
            Assert.Equal(0.012, generator.StepX.X, 9);
            Assert.Equal(4, generator.CountX);
            Assert.Equal(0.015, generator.StepY.Y, 9);
            Assert.Equal(3, generator.CountY);
            // Each accepted Set adds one history entry, so two edits give two entries.
            Assert.Equal(new[] { "Modify Pattern", "Modify Pattern" }, Session.Current.History);
            // A new proxy reads the value back from the document, proving the edit was stored
            // there.
            Assert.Equal("12mm", Value(Proxy(Pins), "XSpacing"));
        }

        [Fact]
        public void ACircularPatternShowsAndChangesItsAngleCountAndRadius()
        {
            object proxy = Open(Six);
            Assert.Equal(new[] { "StepAngle", "CircularCount", "Radius" }, Rows(proxy));
            // A count of 6 with a 60° step covers the full circle.
            Assert.Equal("60°", Value(proxy, "StepAngle"));
            Assert.Equal(6, Value(proxy, "CircularCount"));
            Assert.Equal("30mm", Value(proxy, "Radius"));

            Set(proxy, "StepAngle", "45°");
            Assert.Equal("45°", Value(proxy, "StepAngle"));
            Set(proxy, "CircularCount", "8");
            Set(proxy, "Radius", "50");

            var generator = Generator<CircularPatternGenerator>(Six);
            // 45° is stored in radians as π/4.
            Assert.Equal(Math.PI / 4, generator.StepAngle, 12);
            Assert.Equal(8, generator.CircularCount);
            Assert.Equal(0.05, Radius(Six), 9);
            // A radius edit records its own history name, distinct from the step and count edits
            // before it.
            Assert.Equal("Modify Circular Pattern Radius", Session.Current.History.Last());
            Assert.Equal("50mm", Value(Proxy(Six), "Radius"));
        }

        [Fact]
        public void ACircularPatternOfSeveralRingsShowsAndChangesTheRingSpacingAndCount()
        {
            object proxy = Open(Rings);
            Assert.Equal("8mm", Value(proxy, "StepLinearSpacing"));
            Assert.Equal(2, Value(proxy, "LinearCount"));

            Set(proxy, "StepLinearSpacing", "9");
            Set(proxy, "LinearCount", "3");

            var generator = Generator<CircularPatternGenerator>(Rings);
            // "9" becomes 0.009 on the ring step vector. The count of 12 per ring is left as it
            // was.
            Assert.Equal(0.009, generator.StepLinear.X, 9);
            Assert.Equal(3, generator.LinearCount);
            Assert.Equal(12, generator.CircularCount);
        }

        [Fact]
        public void AFillPatternShowsAndChangesItsTypeSpacingsAndMargin()
        {
            object proxy = Open(Grid);
            Assert.Equal(new[] { "FillPatternType", "XSpacing", "YSpacing", "Margin" }, Rows(proxy));
            Assert.Equal(FillPatternType.Grid, Value(proxy, "FillPatternType"));
            Assert.Equal("5mm", Value(proxy, "YSpacing"));
            Assert.Equal("1mm", Value(proxy, "Margin"));

            // The fill type row takes the enum value itself rather than text.
            Set(proxy, "FillPatternType", FillPatternType.Offset);
            Assert.Equal(FillPatternType.Offset, Value(proxy, "FillPatternType"));
            Set(proxy, "YSpacing", "7");
            Set(proxy, "Margin", "2");

            var generator = Generator<FillPatternGenerator>(Grid);
            Assert.Equal(FillPatternType.Offset, generator.FillType);
            // XSpacing was not edited and keeps its shown 5mm, which is 0.005.
            Assert.Equal(0.005, generator.XSpacing, 9);
            Assert.Equal(0.007, generator.YSpacing, 9);
            Assert.Equal(0.002, generator.Margin, 9);
            Assert.Equal("Modify Fill Pattern", Session.Current.History.Last());
        }

        [Fact]
        public void ASkewedFillPatternShowsAndChangesItsOffsetsInsteadOfSpacings()
        {
            object proxy = Open(Skewed);
            // A skewed fill shows four offset rows in place of the X and Y spacing rows.
            Assert.Equal(new[] { "FillPatternType", "RowXOffset", "RowYOffset", "ColumnXOffset", "ColumnYOffset", "Margin" }, Rows(proxy));
            Assert.Equal("2mm", Value(proxy, "ColumnXOffset"));

            Set(proxy, "RowXOffset", "5");
            Set(proxy, "RowYOffset", "1");
            // Decimal text is accepted: "2.5" becomes 0.0025.
            Set(proxy, "ColumnXOffset", "2.5");
            Set(proxy, "ColumnYOffset", "4");

            var generator = Generator<FillPatternGenerator>(Skewed);
            Assert.Equal(0.005, generator.RowXOffset.Value, 9);
            Assert.Equal(0.001, generator.RowYOffset.Value, 9);
            Assert.Equal(0.0025, generator.ColumnXOffset.Value, 9);
            Assert.Equal(0.004, generator.ColumnYOffset.Value, 9);
            Assert.Equal(0.004, generator.XSpacing, 9);
        }

        [Fact]
        public void EvaluatedPatternsShowTheSameRowsThroughTheirOwnProxy()
        {
            object proxy = Open("Component Pattern (3 brackets)", "Component Pattern (5 brackets)");
            // Evaluated patterns get their own proxy type. Their X spacings agree, so 20mm is
            // shown, but their X counts differ, so the row reads null.
            Assert.IsType<EvalPatternPropertiesProxy>(proxy);
            Assert.Equal("20mm", Value(proxy, "XSpacing"));
            Assert.Null(Value(proxy, "XCount"));

            Set(proxy, "XCount", "6");

            // After the edit both counts are 6, so a fresh proxy shows one common value instead of
            // null.
            Assert.Equal(6, Value(Proxy("Component Pattern (3 brackets)", "Component Pattern (5 brackets)"), "XCount"));
        }

        [Fact]
        public void DatumTargetPointsShowAndChangeTheirShapeAndOverrides()
        {
            object proxy = Open(A1, A2);
            // TestHost.Value and TestHost.Row take display names, unlike the local helpers that
            // take journal names.
            Assert.Equal("2mm", TestHost.Value(proxy, "Radius"));
            Assert.Equal(DatumTargetPointType.Circular, TestHost.Value(proxy, "Type"));
            // Point Size shows Default where no override is set. Hatch Spacing is null because the
            // two points disagree.
            Assert.Equal(Resources.Default, TestHost.Value(proxy, "Point Size"));
            Assert.Null(TestHost.Value(proxy, "Hatch Spacing"));

            TestHost.Row(proxy, "Radius").SetValue(proxy, "3");
            TestHost.Row(proxy, "Hatch Spacing").SetValue(proxy, "0.8");
            TestHost.Row(proxy, "Hatch Angle").SetValue(proxy, "30");
            // Each edit through the shared proxy is applied to both points, as the checks on A1
            // and A2 show.
            TestHost.Row(proxy, "Type").SetValue(proxy, DatumTargetPointType.Rectangular);

            var a2 = Get<DatumTargetPoint>(A2);
            Assert.Equal(0.003, a2.Radius, 9);
            // "0.8" becomes 0.0008 m, and "30" becomes π/6 radians.
            Assert.Equal(0.0008, a2.Definition.HatchSpacing.Value, 9);
            Assert.Equal(Math.PI / 6, a2.Definition.HatchAngle.Value, 9);
            Assert.Equal(DatumTargetPointType.Rectangular, Get<DatumTargetPoint>(A1).DatumTargetPointType);
            // Once both points hold the same overrides, a fresh proxy shows them with their units
            // again.
            Assert.Equal("0.8mm", TestHost.Value(Proxy(A1, A2), "Hatch Spacing"));
            Assert.Equal("30°", TestHost.Value(Proxy(A1, A2), "Hatch Angle"));
        }

        [Fact]
        public void MeshPointsShowTheirColourAndStyleReadOnly()
        {
            object proxy = Open("Mesh Point (scan, entire)", "Mesh Point (scan, body)");
            // Colors are compared by ToArgb because Color equality also compares names, and a
            // color built from components would not equal the named Color.Blue.
            Assert.Equal(Color.Blue.ToArgb(), ((IColorHelper)TestHost.Value(proxy, "Color")).Color.ToArgb());
            Assert.Equal(Resources.ByLayer, TestHost.Value(proxy, "Style"));
            // A null setter delegate is what makes the Style and Color rows read-only.
            Assert.Null(((PropertyDataDescriptor)TestHost.Row(proxy, "Style")).PropertyData.SetterDelegate);
            Assert.Null(((PropertyDataDescriptor)TestHost.Row(proxy, "Color")).PropertyData.SetterDelegate);
        }

        // Rules, branches and error paths

        [Fact]
        public void SeveralPatternsOfAKindShowCommonValuesAndOnlyTheRowsAllShare()
        {
            object linear = Open(Holes, Pins);
            // Only rows offered by every selected pattern are shown; here the Y rows drop out.
            Assert.Equal(new[] { "XSpacing", "XCount" }, Rows(linear));
            Assert.Equal("10mm", Value(linear, "XSpacing"));
            Assert.Equal(4, Value(linear, "XCount"));

            object circular = Proxy(Six, Eight, Rings);
            Assert.Equal(new[] { "StepAngle", "CircularCount", "Radius" }, Rows(circular));
            // Differing step angles read null. Radius is null for Six with Rings but 30mm for Six
            // with Eight, where the radii agree.
            Assert.Null(Value(circular, "StepAngle"));
            Assert.Null(Value(Proxy(Six, Rings), "Radius"));
            Assert.Equal("30mm", Value(Proxy(Six, Eight), "Radius"));

            object fill = Proxy(Grid, Offset);
            Assert.Null(Value(fill, "FillPatternType"));
            Assert.Equal("5mm", Value(fill, "XSpacing"));
            Assert.Null(Value(fill, "YSpacing"));
            // Grid and Skewed share only the fill type and margin rows. A linear pattern and a
            // circular pattern share no rows at all.
            Assert.Equal(new[] { "FillPatternType", "Margin" }, Rows(Proxy(Grid, Skewed)));
            Assert.Empty(Rows(Proxy(Pins, Six)));
        }

        [Fact]
        public void AnEditOfSeveralPatternsChangesEachOfThem()
        {
            object proxy = Open(Six, Eight);
            // One Set on a merged proxy writes the value to every pattern in it.
            Set(proxy, "Radius", "40");
            Assert.Equal(0.04, Radius(Six), 9);
            Assert.Equal(0.04, Radius(Eight), 9);

            Set(Proxy(Holes, Pins), "XCount", "5");
            Assert.Equal(5, Generator<LinearPatternGenerator>(Holes).CountX);
            Assert.Equal(5, Generator<LinearPatternGenerator>(Pins).CountX);
            // Rows that were not edited keep each pattern's own value.
            Assert.Equal(1, Generator<LinearPatternGenerator>(Holes).CountY);
            Assert.Equal(2, Generator<LinearPatternGenerator>(Pins).CountY);
        }

        [Fact]
        public void InputTheSettersIgnoreChangesNothing()
        {
            object linear = Open(Pins);
            // Zero, fractional and non-numeric counts are all ignored rather than rounded or
            // refused with an error.
            foreach (string count in new[] { "0", "2.5", "two" })
                Set(linear, "XCount", count);
            Set(linear, "XSpacing", "0");
            object circular = Proxy(Six);
            Set(circular, "CircularCount", "0");
            foreach (string angle in new[] { "0", "-30°", "sixty" })
                Set(circular, "StepAngle", angle);
            Set(circular, "Radius", "0");
            Set(Proxy(Grid), "XSpacing", "wide");
            // Switching a grid fill to skewed through this row is also ignored; the generator
            // stays Grid below.
            Set(Proxy(Grid), "FillPatternType", FillPatternType.Skewed);

            // An empty history shows that none of these inputs ran a command.
            Assert.Empty(Session.Current.History);
            Assert.Equal(4, Generator<LinearPatternGenerator>(Pins).CountX);
            Assert.Equal(FillPatternType.Grid, Generator<FillPatternGenerator>(Grid).FillType);
        }

        [Fact]
        public void ANegativeSpacingReversesTheStepAndAnAngleNeedsNoDegreeSign()
        {
            // A negative spacing is stored as a reversed step of -0.005 but shown as the magnitude
            // 5mm.
            Set(Open(Pins), "XSpacing", "-5");
            Assert.Equal(-0.005, Generator<LinearPatternGenerator>(Pins).StepX.X, 9);
            Assert.Equal("5mm", Value(Proxy(Pins), "XSpacing"));

            // "90" without a degree sign is read as degrees, giving π/2.
            Set(Proxy(Six), "StepAngle", "90");
            Assert.Equal(Math.PI / 2, Generator<CircularPatternGenerator>(Six).StepAngle, 12);
            Assert.Equal("90°", Value(Proxy(Six), "StepAngle"));
        }

        [Fact]
        public void APatternWithNoOriginShowsNoRadiusAndKeepsItsGenerator()
        {
            document = TestHost.Open();
            // This generator and pattern are built by the test itself. With null as the Pattern
            // constructor's last argument, Radius shows empty and a radius edit runs no command.
            var generator = new CircularPatternGenerator(new Line(new Point3D(0, 0, 0), new Direction(0, 0, 1)), Math.PI / 2, 4, new Vector(0.01, 0, 0), 1, null);
            new Pattern(document, "No Origin", generator, null);
            object proxy = Proxy("No Origin");

            // An empty string here differs from the null that other rows show for mixed values.
            Assert.Equal(string.Empty, Value(proxy, "Radius"));
            Set(proxy, "Radius", "20");
            Assert.Empty(Session.Current.History);
        }

        [Fact]
        public void TheFillTypeConverterMapsTypesBothWays()
        {
            PropertyDescriptor row = Row(Open(Grid), "FillPatternType");
            TypeConverter converter = row.Converter;

            // The standard values come back in enum order, and each one converts to its name.
            Assert.Equal(new[] { "Grid", "Offset", "Skewed" }, converter.GetStandardValues(new Context(null, row)).Cast<object>().Select(v => converter.ConvertToString(v)));
            Assert.Equal(FillPatternType.Offset, converter.ConvertFromString("Offset"));
            Assert.Equal("Skewed", converter.ConvertToString(FillPatternType.Skewed));
        }

        [Fact]
        public void DatumTargetRowsComeInTheirFixedOrder()
        {
            object proxy = Open(B1);
            // The ranked rows first; the three rows with a drop-down of defaults carry no rank of their own and follow by name.
            Assert.Equal(new[] { "Type", "Radius", "Width", "Height", "Rotation", "Hatch Angle", "Hatch Spacing", "Point Size" },
                TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().Select(d => d.Name));
            // 30° matches the π/6 rotation checked in the range test below.
            Assert.Equal("30°", TestHost.Value(proxy, "Rotation"));
            Assert.Equal("Rectangular", TestHost.Row(proxy, "Type").Converter.ConvertToString(DatumTargetPointType.Rectangular));
            // The Type converter parses names back to enum values, including Point.
            Assert.Equal(DatumTargetPointType.Point, TestHost.Row(proxy, "Type").Converter.ConvertFromString("Point"));
        }

        [Fact]
        public void DefaultClearsAnOverrideAndTheEditorOffersTheDocumentsSetting()
        {
            object proxy = Open(A2);
            Assert.Equal("0.5mm", TestHost.Value(proxy, "Hatch Spacing"));
            // The editor is asked for under the UITypeEditor base type. Its list offers Default
            // and the document's own 1mm setting, not A2's 0.5mm override.
            var editor = (EditableComboBoxTypeEditor)TestHost.Row(proxy, "Hatch Spacing").GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            Assert.Equal(new[] { Resources.Default, "1mm" }, editor.ListBox.Items.Cast<string>());

            // The upper-cased Default text still clears the override, so the match ignores case.
            TestHost.Row(proxy, "Hatch Spacing").SetValue(proxy, Resources.Default.ToUpperInvariant());

            Assert.Null(Get<DatumTargetPoint>(A2).Definition.HatchSpacing);
            Assert.Equal(Resources.Default, TestHost.Value(Proxy(A2), "Hatch Spacing"));
        }

        [Fact]
        public void DatumTargetValuesOutOfRangeAreRefusedOrIgnored()
        {
            object proxy = Open(B1);
            // A negative point size and non-numeric hatch spacing post an InvalidProperty status
            // rather than throwing. A bad width or an empty height throws CommandException
            // instead.
            TestHost.Row(proxy, "Point Size").SetValue(proxy, "-1");
            Assert.Equal(Resources.InvalidProperty, LastStatus);
            TestHost.Row(proxy, "Hatch Spacing").SetValue(proxy, "dense");
            Assert.Equal(Resources.InvalidProperty, LastStatus);
            Assert.Throws<CommandException>(() => TestHost.Row(proxy, "Width").SetValue(proxy, "-4"));
            Assert.Throws<CommandException>(() => TestHost.Row(proxy, "Height").SetValue(proxy, ""));
            TestHost.Row(proxy, "Rotation").SetValue(proxy, "upright");
            // An unreadable rotation is dropped. A negative hatch angle is accepted: -15° becomes
            // -π/12.
            TestHost.Row(proxy, "Hatch Angle").SetValue(proxy, "-15");

            var b1 = Get<DatumTargetPoint>(B1);
            Assert.Null(b1.Definition.PointSize);
            Assert.Null(b1.Definition.HatchSpacing);
            // Width keeps its earlier 0.004 after the refused edit, and rotation keeps π/6.
            Assert.Equal(0.004, b1.Width, 9);
            Assert.Equal(Math.PI / 6, b1.Rotation, 9);
            Assert.Equal(-Math.PI / 12, b1.Definition.HatchAngle.Value, 9);
        }

        [Fact]
        public void AMeshPointsColourComesFromTheSurfaceThenItsOverrideThenItsMesh()
        {
            object proxy = Open("Mesh Point (casting, body)");
            // This body point's colour is red, and Style lists both by-colour and by-style.
            Assert.Equal(Color.Red.ToArgb(), ((IColorHelper)TestHost.Value(proxy, "Color")).Color.ToArgb());
            Assert.Equal(Resources.ByColor + ", " + Resources.ByStyle, TestHost.Value(proxy, "Style"));

            var marked = Get<MeshPoint>("Mesh Point (casting, marked)");
            Assert.Equal(Color.Orange, ((IColorHelper)TestHost.Value(Proxy(marked.Name), "Color")).Color);
            // Once the override is cleared, both Color and Style read null for this point.
            marked.OverrideColor = null;
            Assert.Null(TestHost.Value(Proxy(marked.Name), "Color"));
            Assert.Null(TestHost.Value(Proxy(marked.Name), "Style"));

            // After a colour material is set on the parent surface, the Color row's converter
            // shows the material's name.
            SurfaceColor.SetSurfaceColor(marked.Parent, new SurfaceColor(new ColorMaterial("Cast Iron", Color.DimGray)));
            Assert.Equal("Cast Iron", TestHost.Row(Proxy(marked.Name), "Color").Converter.ConvertToString(TestHost.Value(Proxy(marked.Name), "Color")));

            // Setting Code to the raw value 2 makes Color null again, even with the parent's
            // surface colour set.
            marked.Code = (MeshPointCode)2;
            Assert.Null(TestHost.Value(Proxy(marked.Name), "Color"));
        }
    }
}
