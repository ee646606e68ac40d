/*
 * Tests the properties proxy that ProxyFactory builds for nominal threads in the sample document.
 * They check which rows show for one or several threads, which standard choices the converters
 * offer, and how setting a row changes the threads, the session history and the status queue.
 * Proxy opens a fresh document for each test and keeps it in the static field, so Thread can look
 * the threads up again after an edit. Tests that add size tables to the static SizeTables list
 * remove them in finally blocks, so later tests see the list unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Annotation;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The threads' proxy, its converters and the rules its rows rest on.</summary>
    public class ThreadTests
    {
        /// <summary>
        /// As the tests bear out, Hole is a blind M8 ISO Metric Coarse thread 12mm deep, Bolt is an
        /// M10 of the same series with no blind depth, Stud is a 1/4-20 UNC thread and Bore is a
        /// custom thread with a 0.75mm offset.
        /// </summary>
        const string Hole = "Thread M8 (tapped hole)", Bolt = "Thread M10 (bolt)", Stud = "Thread 1/4-20 (stud)", Bore = "Thread custom (bore)";

        static Document document;

        static object Proxy(params string[] names)
        {
            document = TestHost.Open();
            // The factory joins all the named threads into a single proxy.
            return ProxyFactory.CreateProxies(names.Select(n => TestHost.Get<NominalThread>(document, n))).Single();
        }

        static NominalThread Thread(string name)
        {
            return TestHost.Get<NominalThread>(document, name);
        }

        static string[] Choices(object proxy, string row)
        {
            PropertyDescriptor descriptor = TestHost.Row(proxy, row);
            TypeConverter converter = descriptor.Converter;
            // The choices come from the row's converter with a context, but each value is turned
            // to text without one.
            return converter.GetStandardValues(new Context(proxy, descriptor)).Cast<object>().Select(v => converter.ConvertToString(v)).ToArray();
        }

        static string LastStatus
        {
            // Key of the newest status message. Last throws if the queue is empty.
            get { return Session.Current.StatusQueue.Messages.Last().Key; }
        }

        [Fact]
        public void OneThreadShowsItsTableSizeDepthAndDiameters()
        {
            object proxy = Proxy(Hole);

            // Type and Depth Type hold enum values and are shown through their converters. Series,
            // Size, Depth and the diameters come back as text already.
            Assert.Equal("Standard", TestHost.Row(proxy, "Type").Converter.ConvertToString(TestHost.Value(proxy, "Type")));
            Assert.Equal("ISO Metric Coarse", TestHost.Value(proxy, "Series"));
            Assert.Equal("M8", TestHost.Value(proxy, "Size"));
            Assert.Equal("Blind", TestHost.Row(proxy, "Depth Type").Converter.ConvertToString(TestHost.Value(proxy, "Depth Type")));
            Assert.Equal("12mm", TestHost.Value(proxy, "Depth"));
            Assert.Equal("6.65mm", TestHost.Value(proxy, "Minor Diameter"));
            Assert.Equal("8mm", TestHost.Value(proxy, "Major Diameter"));
            // A standard thread's major diameter is fixed by its table, and the Offset row is
            // absent.
            Assert.True(TestHost.Row(proxy, "Major Diameter").IsReadOnly);
            Assert.Null(TestHost.Row(proxy, "Offset"));
        }

        [Fact]
        public void SeveralThreadsShowCommonValuesAndBlankOnes()
        {
            object proxy = Proxy(Hole, Bolt);

            // Values the threads share are shown, and values that differ come back null. Hole and
            // Stud differ in series, so Series is null for them.
            Assert.Equal(NominalThreadType.StandardTable, TestHost.Value(proxy, "Type"));
            Assert.Equal("ISO Metric Coarse", TestHost.Value(proxy, "Series"));
            Assert.Null(TestHost.Value(proxy, "Size"));
            Assert.Null(TestHost.Value(proxy, "Depth Type"));
            Assert.Null(TestHost.Value(proxy, "Depth"));
            Assert.Null(TestHost.Value(Proxy(Hole, Stud), "Series"));
        }

        [Fact]
        public void ChangingTheSeriesKeepsAFittingSizeOfTheNewOne()
        {
            object proxy = Proxy(Hole);

            // The whole change is one command, "Change Thread Properties". Hole moves from M8 to
            // the UNC size 5/16-18.
            TestHost.Row(proxy, "Series").SetValue(proxy, "UNC");

            Assert.Equal("Change Thread Properties", Session.Current.History.Single());
            Assert.Equal("5/16-18", ((NominalThreadStandardSizeChoiceBase)Thread(Hole).SizeChoice).SizeName);
            // A new proxy is built so the check reads the thread itself, not values the old proxy
            // held.
            Assert.Equal("5/16-18", TestHost.Value(ProxyFactory.CreateProxies(new[] { Thread(Hole) }).Single(), "Size"));
        }

        [Fact]
        public void ChangingTheSizeKeepsTheSeriesAndRefusesANameItLacks()
        {
            object proxy = Proxy(Bolt, Stud);

            // The size is set on each thread that can take it. Bolt gets M12, while Stud's UNC
            // series has no M12, so Stud is left as it was and the status reports an invalid
            // property.
            TestHost.Row(proxy, "Size").SetValue(proxy, "M12");
            Assert.Equal("M12", ((NominalThreadStandardSizeChoiceBase)Thread(Bolt).SizeChoice).SizeName);
            Assert.Equal("1/4-20", ((NominalThreadStandardSizeChoiceBase)Thread(Stud).SizeChoice).SizeName);
            Assert.Equal(Resources.InvalidProperty, LastStatus);

            // Neither thread is moved to Trapezoidal, and Stud keeps UNC.
            TestHost.Row(proxy, "Series").SetValue(proxy, "Trapezoidal");
            Assert.Equal(Resources.InvalidProperty, LastStatus);
            Assert.Equal("UNC", ((NominalThreadStandardSizeChoiceBase)Thread(Stud).SizeChoice).SeriesName);
        }

        [Fact]
        public void ASeriesWithNoFittingSizeLeavesTheThreadAsItWas()
        {
            object proxy = Proxy(Hole);
            // The test series has a single size, named M8.
            var table = new NominalThreadSizeTable("Test Series", new NominalThreadSize("M8", 0.008, 0.0072));
            NominalThreadSizeTable.SizeTables.Add(table);
            try
            {
                // When no fitting size can be applied, the thread keeps its series and stays
                // satisfied, and the modification-failed message is posted.
                TestHost.Row(proxy, "Series").SetValue(proxy, "Test Series");
                Assert.Equal(NominalThreadCommandHelper.NominalThreadPropertyModificationFailed, LastStatus);
                Assert.Equal("ISO Metric Coarse", ((NominalThreadStandardSizeChoiceBase)Thread(Hole).SizeChoice).SeriesName);
                Assert.True(Thread(Hole).IsSatisfied);

                // ISO Metric Fine is refused for Hole with the invalid-property status.
                TestHost.Row(proxy, "Series").SetValue(proxy, "ISO Metric Fine");
                Assert.Equal(Resources.InvalidProperty, LastStatus);
            }
            finally
            {
                NominalThreadSizeTable.SizeTables.Remove(table);
            }
        }

        [Fact]
        public void DepthTypeSwitchesBetweenThroughAllAndADefaultBlindDepth()
        {
            object proxy = Proxy(Hole, Bolt);
            PropertyDescriptor row = TestHost.Row(proxy, "Depth Type");

            // Only the two depth types are offered, in this order.
            Assert.Equal(new[] { "Blind", "Through All" }, Choices(proxy, "Depth Type"));
            row.SetValue(proxy, row.Converter.ConvertFromString("Through All"));
            // Through All clears the depth. Going back to Blind gives each thread a default depth:
            // 12mm for Hole and 15mm for Bolt.
            Assert.Null(Thread(Hole).Depth);
            row.SetValue(proxy, NominalThreadDepthType.Blind);
            Assert.Equal(0.012, Thread(Hole).Depth.Value, 9);
            Assert.Equal(0.015, Thread(Bolt).Depth.Value, 9);

            int commands = Session.Current.History.Count;
            // A null value, as the grid sends for a blank entry, runs no command.
            row.SetValue(proxy, null);
            Assert.Equal(commands, Session.Current.History.Count);
        }

        [Fact]
        public void DepthIsSetOnBlindThreadsOnlyAndBadTextIsRefused()
        {
            object proxy = Proxy(Hole, Bolt);

            // The depth is applied only to blind threads, so the through-all Bolt keeps a null
            // depth.
            TestHost.Row(proxy, "Depth").SetValue(proxy, "16mm");
            Assert.Equal(0.016, Thread(Hole).Depth.Value, 9);
            Assert.Null(Thread(Bolt).Depth);

            // Text that cannot be read leaves the depth unchanged and posts a status naming the
            // text.
            TestHost.Row(proxy, "Depth").SetValue(proxy, "deep");
            Assert.Equal(0.016, Thread(Hole).Depth.Value, 9);
            Assert.Contains("deep", LastStatus);
        }

        [Fact]
        public void TypeSwitchesBetweenStandardAndCustomAndOffersOnlyThose()
        {
            object proxy = Proxy(Bolt, Bore);
            PropertyDescriptor row = TestHost.Row(proxy, "Type");

            // Bolt is standard and Bore is custom, so Type is blank. Only Standard and Custom are
            // offered.
            Assert.Null(TestHost.Value(proxy, "Type"));
            Assert.Equal(new[] { "Standard", "Custom" }, Choices(proxy, "Type"));
            Assert.Equal(NominalThreadType.Custom, row.Converter.ConvertFromString("Custom"));

            // Making Bore standard gives it ISO Metric Coarse M10.
            row.SetValue(proxy, NominalThreadType.StandardTable);
            Assert.Equal(NominalThreadStandardSizeChoiceBase.Create("ISO Metric Coarse", "M10"), Thread(Bore).SizeChoice);

            // Both threads, now M10, become custom with the same offset. The figures fit offset =
            // (major − minor) / 2, for example (10mm − 8.376mm) / 2 = 0.812mm, which matches the
            // 8.38mm minor choice for M10.
            row.SetValue(proxy, NominalThreadType.Custom);
            Assert.Equal(0.0008120, ((NominalThreadCustomSizeChoice)Thread(Bolt).SizeChoice).Offset, 7);
            Assert.Equal(0.000812, ((NominalThreadCustomSizeChoice)Thread(Bore).SizeChoice).Offset, 7);
        }

        [Fact]
        public void ACustomThreadShowsItsOffsetAndTakesNewDiameters()
        {
            object proxy = Proxy(Bore);

            // A custom thread shows Offset, has no Series row, and can have its minor diameter
            // edited.
            Assert.Equal("0.75mm", TestHost.Value(proxy, "Offset"));
            Assert.Null(TestHost.Row(proxy, "Series"));
            Assert.False(TestHost.Row(proxy, "Minor Diameter").IsReadOnly);

            // The expected values fit offset = (major − minor) / 2, with the minor diameter being
            // the face's diameter. Bore's 0.75mm offset on a 10mm major gives an 8.5mm minor. A
            // 10.5mm major then gives (10.5 − 8.5) / 2 = 1mm, a 9mm minor gives a 4.5mm face
            // radius, and a 0.5mm offset gives 9 + 2 × 0.5 = 10mm. Text without a unit is read as
            // millimetres.
            TestHost.Row(proxy, "Major Diameter").SetValue(proxy, "10.5");
            Assert.Equal(0.001, ((NominalThreadCustomSizeChoice)Thread(Bore).SizeChoice).Offset, 9);
            TestHost.Row(proxy, "Minor Diameter").SetValue(proxy, "9mm");
            Assert.Equal(0.0045, Thread(Bore).Face.Radius, 9);
            TestHost.Row(proxy, "Offset").SetValue(proxy, "0.5");
            Assert.Equal("10mm", TestHost.Value(proxy, "Major Diameter"));
        }

        [Fact]
        public void TheMinorDiameterOfAThreadInAHoleIsReadOnly()
        {
            document = TestHost.Open();
            // A thread on a face that belongs to a hole has a read-only minor diameter, but its
            // major diameter can still be set.
            var face = new CylindricalFace(document, 0.004, new Line(new Point3D(0, 0, 0), new Direction(0, 0, 1))) { Hole = new NominalHole() };
            var thread = new NominalThread(document, "In a hole", face, true, new NominalThreadCustomSizeChoice(0.001), null);
            object proxy = ProxyFactory.CreateProxies(new[] { thread }).Single();

            Assert.True(TestHost.Row(proxy, "Minor Diameter").IsReadOnly);
            Assert.False(TestHost.Row(proxy, "Major Diameter").IsReadOnly);
        }

        [Fact]
        public void SeriesChoicesListIsoAndUnifiedFirstThenTheRest()
        {
            // Acme has one size and ISO Empty has none. Both are added to show how extra series
            // are ordered.
            var extra = new[] { new NominalThreadSizeTable("Acme", new NominalThreadSize("1/2-10", 0.0127, 0.0102)), new NominalThreadSizeTable("ISO Empty") };
            foreach (var table in extra)
                NominalThreadSizeTable.SizeTables.Add(table);
            try
            {
                // The four ISO and Unified series come first. The rest follow in name order, and
                // ISO Empty is listed among them even though it has no sizes.
                Assert.Equal(new[] { "ISO Metric Coarse", "ISO Metric Fine", "UNC", "UNF", "Acme", "BSP Parallel (G)", "ISO Empty" }, Choices(Proxy(Hole), "Series"));
            }
            finally
            {
                foreach (var table in extra)
                    NominalThreadSizeTable.SizeTables.Remove(table);
            }
        }

        [Fact]
        public void SizeChoicesAreTheNamesEverySelectedSeriesHas()
        {
            // Only size names that every selected series has are offered, so Hole and Stud share
            // none. The list is exclusive, so other text is not offered as a choice.
            Assert.Equal(new[] { "M3", "M4", "M5", "M6", "M8", "M10", "M12" }, Choices(Proxy(Hole, Bolt), "Size"));
            Assert.Empty(Choices(Proxy(Hole, Stud), "Size"));
            Assert.True(TestHost.Row(Proxy(Hole), "Size").Converter.GetStandardValuesExclusive());
        }

        [Fact]
        public void DiameterChoicesAreTheSelectedStandardSizesOnes()
        {
            object proxy = Proxy(Hole, Bolt, Stud, Bore);

            // The choices are the diameters of the selected standard sizes, in ascending order.
            // Bore, being custom, adds none. Minor Diameter still accepts values outside the list,
            // and a selection of custom threads only offers no list at all.
            Assert.Equal(new[] { "6.35mm", "8mm", "10mm" }, Choices(proxy, "Major Diameter"));
            Assert.Equal(new[] { "4.98mm", "6.65mm", "8.38mm" }, Choices(proxy, "Minor Diameter"));
            Assert.False(TestHost.Row(proxy, "Minor Diameter").Converter.GetStandardValuesExclusive());
            object bore = Proxy(Bore);
            Assert.False(TestHost.Row(bore, "Major Diameter").Converter.GetStandardValuesSupported(new Context(bore)));
        }

        [Fact]
        public void RowsAreSortedWithTheDiametersLastAndAGoneSelectionLeavesNoCopy()
        {
            var proxy = (NominalThreadPropertiesProxy)Proxy(Hole, Bore);

            // Sort puts the two diameter rows last.
            proxy.Sort();
            Assert.Equal(new[] { "Minor Diameter", "Major Diameter" }, proxy.Properties.Skip(proxy.Properties.Count - 2).Select(p => p.Name));
            // A refreshed copy drops deleted threads. With only Bore left, the copy has custom
            // rows, so there is no Series row. Once every thread is gone, no copy is made.
            Thread(Hole).Delete();
            Assert.Null(TestHost.Row(proxy.CreateRefreshedCopy(), "Series"));
            Thread(Bore).Delete();
            Assert.Null(proxy.CreateRefreshedCopy());
        }
    }
}
