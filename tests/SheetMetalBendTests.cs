/*
 * Tests the grid proxy that ProxyFactory builds for sheet-metal junctions. It checks which rows
 * appear for bends, corners and folds, and how edits to radius, angle, allowance, deduction, vee
 * die width, steps, gap and overlap reach every selected junction as named commands. It also
 * checks that unreadable or out-of-range text leaves values alone, in some cases posting an error
 * status. Further tests cover the junction sub-proxy inside a custom face proxy, the enum
 * converters, and the inner-radius definition converter with its XML text. The helpers build one
 * proxy from object names, fetch junctions, set rows and list row names in descriptor order, which
 * the row-list assertions compare exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Example;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Xunit;
using ValueType = OblaLio.SheetMetal.ValueDefinition.ValueType;

namespace OblaLio.Tests
{
    /// <summary>Sheet-metal bends and junctions: their proxy as the example makes it, its sub-proxies and converters.</summary>
    public class SheetMetalBendTests
    {
        /// <summary>
        /// A fixed culture keeps the length texts checked below independent of the machine's
        /// settings.
        /// </summary>
        static readonly CultureInfo English = new CultureInfo("en-US");

        /// <summary>
        /// Builds the single proxy that ProxyFactory makes for all the named objects together.
        /// Single fails the test if the factory splits them into several proxies.
        /// </summary>
        static object Proxy(Document document, params string[] names)
        {
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        static SheetMetalJunction Junction(Document document, string name)
        {
            return TestHost.Get<SheetMetalJunction>(document, name);
        }

        static void Set(object proxy, string row, object value)
        {
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        static string[] Rows(object proxy)
        {
            // Row names in the order the type descriptor returns them.
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
        }

        /// <summary>A face proxy that shows its faces' junction rows through the newer sub-proxy.</summary>
        sealed class FacesWithJunctionRows : MultiObjectProxy<INominalFace>, IStringValidValuesProvider<VeeDieWidthStringConverter>
        {
            /// <summary>
            /// Sub-proxy that adds the faces' junction rows to this proxy. It is given this proxy
            /// as its parent and the same faces.
            /// </summary>
            readonly SheetMetalJunctionSubProxy<INominalFace> junctionRows;

            public FacesWithJunctionRows(ICollection<INominalFace> faces)
                : base(faces, true)
            {
                junctionRows = new SheetMetalJunctionSubProxy<INominalFace>(this, Session.Current, faces, true);
            }

            /// <summary>
            /// Refreshing rebuilds the proxy over the faces still alive, which builds a new
            /// sub-proxy as well.
            /// </summary>
            public override IMultiPropertyProxy CreateRefreshedCopy()
            {
                return new FacesWithJunctionRows(GetLiveTargets());
            }

            /// <summary>
            /// Hands the valid-values request to the sub-proxy. A VeeDieWidthStringConverter given
            /// this proxy as its context therefore gets the sub-proxy's list.
            /// </summary>
            ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues
            {
                get { return ((IStringValidValuesProvider<VeeDieWidthStringConverter>)junctionRows).ValidValues; }
            }
        }

        [Fact]
        public void TwoBendsShowTheirCommonBendValues()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1", "Bend 2");

            // Both bends share type, radius, angle and the derived allowance and deduction, so
            // each row shows one value as text with units.
            Assert.Equal(SheetMetalBendPropertiesProxy.JunctionTypeProxy.Bend, TestHost.Value(proxy, "Junction Type"));
            Assert.Equal("Bend", TestHost.Row(proxy, "Junction Type").Converter.ConvertToString(SheetMetalBendPropertiesProxy.JunctionTypeProxy.Bend));
            Assert.Equal("2mm", TestHost.Value(proxy, "Inner Radius"));
            Assert.Equal("90°", TestHost.Value(proxy, "Bend Angle"));
            // Allowance and deduction add to 6mm for this geometry: 3.83 + 2.17. The override test
            // below keeps the same sum.
            Assert.Equal("3.83mm", TestHost.Value(proxy, "Bend Allowance"));
            Assert.Equal("2.17mm", TestHost.Value(proxy, "Bend Deduction"));
            Assert.Equal("1", TestHost.Value(proxy, "Bend Steps"));
            // Plain bends get no overlap row.
            Assert.DoesNotContain("Overlap Proportion", Rows(proxy));
        }

        [Fact]
        public void InnerRadiusAndAngleEditsChangeEveryBend()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1", "Bend 2");

            // Text without a unit is read in millimetres, and the angle in degrees. 3 becomes
            // 0.003 m and 120 becomes 2π/3 radians on both bends.
            Set(proxy, "Inner Radius", "3");
            Set(proxy, "Bend Angle", "120");

            foreach (string name in new[] { "Bend 1", "Bend 2" })
            {
                Assert.Equal(0.003, Junction(document, name).InnerRadius, 9);
                Assert.Equal(2 * Math.PI / 3, Junction(document, name).BendAngle, 9);
            }
            // Each row edit is one command covering every selected bend. The allowance is then
            // recomputed from the new radius and angle: 7.2mm.
            Assert.Equal(new[] { "Modify Bend Radius", "Modify Bend Angle" }, Session.Current.History);
            Assert.Equal("3mm", TestHost.Value(proxy, "Inner Radius"));
            Assert.Equal("7.2mm", TestHost.Value(proxy, "Bend Allowance"));
        }

        [Fact]
        public void AllowanceAndDeductionOverrideTheAllowanceAndEmptyTextClearsIt()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1");
            var bend = Junction(document, "Bend 1");

            // Typing an allowance of 4 stores an override of 0.004 m, which the row reports as a
            // value to serialise. The deduction then shows 2mm, since the two add to 6mm here.
            Set(proxy, "Bend Allowance", "4");
            Assert.Equal(0.004, bend.OverrideBendAllowance.Value, 9);
            Assert.True(TestHost.Row(proxy, "Bend Allowance").ShouldSerializeValue(proxy));
            Assert.Equal("2mm", TestHost.Value(proxy, "Bend Deduction"));

            // A deduction of 2.5 is stored as the allowance it implies: 6 − 2.5 = 3.5mm, override
            // 0.0035 m.
            Set(proxy, "Bend Deduction", "2.5");
            Assert.Equal(0.0035, bend.OverrideBendAllowance.Value, 9);
            Assert.Equal("3.5mm", TestHost.Value(proxy, "Bend Allowance"));

            // Unreadable text leaves the override unchanged. Empty deduction text removes the
            // override, so the allowance is computed again and is no longer serialised.
            Set(proxy, "Bend Allowance", "two");
            Assert.Equal(0.0035, bend.OverrideBendAllowance.Value, 9);
            Set(proxy, "Bend Deduction", "");
            Assert.Null(bend.OverrideBendAllowance);
            Assert.False(TestHost.Row(proxy, "Bend Allowance").ShouldSerializeValue(proxy));
        }

        [Fact]
        public void VeeDieWidthIsPickedFromTheBendTableAndAnEmptyEntryClearsIt()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1");
            var bend = Junction(document, "Bend 1");
            PropertyDescriptor row = TestHost.Row(proxy, "Vee Die Width");
            var editor = (EditableGenericComboBoxTypeEditor)row.GetEditor(typeof(UITypeEditor));

            // The editor's list holds the widths from the bend table plus an empty entry.
            Assert.Equal(new[] { "8mm", "12mm", "" }, editor.ListBox.Items.Cast<object>().Select(item => item.ToString()));
            // Picking the 12mm item stores 0.012 m, and the row shows it as 12mm in English.
            row.SetValue(proxy, editor.ListBox.Items[1]);
            Assert.Equal(0.012, bend.VeeDieWidth.Value, 9);
            Assert.Equal("12mm", row.Converter.ConvertToString(null, English, row.GetValue(proxy)));

            // Neither the raw string 8mm nor the converted zero changes the width, which stays
            // 0.012. The zero posts an error status that states the rule.
            row.SetValue(proxy, "8mm");
            row.SetValue(proxy, row.Converter.ConvertFromString("0"));
            Assert.Equal(0.012, bend.VeeDieWidth.Value, 9);
            Assert.Contains(Session.Current.StatusQueue.Messages, m => m.Key == "The length must be greater than zero." && m.Value == StatusMessageType.Error);

            // The empty entry clears the width, which then shows as empty text.
            row.SetValue(proxy, editor.ListBox.Items[2]);
            Assert.Null(bend.VeeDieWidth);
            Assert.Equal("", row.Converter.ConvertToString(null, English, row.GetValue(proxy)));
        }

        [Fact]
        public void VeeDieWidthTextReadsAsALengthOrAsTheInvariantPairItIsWrittenAs()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1");
            TypeConverter converter = TestHost.Row(proxy, "Vee Die Width").Converter;

            // A typed length converts to a value whose invariant text pairs the display text with
            // the metre value, 8mm;0.008. That pair reads back as an equal value.
            object typed = converter.ConvertFrom(null, English, "8mm");
            Assert.Equal("8mm;0.008", converter.ConvertToInvariantString(typed));
            Assert.Equal(typed, converter.ConvertFromInvariantString("8mm;0.008"));
            Assert.Equal("8mm", converter.ConvertToString(null, English, typed));
            // A second part that is not a number throws, and three parts are not supported at all.
            Assert.ThrowsAny<Exception>(() => converter.ConvertFromInvariantString("8mm;wide"));
            Assert.Throws<NotSupportedException>(() => converter.ConvertFromInvariantString("8;8;8"));
        }

        [Fact]
        public void BendStepsTakeAWholeNumberOfOneOrMore()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Bend 1");
            var bend = Junction(document, "Bend 1");

            // Setting 3 stores three step entries.
            Set(proxy, "Bend Steps", "3");
            Assert.Equal(3, bend.BendSteps.Count);
            Assert.Equal("3", TestHost.Value(proxy, "Bend Steps"));

            // A fraction and zero are both rejected and leave the three steps. Only one error
            // message ends up in the queue.
            Set(proxy, "Bend Steps", "2.5");
            Set(proxy, "Bend Steps", "0");
            Assert.Equal(3, bend.BendSteps.Count);
            Assert.Equal(StatusMessageType.Error, Session.Current.StatusQueue.Messages.Single().Value);

            // One step is stored as no entries but still shows as 1.
            Set(proxy, "Bend Steps", "1");
            Assert.Empty(bend.BendSteps);
            Assert.Equal("1", TestHost.Value(proxy, "Bend Steps"));
        }

        [Fact]
        public void RowsFollowTheJunctionTypeRadiusAndBendTable()
        {
            Document document = TestHost.Open();

            // Corners get overlap, gap and vee die width rows but no bend geometry. A fold gets
            // the geometry rows but no vee die width. A bend mixed with a corner keeps only the
            // rows both share, and its type shows null because the types differ.
            Assert.Equal(new[] { "Junction Type", "Overlap Proportion", "Junction Gap", "Vee Die Width" }, Rows(Proxy(document, "Corner 1", "Corner 2")));
            Assert.Equal(new[] { "Junction Type", "Inner Radius", "Bend Angle", "Bend Allowance", "Bend Deduction" }, Rows(Proxy(document, "Fold 1")));
            object mixed = Proxy(document, "Bend 1", "Corner 1");
            Assert.Null(TestHost.Value(mixed, "Junction Type"));
            Assert.Equal(new[] { "Junction Type", "Vee Die Width" }, Rows(mixed));
        }

        [Fact]
        public void JunctionTypeChangesTheTypeAndNoneRemovesTheJunction()
        {
            Document document = TestHost.Open();
            var bend = Junction(document, "Bend 2");
            // The relief is set to Rip first, so the test can see the type change reset it to the
            // default relief type.
            bend.Relief.Type = SheetMetalBendReliefType.Rip;
            object proxy = Proxy(document, "Bend 2");

            Set(proxy, "Junction Type", SheetMetalBendPropertiesProxy.JunctionTypeProxy.NoOverlap);
            Assert.Equal(SheetMetalJunctionType.NoOverlap, bend.Type);
            Assert.Equal(SheetMetalCommandHelper.DefaultBendReliefType, bend.Relief.Type);
            // A refreshed copy shows the rows for the new No Overlap type: gap and vee die width,
            // with no overlap proportion.
            object refreshed = ((IMultiPropertyProxy)proxy).CreateRefreshedCopy();
            Assert.Equal(new[] { "Junction Type", "Junction Gap", "Vee Die Width" }, Rows(refreshed));

            // Choosing None deletes the junction, so the next refresh has nothing left and gives
            // null.
            Set(refreshed, "Junction Type", SheetMetalBendPropertiesProxy.JunctionTypeProxy.None);
            Assert.True(bend.IsDeleted);
            Assert.Null(((IMultiPropertyProxy)refreshed).CreateRefreshedCopy());
        }

        [Fact]
        public void OverlapProportionAndGapTakeOnlyValuesInRange()
        {
            Document document = TestHost.Open();
            var corner = Junction(document, "Corner 1");
            object proxy = Proxy(document, "Corner 1");

            // One corner shows a gap of 0.1mm. The two corners differ, so the pair shows null.
            Assert.Equal("0.1mm", TestHost.Value(proxy, "Junction Gap"));
            Assert.Null(TestHost.Value(Proxy(document, "Corner 1", "Corner 2"), "Junction Gap"));

            // Of the four edits only 25% and 0.3 are kept, while 150 and a 1mm gap fall outside
            // their ranges and are refused. The corner ends with proportion 0.25 and gap 0.0003 m.
            Set(proxy, "Overlap Proportion", "25%");
            Set(proxy, "Overlap Proportion", "150");
            Set(proxy, "Junction Gap", "0.3");
            Set(proxy, "Junction Gap", "1");
            Assert.Equal(0.25, corner.OverlapProportion, 9);
            Assert.Equal(0.0003, corner.JunctionGap.Value, 9);
            Assert.Equal("25%", TestHost.Value(proxy, "Overlap Proportion"));
        }

        [Fact]
        public void AJunctionOfAFoldingPartRefreshesIntoItsFacesWithTheJunctionRows()
        {
            Document document = TestHost.Open();
            var fold = Junction(document, "Fold 1");
            // Refreshing a fold's proxy gives a face proxy rather than a junction proxy. It
            // carries relief rows and junction rows, but no vee die width.
            object faces = ((IMultiPropertyProxy)Proxy(document, "Fold 1")).CreateRefreshedCopy();

            Assert.IsType<NominalFacePropertiesProxy>(faces);
            Assert.Equal(SheetMetalBendReliefType.Square, TestHost.Value(faces, "Bend Relief Type"));
            Assert.Equal("2mm", TestHost.Value(faces, "Bend Relief Depth"));
            Assert.DoesNotContain("Vee Die Width", Rows(faces));

            // Relief width, relief type and inner radius written through the faces all reach the
            // fold.
            Set(faces, "Bend Relief Width", "1");
            Set(faces, "Bend Relief Type", SheetMetalBendReliefType.Rip);
            Set(faces, "Inner Radius", "2.5");
            Assert.Equal(0.001, fold.Relief.Width, 9);
            Assert.Equal(SheetMetalBendReliefType.Rip, fold.Relief.Type);
            Assert.Equal(0.0025, fold.InnerRadius, 9);

            // With No Relief the width row shows null and a write to it is not applied, so the
            // width stays 0.001.
            Set(faces, "Bend Relief Type", SheetMetalBendReliefType.NoRelief);
            Set(faces, "Bend Relief Width", "3");
            Assert.Equal(0.001, fold.Relief.Width, 9);
            Assert.Null(TestHost.Value(faces, "Bend Relief Width"));
        }

        [Fact]
        public void NewerSubProxyAddsOneSetOfJunctionRowsToItsParent()
        {
            Document document = TestHost.Open();
            var bend = Junction(document, "Bend 1");
            var custom = new CustomText();
            // A custom Note property is registered. The check below then shows the combined proxy
            // lists it exactly once.
            ApplicationManager.Application.CustomProperties.Add(custom);
            try
            {
                var proxy = new FacesWithJunctionRows(bend.Faces);
                var converter = (TypeConverter)new VeeDieWidthStringConverter();

                Assert.Single(Rows(proxy), "Note");
                // The converter reaches the same bend table widths through the proxy's forwarded
                // ValidValues.
                Assert.Equal(new[] { "8mm", "12mm", "" }, converter.GetStandardValues(new Context(proxy)).Cast<string>());
                // Rows from this sub-proxy carry undo tags such as Change Bend Allowance.
                Assert.Equal("Change Bend Allowance", proxy.Properties.Single(p => p.Name == "Bend Allowance").UndoTag);

                Set(proxy, "Vee Die Width", "12mm");
                Set(proxy, "Bend Relief Depth", "1");
                // Setting Cut stores NoOverlap; the converter test below likewise shows Cut as No
                // Overlap.
                Set(proxy, "Junction Type", SheetMetalJunctionType.Cut);
                Assert.Equal(0.012, bend.VeeDieWidth.Value, 9);
                Assert.Equal(0.001, bend.Relief.ReliefDepth, 9);
                Assert.Equal(SheetMetalJunctionType.NoOverlap, bend.Type);
            }
            finally
            {
                ApplicationManager.Application.CustomProperties.Remove(custom);
            }
        }

        /// <summary>
        /// Custom property that always reads "text" and ignores writes. Only its name is checked.
        /// </summary>
        sealed class CustomText : ICustomProperty
        {
            public string Name { get { return "Note"; } }
            public string Category { get { return "Custom"; } }
            public bool IsReadOnly { get { return false; } }
            public bool HasEditor { get { return false; } }
            public ICollection<string> ValidValues { get { return null; } }
            public string GetValue(IEvaluation eval) { return "text"; }
            public void SetValue(IEvaluation eval, string value) { }
            public System.Windows.Forms.Control CreateEditor(ICustomPropertyEditorContext context) { return null; }
        }

        [Fact]
        public void SheetMetalEnumConvertersReadTheirTextsBothWays()
        {
            var junctionType = new SheetMetalJunctionTypeConverter();
            // The junction type converter shows Cut as No Overlap, reads Full Overlap as Filled,
            // and offers four standard values.
            Assert.Equal("No Overlap", junctionType.ConvertToString(SheetMetalJunctionType.Cut));
            Assert.Equal(SheetMetalJunctionType.Filled, junctionType.ConvertFromString("Full Overlap"));
            Assert.Equal(4, junctionType.GetStandardValues().Count);
            Assert.Equal(FlattenFormType.Outline, new SheetMetalFlattenFormTypeConverter().ConvertFromString("Outline"));
            Assert.Equal("Constant", new SheetMetalKFactorTypeTypeConverter().ConvertToString(KFactorType.Constant));
            Assert.Equal(BaselineOptions.OtherFace, new SheetMetalBaselineOptionsConverter().ConvertFromString("Other Face"));
            // The relief converter does not accept the text No Relief.
            Assert.Throws<NotSupportedException>(() => new SheetMetalBendReliefTypeConverter().ConvertFromString("No Relief"));

            // HiddenCornerReliefs is static, so it is cleared in finally. While Punch is in the
            // set, the standard values leave it out and twelve remain.
            SheetMetalManager.HiddenCornerReliefs.Add(SheetMetalCornerReliefType.Punch);
            try
            {
                var cornerRelief = new SheetMetalCornerReliefTypeConverter().GetStandardValues().Cast<SheetMetalCornerReliefType>().ToList();
                Assert.Equal(12, cornerRelief.Count);
                Assert.DoesNotContain(SheetMetalCornerReliefType.Punch, cornerRelief);
            }
            finally
            {
                SheetMetalManager.HiddenCornerReliefs.Clear();
            }
        }

        [Fact]
        public void InnerRadiusDefinitionShowsItsValueAndKindAndTravelsAsXml()
        {
            var converter = new InnerRadiusDefinitionConverter();
            var ratio = new InnerRadiusDefinitionProxy("1.5", ValueType.SheetMetalThicknessRatio);
            var context = new Context(ratio);

            // With a context, a definition displays as its value followed by its type in brackets,
            // and an absolute value displays as the value alone.
            Assert.Equal("1.5  (Thickness Ratio)", converter.ConvertTo(context, English, ratio, typeof(string)));
            Assert.Equal("2mm", converter.ConvertTo(context, English, new InnerRadiusDefinitionProxy("2mm", ValueType.Absolute), typeof(string)));
            // Without a context the definition converts to XML text, which reads back as an equal
            // definition.
            string xml = (string)converter.ConvertTo(null, English, ratio, typeof(string));
            Assert.Equal(ratio, converter.ConvertFrom(null, English, xml));
            // Malformed XML gives the shared Empty instance, and plain text given with a context
            // gives null. A definition with a null value equals Empty.
            Assert.Same(InnerRadiusDefinitionProxy.Empty, converter.ConvertFrom(null, English, "<oops"));
            Assert.Null(converter.ConvertFrom(context, English, "3"));
            Assert.Equal(InnerRadiusDefinitionProxy.Empty, new InnerRadiusDefinitionProxy(null, ValueType.Absolute));

            // Expanding a definition gives a Value part and a read-only Type part. CreateInstance
            // builds a new definition from the two part values.
            PropertyDescriptorCollection parts = converter.GetProperties(context, ratio, null);
            Assert.Equal(new[] { "Value", "Type" }, parts.Cast<PropertyDescriptor>().Select(p => p.DisplayName));
            Assert.True(parts["Type"].IsReadOnly);
            Assert.Equal("Thickness Ratio", parts["Type"].Converter.ConvertToString(parts["Type"].GetValue(ratio)));
            Assert.Equal(new InnerRadiusDefinitionProxy("4", ValueType.Absolute),
                converter.CreateInstance(context, new Hashtable { { "Value", "4" }, { "Type", ValueType.Absolute } }));
        }
    }
}
