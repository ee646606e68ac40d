/*
 * Tests the weld, spot-weld, weld-point and pen-stroke proxies as the example's properties panel
 * shows them. Show opens a fresh sample document, joins the named objects into one proxy and hands
 * it to a PropertiesDockItem whose grid control runs on the current session. The tests then check
 * which rows show and which are blank, that edits appear in Session.Current.History under the
 * expected names and change every selected object, and that bad input leaves objects as they were
 * with a status message. Some tests build welds directly, or turn off the static IncubatorOptions
 * flag and restore it in a finally block.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Fillet welds, spot welds, weld points and pen strokes in the panel, and the rules their rows rest on.</summary>
    public class WeldTests
    {
        const string Fillet1 = "Fillet Weld 1 (intermittent)", Fillet2 = "Fillet Weld 2 (intermittent)", Fillet3 = "Fillet Weld 3 (continuous)", Groove = "Groove Weld";
        const string Spot1 = "Spot Weld 1 (5 points)", Spot2 = "Spot Weld 2 (5 points, two edges)", Spot3 = "Spot Weld 3 (25 mm apart)";

        static Document document;

        /// <summary>The proxy of the named objects, handed to the example's dock item, which runs each edit as a command on the session.</summary>
        static object Show(params string[] names)
        {
            document = TestHost.Open();
            // Objects are fetched as Evaluation so any kind of object in the document can be
            // shown, then passed to the factory as IEvaluation.
            object proxy = ProxyFactory.CreateProxies(names.Select(n => (IEvaluation)TestHost.Get<Evaluation>(document, n))).Single();
            var dockItem = new PropertiesDockItem();
            dockItem.Control = new PropertyGridControl(Session.Current, dockItem);
            // The grid gets the one proxy and no common properties.
            dockItem.SetPropertyGrid(new[] { proxy }, new ICommonProperties[0]);
            return proxy;
        }

        static T Get<T>(string name) where T : Evaluation
        {
            return TestHost.Get<T>(document, name);
        }

        static void Set(object proxy, string row, object value)
        {
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        static string LastStatus
        {
            get { return Session.Current.StatusQueue.Messages.LastOrDefault().Key; }
        }

        [Fact]
        public void AFilletWeldShowsItsDataAndTwoShowTheValuesTheyShare()
        {
            object proxy = Show(Fillet1);
            Assert.Equal("Fillet Weld 1", TestHost.Value(proxy, "Name"));
            Assert.Equal("Fillet", TestHost.Value(proxy, "Weld Type"));
            // Single values come back typed, as a double mass and an int count. Size 1 cannot be
            // edited.
            Assert.Equal(0.03925, (double)TestHost.Value(proxy, "Mass"), 9);
            Assert.Equal(4, TestHost.Value(proxy, "Number of Welds"));
            Assert.True(TestHost.Row(proxy, "Size 1").IsReadOnly);

            object both = Show(Fillet1, Fillet2);
            // Values both welds share are shown, and those that differ are null.
            Assert.Equal(0.005, TestHost.Value(both, "Size 1"));
            Assert.Equal(0.1, TestHost.Value(both, "Pitch"));
            Assert.Null(TestHost.Value(both, "Length"));
            Assert.Null(TestHost.Value(both, "Number of Wires"));
        }

        [Fact]
        public void IntermittentSegmentsChangeThroughTheSessionOnEverySelectedWeld()
        {
            object proxy = Show(Fillet1);
            Assert.False(TestHost.Row(proxy, "Number of Welds").IsReadOnly);

            // Each edit records two history entries: a weld command followed by one named after
            // the row, in the order asserted below.
            Set(proxy, "Number of Welds", 8);
            Set(proxy, "Intermittent Length", 0.06);

            Assert.Equal(8, TestHost.Value(proxy, "Number of Welds"));
            Assert.Equal(0.06, Get<Weld>(Fillet1).Parameters.InterData.Length);
            Assert.Equal(new[] { "Set Number of Welds", "Number of Welds", "Set Intermittent Weld Length", "Intermittent Length" }, Session.Current.History);

            object both = Show(Fillet1, Fillet2);
            Set(both, "Number of Welds", 8);
            // The one edit changes every selected weld.
            Assert.All(new[] { Get<Weld>(Fillet1), Get<Weld>(Fillet2) }, w => Assert.Equal(8, w.Parameters.InterData.NumberOfWelds));
        }

        [Fact]
        public void AnUnchangedSegmentCountOrLengthRunsNoWeldCommand()
        {
            object proxy = Show(Fillet1);

            // The count is the same and the length is within 1e-9 of the current 0.05, so no weld
            // command is recorded. Only the weld commands are checked here.
            Set(proxy, "Number of Welds", 4);
            Set(proxy, "Intermittent Length", 0.05 + 1e-9);

            Assert.DoesNotContain("Set Number of Welds", Session.Current.History);
            Assert.DoesNotContain("Set Intermittent Weld Length", Session.Current.History);
        }

        [Fact]
        public void SegmentRowsAreReadOnlyWithoutTheFilletWeldOption()
        {
            document = TestHost.Open();
            // With this static option off, the segment rows are read-only. It is restored in
            // finally because later tests rely on it being on.
            IncubatorOptions.FilletWeldModifications = false;
            try
            {
                object proxy = ProxyFactory.CreateProxies(new[] { Get<Weld>(Fillet1) }).Single();
                Assert.True(TestHost.Row(proxy, "Number of Welds").IsReadOnly);
                Assert.True(TestHost.Row(proxy, "Intermittent Length").IsReadOnly);
            }
            finally
            {
                IncubatorOptions.FilletWeldModifications = true;
            }
        }

        [Fact]
        public void FilletAndIntermittenceRowsAreBlankForWeldsWithoutThatData()
        {
            // A groove weld has no fillet or intermittence data, so those rows are null, yet its
            // Size 1 is shown.
            object groove = Show(Groove);
            Assert.Null(TestHost.Value(groove, "Number of Sides"));
            Assert.Null(TestHost.Value(groove, "Trajectory Length"));
            Assert.Equal(0.008, TestHost.Value(groove, "Size 1"));

            object continuous = Show(Fillet3);
            // A continuous fillet weld has fillet data but no intermittence data.
            Assert.Equal(false, TestHost.Value(continuous, "Is Intermittent"));
            Assert.Null(TestHost.Value(continuous, "Pitch"));
            Assert.Null(TestHost.Value(continuous, "Number of Welds"));
            Assert.Equal(2, TestHost.Value(continuous, "Number of Sides"));
        }

        [Fact]
        public void WeldRowsFollowTheWeldOrderInEachCategory()
        {
            var proxy = (WeldPropertiesProxy)Show(Fillet1);

            // Within each category the rows keep the weld's own order, not alphabetical order.
            string[] weldRows = proxy.Properties.Where(p => p.CategoryAttribute == Resources.WeldParams).Select(p => p.Name).ToArray();
            Assert.Equal(new[] { "Name", "Weld Type", "Sequence Id", "Length", "Rod Length", "Size 1", "Size 2", "Volume", "Mass", "Time", "Is Intermittent", "Number of Wires" }, weldRows);
            string[] intermittence = proxy.Properties.Where(p => p.CategoryAttribute == Resources.WeldIntermitanceParams).Select(p => p.Name).ToArray();
            Assert.Equal(new[] { "Is Angular", "Is at Center", "Number of Welds", "Intermittent Length", "Pitch" }, intermittence);
        }

        [Fact]
        public void ASpotWeldShowsItsParametersAndTwoShowTheValuesTheyShare()
        {
            object proxy = Show(Spot1);
            // Offsets and the increment are shown as text with units. Points Generated cannot be
            // edited.
            Assert.Equal("10mm", TestHost.Value(proxy, "Start Offset"));
            Assert.Equal("8mm", TestHost.Value(proxy, "Edge Offset"));
            Assert.Equal("70mm", TestHost.Value(proxy, "Increment"));
            Assert.Equal(5, TestHost.Value(proxy, "Number of Points"));
            Assert.Equal("By Number of Points", TestHost.Row(proxy, "Defining Parameter").Converter.ConvertToString(TestHost.Value(proxy, "Defining Parameter")));
            Assert.True(TestHost.Row(proxy, "Points Generated").IsReadOnly);

            object both = Show(Spot1, Spot2);
            Assert.Equal(5, TestHost.Value(both, "Number of Points"));
            // Both welds share the point count and one total of mates, but not the number of
            // points generated.
            Assert.Equal(1, TestHost.Value(both, "Total Mates Generated"));
            Assert.Null(TestHost.Value(both, "Points Generated"));
        }

        [Fact]
        public void SpotWeldEditsRunThroughTheSessionAndChangeTheWelds()
        {
            object proxy = Show(Spot1, Spot2);

            Set(proxy, "Start Offset", "20mm");
            Set(proxy, "Number of Points", 7);
            Set(proxy, "Mate to Any Face", true);

            // The figures fit increment = (loop length − both offsets) / (points − 1). A start of
            // 10mm with 5 points gives 280mm over 4 gaps, so 70mm. Moving the start to 20mm with 7
            // points leaves 270mm over 6 gaps, so 45mm, and both welds show 45mm. Mate to Any Face
            // is recorded under its row name.
            Assert.Equal(0.02, Get<SpotWeld>(Spot2).StartOffset, 9);
            Assert.Equal(7, Get<SpotWeld>(Spot1).Geometry.NumberOfPointsPerLoop);
            Assert.Equal("45mm", TestHost.Value(proxy, "Increment"));
            Assert.Equal(28, TestHost.Value(ProxyFactory.CreateProxies(new[] { Get<SpotWeld>(Spot2) }).Single(), "Points Generated"));
            Assert.Equal(new[] { "Set Spot Weld Start Offset", "Set Spot Weld Number of Points", "Mate to Any Face" }, Session.Current.History);
        }

        [Fact]
        public void OffsetsTakeZeroButNoNegativeOrBadTextAndTheIncrementMustBePositive()
        {
            object proxy = Show(Spot3);

            // A zero offset is accepted and applied.
            Set(proxy, "End Offset", "0");
            Assert.Equal(0, Get<SpotWeld>(Spot3).EndOffset);
            foreach (string text in new[] { "-1mm", "far" })
            {
                // Negative and unreadable search ranges are both refused with the invalid-property
                // status.
                Set(proxy, "Search Range", text);
                Assert.Equal(Resources.InvalidProperty, LastStatus);
            }
            // A zero increment is refused. Afterwards the search range and increment are
            // unchanged, and only the end-offset edit is in the history.
            Set(proxy, "Increment", "0");
            Assert.Equal(Resources.InvalidProperty, LastStatus);
            Assert.Equal(0.002, Get<SpotWeld>(Spot3).SearchRange);
            Assert.Equal("25mm", TestHost.Value(proxy, "Increment"));
            Assert.Single(Session.Current.History);
        }

        [Fact]
        public void IncrementAndCountExcludeEachOtherAndACountBelowOneIsIgnored()
        {
            object proxy = Show(Spot1);

            // Setting an increment switches the weld to defining by increment. The 280mm span fits
            // floor(280 / 50) + 1 = 6 points.
            Set(proxy, "Increment", "50");
            Assert.False(Get<SpotWeld>(Spot1).UseNumberOfPoints);
            Assert.Equal(6, TestHost.Value(proxy, "Number of Points"));

            // A count below one is ignored, and the weld stays defined by increment.
            Set(proxy, "Number of Points", 0);
            Assert.False(Get<SpotWeld>(Spot1).UseNumberOfPoints);
            // A valid count clears the stored increment. The shown increment is then derived as
            // 280mm / (3 − 1) = 140mm.
            Set(proxy, "Number of Points", 3);
            Assert.Null(Get<SpotWeld>(Spot1).Increment);
            Assert.Equal("140mm", TestHost.Value(proxy, "Increment"));
        }

        [Fact]
        public void SwitchingTheDefiningParameterKeepsThePoints()
        {
            object proxy = Show(Spot1, Spot3);
            PropertyDescriptor row = TestHost.Row(proxy, "Defining Parameter");

            // Switching to By Increment stores the increment the weld already had, 70mm, so it
            // keeps its 5 points.
            row.SetValue(proxy, row.Converter.ConvertFromString("By Increment"));
            Assert.Equal(0.07, Get<SpotWeld>(Spot1).Increment.Value, 9);
            Assert.Equal(5, Get<SpotWeld>(Spot1).Geometry.NumberOfPointsPerLoop);

            row.SetValue(proxy, SpotWeldPropertiesProxy.SpotWeldDefiningParameterType.ByNumberOfPoints);
            // Switching back stores each weld's current point count: 10 for Spot3 and 5 for Spot1.
            Assert.Equal(10, Get<SpotWeld>(Spot3).NumberOfPoints);
            Assert.Equal(5, Get<SpotWeld>(Spot1).NumberOfPoints);
            Assert.Equal(new[] { "By Number of Points", "By Increment" }, row.Converter.GetStandardValues(new Context(proxy, row)).Cast<object>().Select(row.Converter.ConvertToString));
        }

        [Fact]
        public void ALoopWithOnePointSwitchesToTwoAndInvalidWeldsAreLeftAsTheyAre()
        {
            document = TestHost.Open();
            // A single 40mm loop with a 20mm start offset and a 50mm increment.
            var loop = new[] { new SpotWeldLoop(new Point3D(0, 0, 0), new Direction(1, 0, 0), 0.04) };
            var single = new SpotWeld(document, "Single", 0.02, loop, new[] { new SpotWeldFace(0.001, true) }) { SearchRange = 0.002, Increment = 0.05 };
            var unmated = new SpotWeld(document, "Unmated", 0.02, loop, new[] { new SpotWeldFace(0.005, true) }) { SearchRange = 0.002, Increment = 0.05 };
            object proxy = ProxyFactory.CreateProxies(new IEvaluation[] { single, unmated }).Single();

            Set(proxy, "Defining Parameter", SpotWeldPropertiesProxy.SpotWeldDefiningParameterType.ByNumberOfPoints);

            // Switching to defining by count gives the valid weld 2 points. The weld that is not
            // valid stays by increment, shows the invalid-parameter text for its increment, and
            // generates no points.
            Assert.Equal(2, single.NumberOfPoints);
            Assert.False(unmated.UseNumberOfPoints);
            Assert.Equal(Resources.InvalidParameter, TestHost.Value(ProxyFactory.CreateProxies(new[] { unmated }).Single(), "Increment"));
            Assert.Equal(0, TestHost.Value(ProxyFactory.CreateProxies(new[] { unmated }).Single(), "Points Generated"));
        }

        [Fact]
        public void LoopsOfDifferentSpacingShowVaries()
        {
            document = TestHost.Open();
            // Two loops of different length with 3 points each get different spacing, so a single
            // increment cannot be shown.
            var loops = new[] { new SpotWeldLoop(new Point3D(0, 0, 0), new Direction(1, 0, 0), 0.3), new SpotWeldLoop(new Point3D(0, 0, 0), new Direction(0, 1, 0), 0.2) };
            var weld = new SpotWeld(document, "Two lengths", 0.02, loops, new[] { new SpotWeldFace(0.001, true) }) { SearchRange = 0.002, NumberOfPoints = 3 };

            Assert.Equal(Resources.Varies, TestHost.Value(ProxyFactory.CreateProxies(new[] { weld }).Single(), "Increment"));
        }

        [Fact]
        public void OnlyAChangeThatBreaksAValidWeldWarns()
        {
            object proxy = Show(Spot1);

            // With 290mm from the loop start to the end offset, as the figures above give, a 295mm
            // start leaves no room for points. The weld becomes invalid, the generation warning is
            // posted, and the count shows the invalid-parameter text.
            Set(proxy, "Start Offset", "295");
            Assert.Equal(Resources.SpotWeldGenerationWarning, LastStatus);
            Assert.Equal(Resources.InvalidParameter, TestHost.Value(proxy, "Number of Points"));
            // The weld is already invalid, so no second warning is posted, but the new offset is
            // still applied.
            Set(proxy, "Start Offset", "296");
            Assert.Single(Session.Current.StatusQueue.Messages);
            Assert.Equal(0.296, Get<SpotWeld>(Spot1).StartOffset, 9);
        }

        [Fact]
        public void AWeldPointShowsItsPositionReadOnlyAndTwoShowNone()
        {
            object proxy = Show("Weld Point 1");
            // The position is shown as a point and cannot be edited. Two weld points show none.
            Assert.Equal(new Point3D(0.01, 0.008, 0), TestHost.Value(proxy, "Position"));
            Assert.True(TestHost.Row(proxy, "Position").IsReadOnly);

            Assert.Null(TestHost.Value(Show("Weld Point 1", "Weld Point 2"), "Position"));
        }

        [Fact]
        public void PenStrokesShowTheirColourAndConstructionAndTakeNewOnes()
        {
            object proxy = Show("Pen Stroke 1", "Pen Stroke 2");
            Assert.Equal(Color.Red, TestHost.Value(proxy, "Color"));
            Assert.Equal(false, TestHost.Value(proxy, "Construction"));

            // Each edit runs one command and applies to both strokes. Strokes 1 and 3 differ in
            // colour, so their shared Color row is blank.
            Set(proxy, "Color", Color.Green);
            Set(proxy, "Construction", true);

            Assert.Equal(Color.Green, AppearanceHelper.GetColor(Get<PenStroke>("Pen Stroke 2"), null));
            Assert.True(Get<PenStroke>("Pen Stroke 1").IsConstruction);
            Assert.Equal(new[] { "Change Color", "Change Construction" }, Session.Current.History);
            Assert.Null(TestHost.Value(Show("Pen Stroke 1", "Pen Stroke 3 (construction)"), "Color"));
        }

        [Fact]
        public void AStrokeShowsTheWindowsColourAndItsOwnWithoutAWindow()
        {
            object proxy = Show("Pen Stroke 1");
            // A colour set on the active window's visual overrides is shown in place of the
            // stroke's own.
            InteractionWindow.ActiveWindow.VisualOverrides.Colors[Get<PenStroke>("Pen Stroke 1")] = Color.Yellow;
            Assert.Equal(Color.Yellow, TestHost.Value(proxy, "Color"));

            // Without an active window the stroke's own colour shows, and setting Color then
            // changes it.
            InteractionWindow.ActiveWindow = null;
            Assert.Equal(Color.Red, TestHost.Value(proxy, "Color"));
            Set(proxy, "Color", Color.Blue);
            Assert.Equal(Color.Blue, TestHost.Value(proxy, "Color"));
        }
    }
}
