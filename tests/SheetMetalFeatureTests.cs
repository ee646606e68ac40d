/*
 * Checks the property rows that ProxyFactory builds for the example document's sheet-metal
 * features. Each test opens the document through TestHost, wraps one or more named features in a
 * single proxy, writes rows through their PropertyDescriptors and then reads the features back to
 * see what was stored. Lengths typed in millimetres and angles typed in degrees arrive on the
 * features in metres and radians, so "3" becomes 0.003 and "30" becomes π/6. Refused input leaves
 * the earlier value in place. Rows exist only where every selected object has them, and a
 * refreshed copy rebuilds them from the objects' current state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using OblaLio.Example;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Sheet-metal features: their proxies as the example makes them, the rows' rules and the converters.</summary>
    public class SheetMetalFeatureTests
    {
        /// <summary>
        /// Looks each name up as an Evaluation and hands them all to ProxyFactory.CreateProxies
        /// together. Single throws unless the factory yields exactly one proxy, so every selection
        /// in these tests must group into one proxy.
        /// </summary>
        static object Proxy(Document document, params string[] names)
        {
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        /// <summary>
        /// Writes through the row's PropertyDescriptor.SetValue, the path a property grid uses, so
        /// the row's parsing, range checks and commands run as they would for a user edit.
        /// </summary>
        static void Set(object proxy, string row, object value)
        {
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        /// <summary>
        /// Returns the row names in the order TypeDescriptor reports them. Several tests compare
        /// this order exactly, so reordering the proxy's properties breaks them.
        /// </summary>
        static string[] Rows(object proxy)
        {
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
        }

        static T Get<T>(Document document, string name) where T : Evaluation
        {
            return TestHost.Get<T>(document, name);
        }

        /// <summary>
        /// Builds a copy from the objects' current state. Rows that depend on a type, a reference
        /// or on which objects still exist change only on such a copy, and the copy is null once no
        /// object remains.
        /// </summary>
        static object Refreshed(object proxy)
        {
            return ((IMultiPropertyProxy)proxy).CreateRefreshedCopy();
        }

        /// <summary>
        /// Each tuple pairs a feature kind with the row to edit, the command name history must
        /// show, and a reader for the stored number. For every kind, "3" must land as 0.003 on both
        /// objects, "three" must change nothing, and history must hold exactly two entries of the
        /// kind's command.
        /// </summary>
        [Fact]
        public void ParameterRowsShowTheCommonLengthAndAnEditRunsTheKindsCommandOnEachObject()
        {
            Document document = TestHost.Open();
            var kinds = new (string First, string Second, string Row, string Command, Func<Evaluation, double?> Read)[]
            {
                ("Bead 1", "Bead 2", "Radius", "Modify Bead", o => ((SheetMetalBead)o).GetNumber(SheetMetalBeadParameterType.Radius)),
                ("Corner Relief 1", "Corner Relief 2", "Diameter", "Modify Corner Relief", o => ((SheetMetalCornerRelief)o).GetNumber(SheetMetalCornerReliefParameterType.Diameter)),
                ("Tapped Form 1", "Tapped Form 2", "Depth", "Regenerate Form", o => ((SheetMetalForm)o).GetNumber(SheetMetalFormParameterType.Depth)),
                ("Gusset 1", "Gusset 2", "Depth", "Modify Gusset", o => ((SheetMetalGusset)o).Depth),
                ("Hem 1", "Hem 2", "Gap", "Modify Hem", o => ((SheetMetalHem)o).GetNumber(SheetMetalHemParameterType.Gap)),
                ("Hinge 1", "Hinge 2", "Pitch", "Modify Hinge", o => ((SheetMetalHinge)o).GetNumber(SheetMetalHingeParameterType.Pitch)),
                ("Notch 1", "Notch 2", "L1", "Modify Notch", o => ((SheetMetalNotch)o).GetNumber(SheetMetalNotchParameterType.ReliefL1)),
                ("Panel Bend 1", "Panel Bend 2", "Flat Length", "Modify Panel Bend", o => ((SheetMetalPanelBend)o).GetNumber(SheetMetalPanelBendParameterType.FlatLength)),
                ("Tab 1", "Tab 2", "Length", "Modify Tab", o => ((SheetMetalTab)o).GetNumber(SheetMetalTabParameterType.Length)),
            };
            foreach (var kind in kinds)
            {
                object proxy = Proxy(document, kind.First, kind.Second);
                // Both objects of each pair start equal; if they differed, the shared row would
                // read null, as a later test shows.
                Assert.NotNull(TestHost.Value(proxy, kind.Row));

                Set(proxy, kind.Row, "3");
                // Not a number, so it is refused and the 3 mm from the previous edit stays.
                Set(proxy, kind.Row, "three");

                foreach (string name in new[] { kind.First, kind.Second })
                    Assert.Equal(0.003, kind.Read(Get<Evaluation>(document, name)).Value, 9);
                Assert.Equal("3mm", TestHost.Value(proxy, kind.Row));
                // One command per selected object, and none for the refused text.
                Assert.Equal(new[] { kind.Command, kind.Command }, Session.Current.History);
                // Cleared so that the next kind's history check sees only its own two entries.
                Session.Current.History.Clear();
            }
        }

        /// <summary>
        /// Angle rows show and take degrees but store radians. "30" must be stored as π/6 (about
        /// 0.5236), and the unparsable "steep" must leave it there.
        /// </summary>
        [Fact]
        public void AngleParametersShowDegreesAndTakeDegrees()
        {
            Document document = TestHost.Open();
            var kinds = new (string Name, string Row, Func<Evaluation, double?> Read)[]
            {
                ("Gusset 1", "Angle", o => ((SheetMetalGusset)o).Angle),
                ("Panel Bend 1", "Bend Angle", o => ((SheetMetalPanelBend)o).GetNumber(SheetMetalPanelBendParameterType.Angle)),
                ("Tapped Form 1", "Rotation", o => ((SheetMetalForm)o).GetNumber(SheetMetalFormParameterType.Rotation)),
            };
            foreach (var kind in kinds)
            {
                object proxy = Proxy(document, kind.Name);

                Set(proxy, kind.Row, "30");
                Set(proxy, kind.Row, "steep");

                Assert.Equal(Math.PI / 6, kind.Read(Get<Evaluation>(document, kind.Name)).Value, 9);
                // The displayed text converts back to degrees and carries the degree sign.
                Assert.Equal("30°", TestHost.Value(proxy, kind.Row));
            }
        }

        /// <summary>
        /// Rows are the intersection of what each selected object offers, and a shared row reads
        /// null when the objects disagree.
        /// </summary>
        [Fact]
        public void AParameterRowShowsOnlyWhenEverySelectedObjectHasItAndIsBlankWhenValuesDiffer()
        {
            Document document = TestHost.Open();

            object notches = Proxy(document, "Notch 1", "Notch 3 (radius)");
            // Notch 1 and the radius notch share only the type row, and that row reads null
            // because their types differ.
            Assert.Equal(new[] { "Notch Type" }, Rows(notches));
            Assert.Null(TestHost.Value(notches, "Notch Type"));
            object gussets = Proxy(document, "Gusset 1", "Gusset 3 (cylindrical)");
            // The gusset pair keeps Angle and Depth alongside the type row, unlike the notch pair.
            Assert.Equal(new[] { "Gusset Type", "Angle", "Depth" }, Rows(gussets));

            // Hem 1's gap is changed on its own first, so the two hems then differ and the
            // combined Gap row reads null rather than either value.
            Set(Proxy(document, "Hem 1"), "Gap", "1");
            Assert.Null(TestHost.Value(Proxy(document, "Hem 1", "Hem 2"), "Gap"));
        }

        /// <summary>
        /// Pitch, L1 and panel-bend Height refuse zero or negative values and keep 0.02, 0.001 and
        /// 0.015, while the tab's Side Clearance accepts zero.
        /// </summary>
        [Fact]
        public void HingesNotchesAndPanelBendsRefuseLengthsThatAreNotPositiveWhileTabsTakeZero()
        {
            Document document = TestHost.Open();

            Set(Proxy(document, "Hinge 1"), "Pitch", "0");
            Set(Proxy(document, "Notch 1"), "L1", "-1");
            Set(Proxy(document, "Panel Bend 1"), "Height", "0");
            Set(Proxy(document, "Tab 1"), "Side Clearance", "0");

            Assert.Equal(0.02, Get<SheetMetalHinge>(document, "Hinge 1").GetNumber(SheetMetalHingeParameterType.Pitch).Value, 9);
            Assert.Equal(0.001, Get<SheetMetalNotch>(document, "Notch 1").GetNumber(SheetMetalNotchParameterType.ReliefL1).Value, 9);
            Assert.Equal(0.015, Get<SheetMetalPanelBend>(document, "Panel Bend 1").GetNumber(SheetMetalPanelBendParameterType.Height).Value, 9);
            Assert.Equal(0, Get<SheetMetalTab>(document, "Tab 1").GetNumber(SheetMetalTabParameterType.Clearance1).Value, 9);
            // The refused edits leave three messages with this text, asserted in order as two
            // Information entries and then one Warning.
            Assert.Equal(new[] { StatusMessageType.Information, StatusMessageType.Information, StatusMessageType.Warning },
                Session.Current.StatusQueue.Messages.Where(m => m.Key == "The length must be greater than zero.").Select(m => m.Value).ToArray());
        }

        /// <summary>
        /// Setting a type row changes only the type. The other stored values are checked afterwards
        /// to prove they survive.
        /// </summary>
        [Fact]
        public void TypeRowsChangeOnlyTheTypeAndAContinuousHemKeepsItsType()
        {
            Document document = TestHost.Open();
            var hem = Get<SheetMetalHem>(document, "Hem 2");
            var notch = Get<SheetMetalNotch>(document, "Notch 2");
            var gusset = Get<SheetMetalGusset>(document, "Gusset 2");
            var cornerRelief = Get<SheetMetalCornerRelief>(document, "Corner Relief 2");

            Set(Proxy(document, "Hem 1", "Hem 2"), "Hem Type", SheetMetalHemType.TeardropHem);
            Set(Proxy(document, "Notch 1", "Notch 2"), "Notch Type", SheetMetalNotchType.Square);
            object gussets = Proxy(document, "Gusset 1", "Gusset 2");
            Set(gussets, "Gusset Type", SheetMetalGussetType.Flat);
            // Unknown is refused, so the gussets remain Flat from the previous edit.
            Set(gussets, "Gusset Type", SheetMetalGussetType.Unknown);
            Set(Proxy(document, "Corner Relief 1", "Corner Relief 2"), "Relief Type", SheetMetalCornerReliefType.Square);

            Assert.Equal(SheetMetalHemType.TeardropHem, hem.Type);
            // The hem's gap stays at 0.0005 after its type changes; likewise the gusset keeps
            // width 0.005 and the corner relief keeps its Corner reference and 0.0005 offset.
            Assert.Equal(0.0005, hem.GetNumber(SheetMetalHemParameterType.Gap).Value, 9);
            Assert.Equal(SheetMetalNotchType.Square, notch.Type);
            Assert.Equal(SheetMetalGussetType.Flat, gusset.Type);
            Assert.Equal(0.005, gusset.Width.Value, 9);
            Assert.Equal(SheetMetalCornerReliefType.Square, cornerRelief.Type);
            Assert.Equal(SheetMetalReliefReferenceType.Corner, cornerRelief.Reference);
            Assert.Equal(0.0005, cornerRelief.Offset.Value, 9);
            // A continuous hem in the selection makes the type row read-only for the whole proxy,
            // while Hem 1 alone keeps it editable.
            Assert.True(TestHost.Row(Proxy(document, "Hem 1", "Hem 3 (continuous)"), "Hem Type").IsReadOnly);
            Assert.False(TestHost.Row(Proxy(document, "Hem 1"), "Hem Type").IsReadOnly);
        }

        /// <summary>
        /// For a hem, a hinge and a joggle, the allowance and deduction rows each set their own
        /// override. "four" is refused, so 4 mm stays, and both rows report a value to serialize
        /// while an override is set.
        /// </summary>
        [Fact]
        public void HemsHingesAndJogglesTakeBendAllowanceAndDeductionOverridesAndEmptyTextClearsThem()
        {
            Document document = TestHost.Open();
            foreach (string name in new[] { "Hem 1", "Hinge 1", "Joggle 1" })
            {
                var feature = Get<Evaluation>(document, name);
                var bend = (ISheetMetalBase)feature;
                object proxy = Proxy(document, name);
                // The computed allowance text is captured before any override so it can be
                // compared after the override is cleared.
                string computed = (string)TestHost.Value(proxy, "Bend Allowance");

                Set(proxy, "Bend Allowance", "4");
                Set(proxy, "Bend Deduction", "1");
                Set(proxy, "Bend Allowance", "four");
                Assert.Equal(0.004, bend.BendAllowanceOverride.Value, 9);
                Assert.Equal(0.001, bend.BendDeductionOverride.Value, 9);
                Assert.Equal("4mm", TestHost.Value(proxy, "Bend Allowance"));
                Assert.Equal("1mm", TestHost.Value(proxy, "Bend Deduction"));
                Assert.True(TestHost.Row(proxy, "Bend Allowance").ShouldSerializeValue(proxy));
                Assert.True(TestHost.Row(proxy, "Bend Deduction").ShouldSerializeValue(proxy));

                // Empty text clears the allowance override to null, and the row shows the captured
                // computed text again. The deduction row also stops reporting a value to
                // serialize.
                Set(proxy, "Bend Allowance", "");
                Assert.Null(bend.BendAllowanceOverride);
                Assert.Equal(computed, TestHost.Value(proxy, "Bend Allowance"));
                Assert.False(TestHost.Row(proxy, "Bend Deduction").ShouldSerializeValue(proxy));
            }
        }

        /// <summary>
        /// Both joggles take radius 2 mm and 30°. The 120° edit is refused with an Error-level
        /// message and 30° stays. Height stays read-only for this pair.
        /// </summary>
        [Fact]
        public void JoggleRadiusAndAngleAreEditableWhenAJoggleHasBendFacesAndTheHeightNever()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Joggle 1", "Joggle 2");

            Set(proxy, "Inner Radius", "2");
            Set(proxy, "Angle", "30");
            // Refused; the assert on the last status message expects Error for this edit.
            Set(proxy, "Angle", "120");

            foreach (string name in new[] { "Joggle 1", "Joggle 2" })
            {
                Assert.Equal(0.002, Get<SheetMetalJoggle>(document, name).InnerRadius.Value, 9);
                Assert.Equal(Math.PI / 6, Get<SheetMetalJoggle>(document, name).Angle.Value, 9);
            }
            Assert.Equal("30°", TestHost.Value(proxy, "Angle"));
            Assert.Equal(StatusMessageType.Error, Session.Current.StatusQueue.Messages.Last().Value);
            Assert.True(TestHost.Row(proxy, "Height").IsReadOnly);
            object sharp = Proxy(document, "Joggle 3 (sharp)");
            // A sharp joggle alone has read-only radius and angle, but the angle row is editable
            // once Joggle 1 is in the selection too.
            Assert.True(TestHost.Row(sharp, "Inner Radius").IsReadOnly);
            Assert.True(TestHost.Row(sharp, "Angle").IsReadOnly);
            Assert.False(TestHost.Row(Proxy(document, "Joggle 1", "Joggle 3 (sharp)"), "Angle").IsReadOnly);
        }

        /// <summary>
        /// Two library flange forms share a Bend Allowance row that reports nothing to serialize
        /// until a value is written.
        /// </summary>
        [Fact]
        public void LibraryFlangeFormsTakeOnlyABendAllowanceWhichOverridesTheComputedOne()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Flange Form 1", "Flange Form 2");
            PropertyDescriptor allowance = TestHost.Row(proxy, "Bend Allowance");
            Assert.False(allowance.ShouldSerializeValue(proxy));

            // The typed 12 ends up stored as 0.01 on both forms, as the assert below requires.
            Set(proxy, "Flange Extension", "12");
            // Written through the same descriptor that is read back below, so the same row object
            // shows and serializes the override.
            allowance.SetValue(proxy, "4");

            foreach (string name in new[] { "Flange Form 1", "Flange Form 2" })
            {
                Assert.Equal(0.01, Get<SheetMetalForm>(document, name).GetNumber(SheetMetalFormParameterType.FlangeExtension).Value, 9);
                Assert.Equal(0.004, Get<SheetMetalForm>(document, name).OverrideBendAllowance.Value, 9);
            }
            Assert.Equal("4mm", allowance.GetValue(proxy));
            Assert.True(allowance.ShouldSerializeValue(proxy));
            // Mixing a flange form with a tapped form drops the allowance row, and Form Type reads
            // null because the two types differ.
            object mixed = Proxy(document, "Flange Form 1", "Tapped Form 1");
            Assert.DoesNotContain("Bend Allowance", Rows(mixed));
            Assert.Null(TestHost.Value(mixed, "Form Type"));
        }

        [Fact]
        public void ThreadSizeOffersTheThreadTableAndASizeNotInItIsRefused()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Tapped Form 1", "Tapped Form 2");
            PropertyDescriptor row = TestHost.Row(proxy, "Thread Size");

            // The standard sizes come from the converter given a Context built from the proxy and
            // row, and they list the four sizes M3 through M6.
            Assert.Equal(new[] { "M3", "M4", "M5", "M6" }, row.Converter.GetStandardValues(new Context(proxy, row)).Cast<string>());
            row.SetValue(proxy, "M5");
            // M7 is not in the table, so it is refused with a named message and M5 stays.
            row.SetValue(proxy, "M7");

            Assert.Equal("M5", row.GetValue(proxy));
            Assert.Equal("The thread table has no size M7.", Session.Current.StatusQueue.Messages.Last().Key);
        }

        [Fact]
        public void BendReliefRowsFollowTheReliefTypeAndOnlyDepthTakesZero()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1 Relief", "Bend 2 Relief");
            var relief = Get<SheetMetalBendRelief>(document, "Bend 2 Relief");

            // Radius and Width refuse zero, so the radius keeps 0.0005 and the width takes only
            // the later "2" (0.002). Depth alone accepts zero.
            Set(proxy, "Radius", "0");
            Set(proxy, "Bend Relief Width", "0");
            Set(proxy, "Bend Relief Depth", "0");
            Set(proxy, "Bend Relief Width", "2");

            Assert.Equal(0.0005, relief.Radius, 9);
            Assert.Equal(0, relief.ReliefDepth, 9);
            Assert.Equal(0.002, relief.Width, 9);
            Set(proxy, "Bend Relief Type", SheetMetalBendReliefType.Square);
            Assert.Equal(SheetMetalBendReliefType.Square, relief.Type);
            // After switching to Square, only the refreshed copy shows the new rows: type, width
            // and depth, with no Radius.
            Assert.Equal(new[] { "Bend Relief Type", "Bend Relief Width", "Bend Relief Depth" }, Rows(Refreshed(proxy)));
        }

        [Fact]
        public void CornerReliefRowsFollowTheTypeReferenceAnd2DCorners()
        {
            Document document = TestHost.Open();
            var flat = Get<SheetMetalCornerRelief>(document, "Corner Relief 3 (2D)");

            // The 2D relief lists Reference, L1 and L2; the custom relief has only its type and 2D
            // Corner.
            Assert.Equal(new[] { "Relief Type", "Reference", "L1", "L2", "2D Corner" }, Rows(Proxy(document, "Corner Relief 3 (2D)")));
            Assert.Equal(new[] { "Relief Type", "2D Corner" }, Rows(Proxy(document, "Corner Relief 4 (custom)")));
            object mixed = Proxy(document, "Corner Relief 1", "Corner Relief 3 (2D)");
            // In the mixed selection only the shared rows remain, and 2D Corner reads null because
            // the two objects disagree.
            Assert.Equal(new[] { "Relief Type", "Reference", "2D Corner" }, Rows(mixed));
            Assert.Null(TestHost.Value(mixed, "2D Corner"));

            object proxy = Proxy(document, "Corner Relief 3 (2D)");
            // Choosing the Corner reference adds an Offset row, but only on a refreshed copy;
            // Offset then starts null.
            Set(proxy, "Reference", SheetMetalReliefReferenceType.Corner);
            object refreshed = Refreshed(proxy);
            Assert.Equal(new[] { "Relief Type", "Reference", "Offset", "L1", "L2", "2D Corner" }, Rows(refreshed));
            Assert.Null(TestHost.Value(refreshed, "Offset"));
            // Edits through the refreshed copy reach the same object: offset 1 mm is stored as
            // 0.001 and Is2DCorner becomes false.
            Set(refreshed, "Offset", "1");
            Set(refreshed, "2D Corner", false);
            Assert.Equal(0.001, flat.Offset.Value, 9);
            Assert.False(flat.Is2DCorner);
        }

        [Fact]
        public void TabRowsFollowTheTabTypesOverlapsAndFrames()
        {
            Document document = TestHost.Open();
            var tab = Get<SheetMetalTab>(document, "Tab 2");
            var tTab = Get<SheetMetalTab>(document, "Tab 3 (T-tab)");

            object tabs = Proxy(document, "Tab 1", "Tab 2");
            // Standard tabs list Length, Space and Overlap; the T-tab lists Width instead and has
            // no Overlap. A mixed selection keeps only the four shared rows.
            Assert.Equal(new[] { "Length", "Space", "Side Clearance", "Height", "Depth Clearance", "Round Radius", "Chamfer Distance", "Overlap" }, Rows(tabs));
            object tTabs = Proxy(document, "Tab 3 (T-tab)");
            Assert.Equal(new[] { "Width", "Side Clearance", "Height", "Depth Clearance", "Round Radius", "Chamfer Distance" }, Rows(tTabs));
            Assert.Equal(new[] { "Side Clearance", "Depth Clearance", "Round Radius", "Chamfer Distance" }, Rows(Proxy(document, "Tab 1", "Tab 3 (T-tab)")));

            Set(tabs, "Overlap", SheetMetalTabOverlap.PartialOneSided);
            // Depth Clearance writes Clearance2: 0.25 mm becomes 0.00025 and is shown back as
            // "0.25mm".
            Set(tabs, "Depth Clearance", "0.25");
            // The T-tab's Width row is stored in the Space parameter: 18 becomes 0.018.
            Set(tTabs, "Width", "18");
            Assert.Equal(SheetMetalTabOverlap.PartialOneSided, tab.Overlap);
            Assert.Equal(0.00025, tab.GetNumber(SheetMetalTabParameterType.Clearance2).Value, 9);
            Assert.Equal("0.25mm", TestHost.Value(tabs, "Depth Clearance"));
            Assert.Equal(0.018, tTab.GetNumber(SheetMetalTabParameterType.Space).Value, 9);
            // Tab 1 and the T-tab hold different depth clearances here, so the shared row reads
            // null.
            Assert.Null(TestHost.Value(Proxy(document, "Tab 1", "Tab 3 (T-tab)"), "Depth Clearance"));
        }

        /// <summary>
        /// Each converter must turn its enum value into the given text and back, and must offer the
        /// listed number of standard values.
        /// </summary>
        [Fact]
        public void TypeConvertersReadTheirTextsBothWays()
        {
            Document document = TestHost.Open();
            var rows = new (string Name, string Row, object Value, string Text, int Count)[]
            {
                ("Bead 1", "Bead Type", SheetMetalBeadType.Circular, "Circular", 1),
                ("Hem 1", "Hem Type", SheetMetalHemType.UBendHem, "U-Bend", 4),
                ("Notch 1", "Notch Type", SheetMetalNotchType.SymmetricBevel, "Symmetric Bevel", 5),
                ("Tab 1", "Overlap", SheetMetalTabOverlap.PartialOneSided, "Partial, One-Sided", 3),
                ("Gusset 1", "Gusset Type", SheetMetalGussetType.Cylindrical, "Cylindrical", 3),
                ("Corner Relief 1", "Reference", SheetMetalReliefReferenceType.Middle, "Middle", 2),
            };
            foreach (var row in rows)
            {
                TypeConverter converter = TestHost.Row(Proxy(document, row.Name), row.Row).Converter;
                Assert.Equal(row.Text, converter.ConvertToString(row.Value));
                Assert.Equal(row.Value, converter.ConvertFromString(row.Text));
                Assert.Equal(row.Count, converter.GetStandardValues().Count);
            }
            // "Flat" is not a hem type text, so parsing it throws rather than returning a default.
            Assert.Throws<NotSupportedException>(() => TestHost.Row(Proxy(document, "Hem 1"), "Hem Type").Converter.ConvertFromString("Flat"));
        }

        /// <summary>
        /// Bead 1 is deleted before the edit, yet lookup by name still finds it. The edit skips it,
        /// so it keeps 0.002 while Bead 2 takes 0.004.
        /// </summary>
        [Fact]
        public void EditsSkipDeletedObjectsAndARefreshedProxyKeepsTheLiveOnes()
        {
            Document document = TestHost.Open();
            object beads = Proxy(document, "Bead 1", "Bead 2");
            object markers = Proxy(document, "Marker 1", "Marker 2");
            // Markers share no editable rows at all.
            Assert.Empty(Rows(markers));

            Get<SheetMetalBead>(document, "Bead 1").Delete();
            Set(beads, "Radius", "4");
            Get<SheetMetalMarker>(document, "Marker 1").Delete();
            Get<SheetMetalMarker>(document, "Marker 2").Delete();

            Assert.Equal(0.002, Get<SheetMetalBead>(document, "Bead 1").GetNumber(SheetMetalBeadParameterType.Radius).Value, 9);
            Assert.Equal(0.004, Get<SheetMetalBead>(document, "Bead 2").GetNumber(SheetMetalBeadParameterType.Radius).Value, 9);
            // The refreshed bead proxy keeps only the live Bead 2 and shows its 4mm. With both
            // markers deleted, the refreshed copy is null.
            Assert.Equal("4mm", TestHost.Value(Refreshed(beads), "Radius"));
            Assert.Null(Refreshed(markers));
        }
    }
}
