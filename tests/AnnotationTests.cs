/*
 * Tests the panel proxies for notes, leaders, dimensions and datum annotations, together with the
 * converters and drop-down combos behind their rows. Most tests open the sample document, make one
 * proxy for named objects through Proxy, then read or write rows by display name; a write has to
 * reach every selected object, and values that differ read as null. Group and the two arrow
 * helpers flatten rows or nested rows to "name=value" text so whole groups can be compared at
 * once. DimensionPanel gives MethodOfDesignatingConverter only the dimension presentations through
 * a Context, and one test drives a real MainForm so that selection in its object list reaches the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.NominalGeo;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Notes, leaders, dimensions and datum annotations in the panel.</summary>
    public class AnnotationTests
    {
        /// <summary>
        /// Display names of two sample notes, used both to fetch the Note objects and to build
        /// proxies for them.
        /// </summary>
        const string DrillNote = "Note \"DRILL 4X\"";
        const string CircularNote = "Note \"MADE IN OBLA\" (circular)";

        /// <summary>The proxy the example makes for the named objects of the sample document.</summary>
        static object Proxy(Document document, params string[] names)
        {
            // Each name is fetched as an Evaluation and the factory is handed all of them as one
            // selection; Single fails the test unless exactly one proxy comes back.
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        static void Set(object proxy, string row, object value)
        {
            // The write goes through the row's descriptor, so that row's parsing and checks apply;
            // a row that is not shown makes TestHost.Row return null, and the call then throws
            // NullReferenceException.
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        /// <summary>The rows of a group, as "name=value".</summary>
        static string[] Group(object proxy, string category)
        {
            // Rows keep the order TypeDescriptor gives, and the tests compare arrays in that
            // order; a null value joins as empty text, so a differing value gives "Orientation
            // Constraint Only=".
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().Where(d => d.Category == category)
                .Select(d => d.Name + "=" + d.GetValue(proxy) + (d.IsReadOnly ? " (read-only)" : "")).ToArray();
        }

        static string ArrowText(object proxy)
        {
            PropertyDescriptor row = TestHost.Row(proxy, "Arrow Style");
            // Passing a Context with the proxy and row lets the converter see the proxy; without a
            // context the same converter gives unit-free invariant text.
            return row.Converter.ConvertToString(new Context(proxy, row), row.GetValue(proxy));
        }

        static string[] ArrowChildRows(object proxy)
        {
            PropertyDescriptor row = TestHost.Row(proxy, "Arrow Style");
            // The converter's GetProperties gives the nested rows of the current arrow style, and
            // each nested value is read from that style object, not from the proxy.
            return row.Converter.GetProperties(new Context(proxy, row), row.GetValue(proxy), null).Cast<PropertyDescriptor>()
                .Select(d => d.DisplayName + "=" + d.GetValue(row.GetValue(proxy))).ToArray();
        }

        /// <summary>A dimension panel as the dimension converters see it: only its presentations.</summary>
        class DimensionPanel : IDimensionPropertiesProxy
        {
            public DimensionPanel(params IDimensionPresentation[] presentations)
            {
                DimensionPresentations = presentations;
            }

            public IDimensionPresentation[] DimensionPresentations { get; private set; }
            /// <summary>
            /// Every member but the presentations throws NotSupportedException, so the designation
            /// tests pass only if the converter reads nothing else from the panel.
            /// </summary>
            public double? GetArrowLength(int index) { throw new NotSupportedException(); }
            public double? GetArrowWidth(int index) { throw new NotSupportedException(); }
            public object GetArrowStyle(int index) { throw new NotSupportedException(); }
            public string GetArrowLengthString(int index) { throw new NotSupportedException(); }
            public string GetArrowWidthString(int index) { throw new NotSupportedException(); }
            public IDetailSettings Settings { get { throw new NotSupportedException(); } }
            public bool IsShowSize(int index, out double defaultValue) { throw new NotSupportedException(); }
            public MappedEnumConverter StyleConverter { get { throw new NotSupportedException(); } }
        }

        static DimensionPresentation FitDimension(Document document, IEvaluation measured)
        {
            // A 20 mm dimension (0.02) with an H7 fit and an upper deviation of 0.000021, which
            // gives limits of 20.000 and 20.021 mm.
            var dimension = new Dimension(document, 0.02)
            {
                Tolerance = new DimensionTolerance { Type = DimensionToleranceType.LimitsAndFits, FundamentalDeviation = FundamentalDeviation.H, Grade = InternationalToleranceGrade.IT7, UpperDeviation = 0.000021 }
            };
            // The measured object decides the kind of dimension: a datum plane in the linear case,
            // a hole in the diameter case.
            dimension.Items.Add(new DimensionItem(measured));
            return new DimensionPresentation(document, "20H7", dimension);
        }

        [Fact]
        public void FlagNoteTypeAndWidthShowForSeveralNotesAndChangeThroughTheSession()
        {
            Document document = TestHost.Open();
            // The using block disposes the form even when an assertion fails.
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                foreach (string name in new[] { DrillNote, CircularNote })
                    form.ObjectList.SetSelected(form.ObjectList.Items.IndexOf(TestHost.Get<Note>(document, name)), true);
                object proxy = form.Grid.SelectedObjects.Single();
                Assert.Equal(FlagnoteType.Triangle, TestHost.Value(proxy, "Shape"));
                Assert.Equal("2 Characters", TestHost.Row(proxy, "Minimum Width").Converter.ConvertToString(TestHost.Value(proxy, "Minimum Width")));
                // The Shape row edits through the image combo and not through a plain drop-down.
                Assert.IsType<FlagnoteTypeCombo>(TestHost.Row(proxy, "Shape").GetEditor(typeof(System.Drawing.Design.UITypeEditor)));

                // One write changes both notes as one command named Change Flag Note Type, and the
                // grid's current proxy reads the new shape.
                Set(proxy, "Shape", FlagnoteType.RightTriangle);

                Assert.Equal("Change Flag Note Type", Session.Current.History.Last());
                Assert.All(new[] { DrillNote, CircularNote }, name => Assert.Equal(FlagnoteType.RightTriangle, TestHost.Get<Note>(document, name).FlagnoteType));
                Assert.Equal(FlagnoteType.RightTriangle, TestHost.Value(form.Grid.SelectedObjects.Single(), "Shape"));
            }
        }

        [Fact]
        public void NoteConvertersShowTheirValuesAndReadThemBack()
        {
            Assert.Equal("Both Flags", new FlagnoteTypeConverter().ConvertToString(FlagnoteType.BothFlag));
            Assert.Equal(FlagnoteType.LeftOblong, new FlagnoteTypeConverter().ConvertFromString("Left Oblong"));
            Assert.Equal(MinimumFlagnoteWidth.Six, new MinimumFlagnoteWidthConverter().ConvertFromString("6 Characters"));
            Assert.Equal("Counterclockwise", new CircularTextTypeConverter().ConvertToString(CircularTextType.CounterClockwise));
            Assert.Equal(CosmeticSpaceType.DrawingView, new CosmeticSpaceTypeConverter().ConvertFromString("View Space"));
            Assert.Equal(AnchorPosition.BottomCenter, new AnchorPositionConverter().ConvertFromString("Bottom Center"));

            var combo = new FlagnoteTypeCombo();
            // The combo lists 20 shapes, and None is the only one checked to have no image.
            Assert.Equal(20, combo.ItemDictionary.Count);
            Assert.Null(combo.ItemDictionary[FlagnoteType.None].Image);
            Assert.NotNull(combo.ItemDictionary[FlagnoteType.Hexagon].Image);
            Assert.Equal("Hexagon", combo.ItemDictionary[FlagnoteType.Hexagon].Text);
        }

        [Fact]
        public void CircularTextRadiusShowsInMillimetresAndMovesACircularNoteWithIt()
        {
            Document document = TestHost.Open();
            Note circular = TestHost.Get<Note>(document, CircularNote);
            Note drill = TestHost.Get<Note>(document, DrillNote);
            object proxy = Proxy(document, CircularNote);
            // The radius is shown as a number in millimetres: 10.0 for the note's radius.
            Assert.Equal(10.0, (double)TestHost.Value(proxy, "Radius"), 9);
            Assert.Equal(CircularTextType.Clockwise, TestHost.Value(proxy, "Direction"));

            // 15 is stored as 0.015 and the circular note's origin X then reads 0.075; the drill
            // note, given 4, gets 0.004 and origin X 0.03.
            Set(proxy, "Radius", 15.0);
            Set(Proxy(document, DrillNote), "Radius", 4.0);
            // A negative radius is dropped without an exception, so the circular note keeps 0.015.
            Set(proxy, "Radius", -1.0);

            Assert.Equal(0.015, circular.CircularTextRadius, 12);
            Assert.Equal(0.075, circular.Frame.Origin.X, 12);
            Assert.Equal(0.004, drill.CircularTextRadius, 12);
            Assert.Equal(0.03, drill.Frame.Origin.X, 12);
            drill.NoteText = null;
            // With the drill note's text cleared, Direction reads null for the pair.
            Assert.Null(TestHost.Value(Proxy(document, DrillNote, CircularNote), "Direction"));
        }

        [Fact]
        public void MirroringTurnsOnlyTheNotesThatDifferAndNeedsAParentPlane()
        {
            Document document = TestHost.Open();
            Note circular = TestHost.Get<Note>(document, CircularNote);
            Note drill = TestHost.Get<Note>(document, DrillNote);
            // Mirroring one note first makes the pair differ, so Mirrored reads null.
            circular.Mirror();
            object both = Proxy(document, DrillNote, CircularNote);
            Assert.Null(TestHost.Value(both, "Mirrored"));

            // Setting true turns only the drill note, since the circular note is already mirrored;
            // afterwards both normals point against +Z and Mirrored reads true.
            Set(both, "Mirrored", true);

            Assert.True(drill.Frame.DirZ.IsOppositeTo(new Direction(0, 0, 1)));
            Assert.True(circular.Frame.DirZ.IsOppositeTo(new Direction(0, 0, 1)));
            Assert.Equal(true, TestHost.Value(both, "Mirrored"));
            // Without a parent the drill note's Mirrored reads null, and writing false leaves its
            // normal against +Z.
            drill.Parent = null;
            Assert.Null(TestHost.Value(Proxy(document, DrillNote), "Mirrored"));
            Set(Proxy(document, DrillNote), "Mirrored", false);
            Assert.True(drill.Frame.DirZ.IsOppositeTo(new Direction(0, 0, 1)));
        }

        [Fact]
        public void SpaceIsReadOnlyWhenANoteHasViewDependentValuesAndAnchorAndStackingRedrawTheView()
        {
            Document document = TestHost.Open();
            Note drill = TestHost.Get<Note>(document, DrillNote);
            Assert.False(TestHost.Row(Proxy(document, DrillNote, CircularNote), "Space").IsReadOnly);
            // Once one note's view-space values are not independent, Space becomes read-only for
            // the whole selection, while Stacked stays editable.
            drill.AreViewSpaceValuesIndependent = false;
            object proxy = Proxy(document, DrillNote, CircularNote);
            Assert.True(TestHost.Row(proxy, "Space").IsReadOnly);
            Assert.False(TestHost.Row(proxy, "Stacked").IsReadOnly);

            Set(proxy, "Anchor Position", AnchorPosition.Center);
            Set(proxy, "Stacked", true);

            Assert.Equal(AnchorPosition.Center, drill.AnchorPosition);
            // The anchor write asks the drill note for one layout update, and after the two writes
            // the active view counts two scene updates.
            Assert.Equal(1, drill.LayoutUpdates);
            Assert.True(drill.Stacked);
            Assert.Equal(2, InteractionWindow.ActiveWindow.ActiveView.SceneUpdates);
        }

        [Fact]
        public void ArrowStyleShowsInAnImageDropDownAndChangesTheLeadersEnds()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Leader 1", "Leader 2 (all around)");
            Assert.Equal("Closed Filled", ArrowText(proxy));
            // A closed filled arrow has nested Arrow Length and Width rows, both Default when no
            // override is set.
            Assert.Equal(new[] { "Arrow Length=Default", "Width=Default" }, ArrowChildRows(proxy));
            Assert.IsType<LeaderArrowStylesCombo>(TestHost.Row(proxy, "Arrow Style").GetEditor(typeof(System.Drawing.Design.UITypeEditor)));
            // The leaders differ in All Around, so it reads null while the shared arrow style is
            // shown.
            Assert.Null(TestHost.Value(proxy, "All Around"));

            // Choosing Dot Filled gives both leaders a circle end terminator, and the nested rows
            // shrink to a single Size row.
            Set(proxy, "Arrow Style", PropertyPageLeaderArrowStyle.DotFilled);

            Assert.All(new[] { "Leader 1", "Leader 2 (all around)" }, name =>
                Assert.Equal(LeaderTerminatorShape.Circle, TestHost.Get<Leader>(document, name).EndTerminator.TerminatorStyle.Shape));
            Assert.Equal("Dot Filled", ArrowText(proxy));
            Assert.Equal(new[] { "Size=Default" }, ArrowChildRows(proxy));
        }

        [Fact]
        public void ArrowLengthGoesToTheDotSizeForDotsAndDefaultClearsIt()
        {
            Document document = TestHost.Open();
            Leader arrow = TestHost.Get<Leader>(document, "Leader 1");
            Leader smart = TestHost.Get<Leader>(document, "Leader 3 (smart, on a face)");
            object arrowProxy = Proxy(document, "Leader 1");
            object smartProxy = Proxy(document, "Leader 3 (smart, on a face)");
            // A smart leader shows only the Size nested row.
            Assert.Equal("Smart", ArrowText(smartProxy));
            Assert.Equal(new[] { "Size=Default" }, ArrowChildRows(smartProxy));

            // A null style keeps each leader's style and writes only the lengths, in millimetres:
            // "4" and "1.5" become 0.004 and 0.0015.
            Set(arrowProxy, "Arrow Style", new DimensionArrowStyleProperty(null, "4", "1.5"));
            // For the smart leader the length goes to the terminator size, 0.002, and no arrow
            // length override is set.
            Set(smartProxy, "Arrow Style", new DimensionArrowStyleProperty(null, "2", null));

            Assert.Equal(0.004, arrow.EndArrowOverrideLength.Value, 12);
            Assert.Equal(0.0015, arrow.EndArrowOverrideWidth.Value, 12);
            Assert.Equal(0.002, smart.EndTerminatorOverrideSize.Value, 12);
            Assert.Null(smart.EndArrowOverrideLength);
            Assert.Equal(new[] { "Arrow Length=4mm", "Width=1.5mm" }, ArrowChildRows(arrowProxy));
            // "Default" clears the length override, and a dot style with length "3" writes a
            // terminator size of 0.003.
            Set(arrowProxy, "Arrow Style", new DimensionArrowStyleProperty(null, "Default", null));
            Assert.Null(arrow.EndArrowOverrideLength);
            Set(arrowProxy, "Arrow Style", new DimensionArrowStyleProperty(PropertyPageLeaderArrowStyle.DotBlank, "3", null));
            Assert.Equal(0.003, arrow.EndTerminatorOverrideSize.Value, 12);
            // A negative or non-numeric length throws CommandException.
            Assert.Throws<CommandException>(() => Set(arrowProxy, "Arrow Style", new DimensionArrowStyleProperty(null, "-1", null)));
            Assert.Throws<CommandException>(() => Set(arrowProxy, "Arrow Style", new DimensionArrowStyleProperty(null, "long", null)));
            // Leaders whose styles differ read as an arrow style whose three parts are all null.
            Assert.Equal(new DimensionArrowStyleProperty(null, null, null), TestHost.Value(Proxy(document, "Leader 1", "Leader 3 (smart, on a face)"), "Arrow Style"));
        }

        [Fact]
        public void ArrowStyleTextIsUnitFreeWithoutAContextAndReadsBack()
        {
            Document document = TestHost.Open();
            var converter = new DimensionArrowStylePropertyConverter();
            var style = new DimensionArrowStyleProperty(PropertyPageLeaderArrowStyle.Oblique, "4mm", "Default");

            string text = converter.ConvertToString(null, style);

            // Without a context the text is invariant and unit-free: "4mm" is written as 0.004,
            // and "Default" stays as it is.
            Assert.Equal("Oblique,0.004,Default", text);
            Assert.Equal(style, converter.ConvertFrom(null, null, text));
            // An unreadable length is written as Default, and a null style as "null".
            Assert.Equal("null,Default,null", converter.ConvertToString(null, new DimensionArrowStyleProperty(null, "bad", null)));
            Assert.Equal(new DimensionArrowStyleProperty(null, null, null), converter.ConvertFrom(null, null, "null,null,null"));
            // A style name alone reads with both lengths Default, and the caption "Open" maps to
            // ArrowOutside.
            Assert.Equal(new DimensionArrowStyleProperty(PropertyPageLeaderArrowStyle.ArrowOutside, "Default", "Default"), converter.ConvertFrom(null, null, "Open"));
            // An unknown style name or a non-numeric length throws CommandException.
            Assert.Throws<CommandException>(() => converter.ConvertFrom(null, null, "Spiral,1,1"));
            Assert.Throws<CommandException>(() => converter.ConvertFrom(null, null, "Open,long,1"));

            object proxy = Proxy(document, "Leader 1");
            PropertyDescriptor row = TestHost.Row(proxy, "Arrow Style");
            // With a context a single style name reads the same way, both lengths Default.
            Assert.Equal(new DimensionArrowStyleProperty(PropertyPageLeaderArrowStyle.Oblique, "Default", "Default"), row.Converter.ConvertFrom(new Context(proxy, row), null, "Oblique"));
        }

        [Fact]
        public void ArrowStyleListsNameEveryStyleAndTheDimensionListCallsSmartDefault()
        {
            var leaderStyles = new PropertyPageLeaderArrowStyleConverter();
            Assert.Equal(PropertyPageLeaderArrowStyle.Oblique, leaderStyles.ConvertFromString("Oblique"));
            Assert.Equal("Closed Blank", leaderStyles.ConvertToString(PropertyPageLeaderArrowStyle.ClosedBlank));

            var leaderCombo = new LeaderArrowStylesCombo();
            var dimensionCombo = new DimensionArrowStylesCombo();
            // The leader list has 10 styles, starting with None.
            Assert.Equal(10, leaderCombo.ItemDictionary.Count);
            Assert.Equal(PropertyPageLeaderArrowStyle.None, leaderCombo.ItemDictionary.Keys.First());
            Assert.Equal("Smart", leaderCombo.ItemDictionary[PropertyPageLeaderArrowStyle.Smart].Text);
            // The dimension list captions Smart as "Default", while the leader list calls it
            // "Smart".
            Assert.Equal("Default", dimensionCombo.ItemDictionary[PropertyPageLeaderArrowStyle.Smart].Text);
            Assert.Equal("Dot Blank", dimensionCombo.ItemDictionary[PropertyPageLeaderArrowStyle.DotBlank].Text);
        }

        [Fact]
        public void ToleranceAndFitListsOfferTheirValues()
        {
            var tolerances = new DimensionToleranceTypeWithLimitsAndFitsConverter();
            // Limits and fits is the last tolerance type offered by this converter, and the plain
            // converter offers 7 values.
            Assert.Equal(DimensionToleranceType.LimitsAndFits, tolerances.GetStandardValues().Cast<object>().Last());
            Assert.Equal(DimensionToleranceType.PlusMinusSymmetric, tolerances.ConvertFromString("Symmetric"));
            Assert.Equal(7, new DimensionToleranceTypeConverter().GetStandardValues().Count);

            var grades = new InternationalToleranceGradeConverter();
            // There are 20 tolerance grades, captioned as their names, such as "IT01".
            Assert.Equal(20, grades.GetStandardValues().Count);
            Assert.Equal("IT01", grades.ConvertToString(InternationalToleranceGrade.IT01));
            Assert.Equal(InternationalToleranceGrade.IT7, grades.ConvertFromString("IT7"));

            var shaftDeviations = new HoleBasisShaftFundamentalDeviationForShaftConverter();
            var holeDeviations = new ShaftBasisHoleFundamentalDeviationForHoleConverter();
            // The hole-basis shaft list has 28 deviations, including lower-case "js"; the
            // shaft-basis hole list ends at ZC, and the hole-basis hole list offers only H.
            Assert.Equal(28, shaftDeviations.GetStandardValues().Count);
            Assert.Equal(FundamentalDeviation.js, shaftDeviations.ConvertFromString("js"));
            Assert.Equal(FundamentalDeviation.ZC, holeDeviations.GetStandardValues().Cast<object>().Last());
            Assert.Equal(new object[] { FundamentalDeviation.H }, new HoleBasisHoleFundamentalDeviationForHoleConverter().GetStandardValues().Cast<object>());
            Assert.Equal("Shaft Basis", new SystemOfFitsConverter().ConvertToString(SystemOfFits.ShaftBasis));
            Assert.Equal("Arc Length", new DimensionStringFormatConverter().ConvertToString(DimensionStringFormat.ArcLength));
        }

        [Fact]
        public void DesignationListWritesTheFitOfTheSelectedDimensionAndADiameterOnlyWithItsTolerance()
        {
            Document document = TestHost.Open();
            var linear = new DimensionPanel(FitDimension(document, TestHost.Get<DatumPlane>(document, "Datum Plane XY")));
            var diameter = new DimensionPanel(FitDimension(document, new Annotation.NominalHole { Context = document }));
            var converter = new MethodOfDesignatingConverter();
            var diameterConverter = new MethodOfDesignatingConverter();

            // The texts come from the 20H7 fit with limits 20.000 and 20.021, in the order the
            // method names, with "+0.021/0" as the deviations from 20.
            Assert.Equal("20H7 (20.000/20.021)", converter.ConvertTo(new Context(linear), null, MethodOfDesignating.DimensionToleranceLimitsAndFitsLowerUpper, typeof(string)));
            Assert.Equal("20.000/20.021 (20H7)", converter.ConvertTo(new Context(linear), null, MethodOfDesignating.LimitsLowerUpperAndFitsDimensionTolerance, typeof(string)));
            Assert.Equal("20 +0.021/0", converter.ConvertTo(new Context(linear), null, MethodOfDesignating.DimensionAndFits, typeof(string)));
            // GetStandardValues takes no context here, yet the list follows the context of the
            // converter's last ConvertTo: 5 choices after the linear dimension.
            Assert.Equal(5, converter.GetStandardValues().Count);
            // A diameter dimension offers only the fit designation, so a second converter instance
            // is used and its list has that one value.
            Assert.Equal("20H7", diameterConverter.ConvertTo(new Context(diameter), null, MethodOfDesignating.DimensionToleranceLimitsAndFits, typeof(string)));
            Assert.Equal(new object[] { MethodOfDesignating.DimensionToleranceLimitsAndFits }, diameterConverter.GetStandardValues().Cast<object>());
            Assert.Equal("20H7", converter.ConvertTo(new Context(diameter), null, MethodOfDesignating.DimensionToleranceLimitsAndFits, typeof(string)));
            // After the same converter was given the diameter context, its list shrinks to one
            // value as well.
            Assert.Single(converter.GetStandardValues());
            // A panel with no presentations gives just the enum's name.
            Assert.Equal("DimensionAndFits", new MethodOfDesignatingConverter().ConvertTo(new Context(new DimensionPanel()), null, MethodOfDesignating.DimensionAndFits, typeof(string)));
        }

        [Fact]
        public void DimensionLengthTextsTurnDefaultIntoNoOverride()
        {
            var units = Numeric.Units.Default;
            // A null length means no override and is shown as "Default", and empty text reads back
            // as null.
            Assert.Equal("Default", DimensionPropertiesProxy.GetLengthStringFromNullable(null, units));
            Assert.Equal("2.5mm", DimensionPropertiesProxy.GetLengthStringFromNullable(0.0025, units));
            Assert.Null(DimensionPropertiesProxy.GetNullableLengthFromString("", units));
            Assert.Equal(0.0, DimensionPropertiesProxy.GetNullableLengthFromString("0", units));
            // Zero is accepted but a negative length throws CommandException.
            Assert.Throws<CommandException>(() => DimensionPropertiesProxy.GetNullableLengthFromString("-2", units));
            Assert.Equal("Default", DimensionPropertiesProxy.GetInvariantLengthStringFromNullable(null));
            Assert.Equal(0.0025, DimensionPropertiesProxy.GetNullableLengthFromInvariantString("0.0025", units));
            // The invariant parser takes plain numbers only: text with a comma and a unit throws
            // FormatException, not CommandException.
            Assert.Throws<FormatException>(() => DimensionPropertiesProxy.GetNullableLengthFromInvariantString("2,5 mm", units));
        }

        [Fact]
        public void DatumCalloutRowsShowCommonValuesAndChangeBothCallouts()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Datum Callout A", "Datum Callout B");
            // Text Height is shared and shown in millimetres, while Layout differs and reads null.
            Assert.Equal("3.5mm", TestHost.Value(proxy, "Text Height"));
            Assert.Null(TestHost.Value(proxy, "Layout"));
            Assert.Equal("Automatic", TestHost.Row(proxy, "Text Position").Converter.ConvertToString(TestHost.Value(proxy, "Text Position")));

            // "5" is read in millimetres, so each callout gets 0.005, along with 3 callouts and
            // the Right layout.
            Set(proxy, "Text Height", "5");
            Set(proxy, "Number of Callouts", 3);
            Set(proxy, "Layout", RectangleSide.Right);

            Assert.All(new[] { "Datum Callout A", "Datum Callout B" }, name =>
            {
                var callout = TestHost.Get<DatumCallout>(document, name);
                Assert.Equal(0.005, callout.TextHeight, 12);
                Assert.Equal(3, callout.NumberOfCallouts);
                Assert.Equal(RectangleSide.Right, callout.Layout);
            });
            Assert.Equal("Right", TestHost.Row(proxy, "Layout").Converter.ConvertToString(TestHost.Value(proxy, "Layout")));
        }

        [Fact]
        public void DatumCalloutIgnoresFewerThanOneCalloutAndRejectsHeightsThatAreNotPositive()
        {
            Document document = TestHost.Open();
            var callout = TestHost.Get<DatumCallout>(document, "Datum Callout B");
            object proxy = Proxy(document, "Datum Callout B");

            // A count below one is ignored without an exception, and the callout keeps 2.
            Set(proxy, "Number of Callouts", 0);
            // A zero or non-numeric height throws, so the height stays 0.0035.
            Assert.Throws<CommandException>(() => Set(proxy, "Text Height", "0"));
            Assert.Throws<CommandException>(() => Set(proxy, "Text Height", "tall"));

            Assert.Equal(2, callout.NumberOfCallouts);
            Assert.Equal(0.0035, callout.TextHeight, 12);
        }

        [Fact]
        public void DatumTargetPointSizeAndPointsOverrideTheSettingsUntilSetToDefault()
        {
            Document document = TestHost.Open();
            var first = TestHost.Get<DatumTargetCircle>(document, "Datum Target A1 (circle)");
            var second = TestHost.Get<DatumTargetCircle>(document, "Datum Target A2 (circle)");
            object proxy = Proxy(document, "Datum Target A1 (circle)", "Datum Target A2 (circle)");
            // With no point-size override the row reads "Default", and the targets' rotations
            // differ, so Rotation is null.
            Assert.Equal("Default", TestHost.Value(proxy, "Point Size"));
            Assert.Null(TestHost.Value(proxy, "Rotation"));

            // Point size "3" is 0.003 and rotation "30" is in degrees, stored as π/6 radians.
            Set(proxy, "Point Size", "3");
            Set(proxy, "Show Points", "false");
            Set(proxy, "Rotation", "30");

            Assert.Equal(0.003, second.Definition.PointSize.Value, 12);
            Assert.Equal(false, first.Definition.ShowPoints);
            Assert.Equal("3mm", TestHost.Value(proxy, "Point Size"));
            Assert.Equal("30°", TestHost.Value(proxy, "Rotation"));
            // After these three writes the history holds two entries named Change Datum Target.
            Assert.Equal(2, Session.Current.History.Count(name => name == "Change Datum Target"));

            // "Default" in any case clears the override back to null, for the point size and for
            // Show Points alike.
            Set(proxy, "Point Size", "DEFAULT");
            Set(proxy, "Show Points", "Default");
            // Invalid text does not throw here: the rotation stays π/6, and the last bad value
            // leaves "The value is not valid." in the status queue.
            Set(proxy, "Point Size", "-1");
            Set(proxy, "Rotation", "steep");

            Assert.Null(first.Definition.PointSize);
            Assert.Null(second.Definition.ShowPoints);
            Assert.Equal("The value is not valid.", Session.Current.StatusQueue.Messages.Last().Key);
            Assert.Equal(Math.PI / 6, first.Rotation, 12);
            // ParseBoolValue itself throws CommandException on text that is neither true, false
            // nor default.
            Assert.Throws<CommandException>(() => { bool? show = null; DatumTargetLinePropertiesProxy.ParseBoolValue(null, "maybe", ref show); });
        }

        [Fact]
        public void DatumTargetLineLengthSpreadsEvenlyAroundItsOrigin()
        {
            Document document = TestHost.Open();
            var line = TestHost.Get<DatumTargetLine>(document, "Datum Target B1 (line)");
            object proxy = Proxy(document, "Datum Target B1 (line)");
            // A single line shows its length, but two lines of different lengths read null.
            Assert.Equal("10mm", TestHost.Value(proxy, "Length"));
            Assert.Null(TestHost.Value(Proxy(document, "Datum Target B1 (line)", "Datum Target B2 (line)"), "Length"));

            // The length is spread half each way around the origin: "12" gives 0.006 and -0.006.
            Set(proxy, "Length", "12");

            Assert.Equal(0.006, line.StartParam, 12);
            Assert.Equal(-0.006, line.EndParam, 12);
            // A negative length throws, while zero is stored and shown as "0mm".
            Assert.Throws<CommandException>(() => Set(proxy, "Length", "-1"));
            Set(proxy, "Length", "0");
            Assert.Equal("0mm", TestHost.Value(proxy, "Length"));
            // With no line the length reads null.
            line.Line = null;
            Assert.Null(TestHost.Value(proxy, "Length"));
        }

        [Fact]
        public void DatumReferenceFrameGroupsItsRowsByDatumAndConesAddLineAndPointRows()
        {
            Document document = TestHost.Open();
            var frame = TestHost.Get<DatumReferenceFrame>(document, "Datum Reference Frame |A|B|C|");
            object proxy = Proxy(document, "Datum Reference Frame |A|B|C|");

            // Each datum gets its own group, named by its rank and letter, holding its read-only
            // constrained degrees of freedom and an orientation-only switch.
            Assert.Equal(new[] { "Constrained Degrees of Freedom=z,u,v (read-only)", "Orientation Constraint Only=False" }, Group(proxy, "Primary Datum (A)"));
            Assert.Equal(new[] { "Constrained Degrees of Freedom=y,w (read-only)", "Orientation Constraint Only=False" }, Group(proxy, "Secondary Datum (B)"));
            Assert.Equal(new[] { "Constrained Degrees of Freedom=x (read-only)", "Orientation Constraint Only=False" }, Group(proxy, "Tertiary Datum (C)"));
            PropertyDescriptor secondaryOrientation = TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>()
                .Single(d => d.Category == "Secondary Datum (B)" && d.Name == "Orientation Constraint Only");
            // The row has to be found by both category and name, since every group holds a row of
            // that name; writing it changes only the secondary datum.
            secondaryOrientation.SetValue(proxy, true);
            Assert.True(frame.SecondaryForOrientationConstraintOnly);
            Assert.False(frame.PrimaryForOrientationConstraintOnly);

            object cone = Proxy(document, "Datum Reference Frame |D|E| (cone)");
            // A cone datum adds the straight-line and point rows, four rows in each group.
            Assert.Equal(4, Group(cone, "Primary Datum (D)").Length);
            Assert.Equal(new[] { "Constrained Degrees of Freedom=x,y (read-only)", "Orientation Constraint Only=False", "Only Straight Line Is Needed=False", "Only Point Is Needed=False" },
                Group(cone, "Secondary Datum (E)"));
            object both = Proxy(document, "Datum Reference Frame |A|B|C|", "Datum Reference Frame |D|E| (cone)");
            // With both frames selected the groups are named after the first frame's datums; the
            // primary rows agree and show values, the secondary values differ and read empty, and
            // no group for E is shown.
            Assert.Equal(new[] { "Constrained Degrees of Freedom=z,u,v (read-only)", "Orientation Constraint Only=False" }, Group(both, "Primary Datum (A)"));
            Assert.Equal(new[] { "Constrained Degrees of Freedom= (read-only)", "Orientation Constraint Only=" }, Group(both, "Secondary Datum (B)"));
            Assert.Empty(Group(both, "Secondary Datum (E)"));
        }
    }
}
