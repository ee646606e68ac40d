/*
 * Tests the rows a mating condition shows, in two ways. In the example window, selecting in the
 * object list fills the grid, and each edit runs as a named command in the session history.
 * Through ProxyFactory.CreateCommonProperties, the common rows of a selection are applied to other
 * proxies. The rows shown depend on the mate's type and on only one mate being selected, and
 * traceline rows show and change the affiliation of every selected line.
 */
using System.ComponentModel;
using System.Linq;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Mating conditions, common properties over the selection, and tracelines.</summary>
    public class MatingConditionTests
    {
        static MatingCondition Mate(Document document, string kind)
        {
            // The example's mates are named after their kind, e.g. Mate (distance) or Mate
            // (angle).
            return TestHost.Get<MatingCondition>(document, "Mate (" + kind + ")");
        }

        static ICommonProperties CommonProxy(params IEvaluation[] selection)
        {
            // Single asserts that a selection yields exactly one common-properties object; two
            // mates still yield one, only with no rows.
            return ProxyFactory.CreateCommonProperties(selection).Single();
        }

        static string[] RowNames(object proxy)
        {
            // The names are sorted so that row lists compare without depending on the order of the
            // descriptors.
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ASelectedMateShowsItsRowsAndEditsRunAsCommands()
        {
            Document document = TestHost.Open();
            MatingCondition mate = Mate(document, "distance");
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                form.ObjectList.SelectedItems.Add(mate);
                object proxy = Assert.IsType<MatingConditionPropertiesProxy>(form.Grid.SelectedObjects.Single());

                // The 5 mm offset reads with a space before the unit, and the 7.5 typed in becomes
                // 0.0075 m on the mate.
                Assert.Equal("5 mm", TestHost.Value(proxy, "Offset"));
                Assert.Equal(false, TestHost.Value(proxy, "Reversed"));
                TestHost.Row(proxy, "Offset").SetValue(proxy, "7.5");
                PropertyDescriptor reversed = TestHost.Row(proxy, "Reversed");
                // Reversed is set from the text True through its converter, as the grid would do
                // it, and each edit shows as its own command, in order.
                reversed.SetValue(proxy, reversed.Converter.ConvertFromString("True"));

                Assert.Equal(new[] { "Change Mate Offset", "Change Mate Reversed" }, Session.Current.History);
                Assert.Equal(0.0075, mate.Offset, 10);
                Assert.True(mate.IsReversed);
                Assert.Equal("7.5 mm", TestHost.Value(proxy, "Offset"));
            }
        }

        [Fact]
        public void AMateSelectedWithATracelineAddsItsRowsToTheTracelinesProxy()
        {
            Document document = TestHost.Open();
            MatingCondition mate = Mate(document, "angle");
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                form.ObjectList.SelectedItems.Add(TestHost.Get<Traceline>(document, "Traceline 1"));
                form.ObjectList.SelectedItems.Add(mate);
                // With a traceline and a mate selected, the grid shows one traceline proxy that
                // also carries the mate's rows.
                object proxy = Assert.IsType<TracelinePropertiesProxy>(form.Grid.SelectedObjects.Single());

                TestHost.Row(proxy, "Reverse Rotation Direction").SetValue(proxy, true);

                Assert.Equal("Change Mate Reversed", Session.Current.History.Single());
                Assert.True(mate.IsRotationDirectionReversed);
                // The traceline's Default, Open and Service rows plus the angle mate's two rows;
                // there is no Offset, since the angle mate shows none.
                Assert.Equal(new[] { "Default", "Open", "Reverse Rotation Direction", "Reversed", "Service" }, RowNames(proxy));
            }
        }

        [Fact]
        public void RowsFollowTheMateTypeAndOnlyASingleMateHasAny()
        {
            Document document = TestHost.Open();
            // A planar mate made here shows the same two rows as the example's distance mate; a
            // cylindrical mate has only Reversed, and two mates together have no rows.
            var planar = new MatingCondition(document, "Planar", MatingConditionType.Planar);

            Assert.Equal(new[] { "Offset", "Reversed" }, RowNames(CommonProxy(Mate(document, "distance"))));
            Assert.Equal(new[] { "Offset", "Reversed" }, RowNames(CommonProxy(planar)));
            Assert.Equal(new[] { "Reverse Rotation Direction", "Reversed" }, RowNames(CommonProxy(Mate(document, "angle"))));
            Assert.Equal(new[] { "Reversed" }, RowNames(CommonProxy(Mate(document, "cylindrical"))));
            Assert.Empty(RowNames(CommonProxy(Mate(document, "distance"), planar)));
        }

        [Fact]
        public void CommonRowsGoOnlyToProxiesOfOtherObjectsOrOfTheSameMates()
        {
            Document document = TestHost.Open();
            MatingCondition distance = Mate(document, "distance");
            var lines = new ITraceline[] { TestHost.Get<Traceline>(document, "Traceline 1") };
            var ownMate = (IMultiPropertyProxy)CommonProxy(distance);
            var otherMate = (IMultiPropertyProxy)CommonProxy(Mate(document, "angle"));
            var traceline = new TracelinePropertiesProxy(lines, true);
            var tracelineOfTwoMates = new TracelinePropertiesProxy(lines, true);

            // The distance mate's rows are applied three ways: the traceline gains Offset, a proxy
            // of the same mate receives them again, and a different mate's proxy does not.
            CommonProxy(distance).ApplyToProxy(traceline);
            CommonProxy(distance).ApplyToProxy(ownMate);
            CommonProxy(distance).ApplyToProxy(otherMate);
            CommonProxy(distance, Mate(document, "angle")).ApplyToProxy(tracelineOfTwoMates);

            Assert.Contains("Offset", RowNames(traceline));
            // 4 is twice the two rows that a lone distance mate has.
            Assert.Equal(4, ownMate.Properties.Count);
            Assert.DoesNotContain("Offset", RowNames(otherMate));
            // 3 is the traceline's own three rows: the common rows of two different mates are
            // empty, so nothing is added.
            Assert.Equal(3, tracelineOfTwoMates.Properties.Count);
        }

        [Fact]
        public void OffsetTextThatDoesNotParseOrAMateWithoutOffsetInfoIsLeftAlone()
        {
            Document document = TestHost.Open();
            MatingCondition mate = Mate(document, "distance");
            var proxy = CommonProxy(mate);

            // five does not parse, so the offset stays 0.005 m; a leading space and a unit are
            // accepted, which gives 0.012 m.
            TestHost.Row(proxy, "Offset").SetValue(proxy, "five");
            Assert.Equal(0.005, mate.Offset);
            TestHost.Row(proxy, "Offset").SetValue(proxy, " 12 mm");
            Assert.Equal(0.012, mate.Offset, 10);

            // Without offset info the row ignores edits and reads 0.
            mate.OffsetValueInfo = null;
            TestHost.Row(proxy, "Offset").SetValue(proxy, "3");
            Assert.Equal(0.012, mate.Offset, 10);
            Assert.Equal(0, TestHost.Value(proxy, "Offset"));
        }

        [Fact]
        public void ReversedIsOnlyFlippedWhenTheValueChanges()
        {
            Document document = TestHost.Open();
            MatingCondition mate = Mate(document, "angle");
            var proxy = CommonProxy(mate);

            TestHost.Row(proxy, "Reversed").SetValue(proxy, true);
            Assert.True(mate.IsReversed);
            TestHost.Row(proxy, "Reversed").SetValue(proxy, false);
            Assert.False(mate.IsReversed);
            // Once the mate is deleted, the proxy has nothing to rebuild from, so its refreshed
            // copy is null.
            mate.Delete();
            Assert.Null(((IMultiPropertyProxy)proxy).CreateRefreshedCopy());
        }

        [Fact]
        public void TracelineRowsShowAndChangeTheAffiliationOfEveryLine()
        {
            Document document = TestHost.Open();
            var first = TestHost.Get<Traceline>(document, "Traceline 1");
            var second = TestHost.Get<Traceline>(document, "Traceline 2");
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                form.ObjectList.SelectedItems.Add(first);
                form.ObjectList.SelectedItems.Add(second);
                object proxy = form.Grid.SelectedObjects.Single();

                // Both lines share Default and lack Service, but they differ on Open, which
                // therefore reads null.
                Assert.Equal(true, TestHost.Value(proxy, "Default"));
                Assert.Null(TestHost.Value(proxy, "Open"));
                Assert.Equal(false, TestHost.Value(proxy, "Service"));
                PropertyDescriptor open = TestHost.Row(proxy, "Open");
                open.SetValue(proxy, open.Converter.ConvertFromString("True"));
                TestHost.Row(proxy, "Default").SetValue(proxy, false);

                // The two edits run in the order made, and afterwards each line is affiliated with
                // Open only.
                Assert.Equal(new[] { "Change Affiliation with Open", "Change Affiliation with Default" }, Session.Current.History);
                Assert.Equal(new[] { "Open" }, second.AffiliatedWith.Select(c => c.Name));
                Assert.Equal(new[] { "Open" }, first.AffiliatedWith.Select(c => c.Name));
                Assert.Equal(true, TestHost.Value(proxy, "Open"));
                Assert.Equal(false, TestHost.Value(proxy, "Default"));
            }
        }
    }
}
