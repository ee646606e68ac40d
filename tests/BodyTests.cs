/*
 * Drives the property-grid proxies that the panel builds for selected bodies, midsurfaces and
 * enclosures. Most tests open the test document, build one proxy over one or more named
 * evaluations and then do one of three things: read rows as text or values, write rows, or drive a
 * row's drop-down editor. Afterwards they check the model and Session.Current.History. ProxyOf,
 * Text and Edit follow the grid's own path: a Context carrying the proxy and its row, the row's
 * converter, and a UITypeEditor. The editor is given a DropDown service, which shows the editor
 * control and lets the test click it before EditValue returns. Note is an in-memory custom
 * property that the common-properties test registers with the application and removes again
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OblaLio.Api.V18.Modeler;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.GraphicsInterface;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Bodies, their materials and tessellation, midsurfaces, enclosures and geometric common properties in the panel.</summary>
    public class BodyTests
    {
        /// <summary>
        /// Looks up each name as an Evaluation in the document and asks ProxyFactory for proxies of
        /// all of them together. Single throws unless the factory returns exactly one proxy, so a
        /// call with several names yields one combined proxy whose rows reflect what the selection
        /// shares.
        /// </summary>
        static object ProxyOf(Document document, params string[] names)
        {
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        static string Text(object proxy, string name)
        {
            PropertyDescriptor row = TestHost.Row(proxy, name);
            return row.Converter.ConvertToString(new Context(proxy, row), row.GetValue(proxy));
        }

        /// <summary>Opens a row's editor as the grid does, and acts on its drop-down while it is shown.</summary>
        static object Edit(object proxy, string name, Action<Control> act)
        {
            PropertyDescriptor row = TestHost.Row(proxy, name);
            var editor = (UITypeEditor)row.GetEditor(typeof(UITypeEditor));
            return editor.EditValue(new Context(proxy, row), new DropDown(act), row.GetValue(proxy));
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Stands in for the grid's editor service. GetService returns this object only when
        /// IWindowsFormsEditorService is asked for and null for anything else. The editor calls
        /// DropDownControl from inside EditValue, so the test's action runs before the edited value
        /// is returned.
        /// </summary>
        class DropDown : IServiceProvider, IWindowsFormsEditorService
        {
            private readonly Action<Control> act;

            /// <summary>
            /// The action receives the editor's drop-down control while it is on screen.
            /// </summary>
            public DropDown(Action<Control> act)
            {
                this.act = act;
            }

            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public void DropDownControl(Control control)
            {
                // The control is put on a shown form so that its buttons are visible and enabled,
                // which Button.PerformClick needs before it raises Click. Disposing the form at
                // the end of the using block also disposes the control.
                using (var form = new Form())
                {
                    form.Controls.Add(control);
                    form.Show();
                    act(control);
                }
            }

            /// <summary>
            /// Does nothing, because disposing the form in DropDownControl already ends the
            /// drop-down.
            /// </summary>
            public void CloseDropDown()
            {
            }

            /// <summary>
            /// Shows nothing and returns DialogResult.None, so an editor that opens a modal dialog
            /// receives no choice.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                return DialogResult.None;
            }
        }

        /// <summary>
        /// A custom property backed by a dictionary keyed by evaluation. GetValue returns null for
        /// an evaluation with no entry, and SetValue adds a new entry or replaces an existing one.
        /// It has no editor and a null ValidValues.
        /// </summary>
        class Note : ICustomProperty
        {
            public Dictionary<IEvaluation, string> Values = new Dictionary<IEvaluation, string>();
            public string Name { get { return "Note"; } }
            public string Category { get { return "Add-in"; } }
            public bool IsReadOnly { get { return false; } }
            public bool HasEditor { get { return false; } }
            public ICollection<string> ValidValues { get { return null; } }
            public string GetValue(IEvaluation eval) { string value; return Values.TryGetValue(eval, out value) ? value : null; }
            public void SetValue(IEvaluation eval, string value) { Values[eval] = value; }
            public Control CreateEditor(ICustomPropertyEditorContext context) { return null; }
        }

        [Fact]
        public void BodyRowsShowWhatTheSelectedBodiesShare()
        {
            Document document = TestHost.Open();
            // In the test document the Block has tessellation level 5, style "By Layer", material
            // Steel and midside nodes Kept.
            object block = ProxyOf(document, "Body (Block)");
            Assert.Equal("5", Text(block, "BodyTessellationQuality"));
            Assert.Equal("By Layer", TestHost.Value(block, "Style"));
            Assert.Equal("Steel", Text(block, "Material Name"));
            Assert.Equal(MidsideNodesType.Kept, TestHost.Value(block, "Midside Nodes"));

            // With Block and Bracket selected together, rows whose values differ between them
            // (material and style) read as null, while the shared level 5 still shows. No
            // Thickness row is offered for these two bodies.
            object both = ProxyOf(document, "Body (Block)", "Body (Bracket)");
            Assert.Equal("5", Text(both, "BodyTessellationQuality"));
            Assert.Null(TestHost.Value(both, "Material Name"));
            Assert.Null(TestHost.Value(both, "Style"));
            Assert.Null(TestHost.Row(both, "Thickness"));
        }

        [Fact]
        public void StyleTellsAColourOfItsOwnAndAFillOtherThanShaded()
        {
            Document document = TestHost.Open();
            // Once the Block's fill is set to None, its Style text adds "By Style" after its layer
            // source. The Bracket's "By Color" comes from the document as opened.
            AppearanceHelper.SetFillStyle(TestHost.Get<NominalBody>(document, "Body (Block)"), FillStyle.None);

            Assert.Equal("By Layer, By Style", TestHost.Value(ProxyOf(document, "Body (Block)"), "Style"));
            Assert.Equal("By Color", TestHost.Value(ProxyOf(document, "Body (Bracket)"), "Style"));
        }

        [Fact]
        public void MeshRowsShowOnlyInTheMeshingMode()
        {
            Document document = TestHost.Open();
            // Unchecking the meshing mode command removes the mesh rows: Midside Nodes, which the
            // first test reads as Kept, is no longer offered.
            UICommandManager.Instance.GetUICommand("Ami.MeshingMode").Checked = false;

            Assert.Null(TestHost.Row(ProxyOf(document, "Body (Block)"), "Midside Nodes"));
        }

        [Fact]
        public void MaterialRowAppliesAMaterialAndEditsTheSharedOneInPlace()
        {
            Document document = TestHost.Open();
            var bracket = TestHost.Get<NominalBody>(document, "Body (Bracket)");
            object proxy = ProxyOf(document, "Body (Block)", bracket.Name);
            PropertyDescriptor row = TestHost.Row(proxy, "Material Name");

            // Writing the text "Water" through the row's converter applies Water to both selected
            // bodies. The history's last entry is "Change Material Properties".
            row.SetValue(proxy, row.Converter.ConvertFromString(new Context(proxy, row), "Water"));
            Assert.Equal("Water", bracket.EffectiveMaterial.Name);
            Assert.Equal("Change Material Properties", Session.Current.History.Last());

            // The row's value is a MaterialProxy. Clearing IsFluid on it and writing it back edits
            // the Water material itself, so Enclosure (Box 1), which is not selected, also reads
            // IsFluid false.
            var water = (MaterialProxy)TestHost.Value(proxy, "Material Name");
            water.IsFluid = false;
            row.SetValue(proxy, water);
            Assert.False(bracket.EffectiveMaterial.IsFluid);
            Assert.False(TestHost.Get<NominalBody>(document, "Enclosure (Box 1)").EffectiveMaterial.IsFluid);
        }

        [Fact]
        public void MaterialDropDownAddsAMaterialAndAppliesItThroughOneCommand()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            object proxy = ProxyOf(document, block.Name);

            // Inside the drop-down, newButton adds "New Material 1" and okButton accepts it.
            // EditValue then returns a MaterialProxy naming it, the Block takes it, and it joins
            // the document's list.
            object picked = Edit(proxy, "Material Name", control =>
            {
                Find<ToolStrip>(control, "toolStrip1").Items["newButton"].PerformClick();
                Find<Button>(control, "okButton").PerformClick();
            });

            Assert.Equal("New Material 1", ((MaterialProxy)picked).Material);
            Assert.Equal("New Material 1", block.EffectiveMaterial.Name);
            Assert.Contains(document.Materials.Materials, m => m.Name == "New Material 1");
            // Adding the material and applying it leave two entries, both named "Change Material
            // Properties".
            Assert.Equal(new[] { "Change Material Properties", "Change Material Properties" }, Session.Current.History);
        }

        [Fact]
        public void MaterialDropDownCancelledAppliesNothing()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, "Body (Block)");
            object value = TestHost.Value(proxy, "Material Name");

            // Cancelling after adding a material returns the original value unchanged, records no
            // history and leaves "New Material 1" out of the document's list.
            object picked = Edit(proxy, "Material Name", control =>
            {
                Find<ToolStrip>(control, "toolStrip1").Items["newButton"].PerformClick();
                Find<Button>(control, "cancelButton").PerformClick();
            });

            Assert.Equal(value, picked);
            Assert.Empty(Session.Current.History);
            Assert.DoesNotContain(document.Materials.Materials, m => m.Name == "New Material 1");
        }

        [Fact]
        public void MaterialChangesRunInOrderAndLibraryMaterialsBringTheirDensity()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            var proxy = (NominalBodyPropertiesProxy)ProxyOf(document, block.Name);
            // The changes run in list order, so each step can refer to the name the previous step
            // produced. Steel is copied as "Steel Copy 1", that copy is renamed Stainless,
            // Aluminium is deleted, and Stainless is applied to the Block. The result is Steel,
            // Water, Stainless, with the copy keeping Steel's density of 7850.
            var changes = new[]
            {
                new MaterialSelectionChange(MaterialOperation.Copy, "Steel", "Steel Copy 1"),
                new MaterialSelectionChange(MaterialOperation.Rename, "Steel Copy 1", "Stainless"),
                new MaterialSelectionChange(MaterialOperation.Delete, "Aluminium", false),
                new MaterialSelectionChange(MaterialOperation.Apply, "Stainless", false)
            };

            MaterialSelectionApplyChangesCommand.Execute(changes, document.Materials, proxy);
            Assert.Equal(new[] { "Steel", "Water", "Stainless" }, document.Materials.Materials.Select(m => m.Name));
            Assert.Equal(7850, block.EffectiveMaterial.Density);
            Assert.Equal("Stainless", block.EffectiveMaterial.Name);

            // Titanium is not in the document's list before this call. Applying it with the last
            // argument true gives the Block a density of 4500, which the test attributes to the
            // library material.
            MaterialSelectionApplyChangesCommand.Execute(new[] { new MaterialSelectionChange(MaterialOperation.Apply, "Titanium", true) }, document.Materials, proxy);
            Assert.Equal(4500, block.EffectiveMaterial.Density);
        }

        [Fact]
        public void TessellationDropDownAppliesALevelThroughItsCommand()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            object proxy = ProxyOf(document, block.Name, "Body (Bracket)");

            object applied = Edit(proxy, "BodyTessellationQuality", control =>
            {
                // The list index is the level minus one, so index 6 selects level 7. Both selected
                // bodies take level 7 through one "Change Tessellation Quality" entry, and the
                // document is marked modified.
                Find<ListBox>(control, "qualityListBox").SelectedIndex = 6;
                Find<Button>(control, "okButton").PerformClick();
            });

            Assert.Equal(7, block.Display.TessellationQuality);
            Assert.Equal(7, TestHost.Get<NominalBody>(document, "Body (Bracket)").Display.TessellationQuality);
            Assert.Equal("Change Tessellation Quality", Session.Current.History.Single());
            Assert.Equal("7", TestHost.Row(proxy, "BodyTessellationQuality").Converter.ConvertToString(applied));
            Assert.True(document.IsModified);
        }

        [Fact]
        public void TessellationDropDownCancelledAppliesNothing()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, "Body (Block)");
            object value = TestHost.Value(proxy, "BodyTessellationQuality");

            // Cancelling after choosing index 6 returns the value the row held before, and no
            // history is recorded.
            Assert.Equal(value, Edit(proxy, "BodyTessellationQuality", control =>
            {
                Find<ListBox>(control, "qualityListBox").SelectedIndex = 6;
                Find<Button>(control, "cancelButton").PerformClick();
            }));
            Assert.Empty(Session.Current.History);
        }

        [Fact]
        public void CustomTessellationEditsItsThreeTolerancesTogether()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            object proxy = ProxyOf(document, block.Name);

            Edit(proxy, "BodyTessellationQuality", control =>
            {
                // The custom level sits at index CustomTessellationQuality minus one, and choosing
                // it makes the three tolerance boxes take effect.
                Find<ListBox>(control, "qualityListBox").SelectedIndex = TessellationInfo.CustomTessellationQuality - 1;
                Find<TextBox>(control, "surfaceTolTextBox").Text = "0.02";
                Find<TextBox>(control, "normalTolTextBox").Text = "12";
                Find<TextBox>(control, "maxEdgeLengthTextBox").Text = "4";
                Find<Button>(control, "okButton").PerformClick();
            });

            // The typed lengths are scaled by 1/1000: surface tolerance 0.02 is stored as 0.00002
            // and edge length 4 as 0.004. This matches the millimetre texts these tests read
            // elsewhere. The normal tolerance of 12 stays 12 degrees, and the row then reads
            // "Custom".
            Assert.Equal(TessellationInfo.CustomTessellationQuality, block.Display.TessellationQuality);
            Assert.Equal(0.00002, block.Display.TessellationInfo.SurfaceDeviation, 12);
            Assert.Equal(12, block.Display.TessellationInfo.SurfaceAngleDeviationDegrees, 9);
            Assert.Equal(0.004, block.Display.TessellationInfo.MaximumEdgeLength, 12);
            Assert.Equal("Custom", Text(proxy, "BodyTessellationQuality"));
        }

        [Fact]
        public void TessellationSummaryMarksLevelsAndTolerancesTheBodiesDoNotShare()
        {
            Document document = TestHost.Open();
            // In the summary, -1 marks a setting that differs among the selected bodies and -2
            // marks bodies without a display. Block and Coolant differ in level, so quality is -1,
            // while the surface tolerance still reads TessellationInfo.CustomSurfaceDeviation.
            var mixed = (TessellationQualityProxy)TestHost.Value(ProxyOf(document, "Body (Block)", "Body (Coolant)"), "BodyTessellationQuality");
            Assert.Equal(-1, mixed.quality);
            Assert.Equal(TessellationInfo.CustomSurfaceDeviation, mixed.surfaceTol);

            // Block with Midsurface (Lid) gives -1 for both the surface tolerance and the maximum
            // edge length.
            var customAndPreset = (TessellationQualityProxy)TestHost.Value(ProxyOf(document, "Body (Block)", "Midsurface (Lid)"), "BodyTessellationQuality");
            Assert.Equal(-1, customAndPreset.surfaceTol);
            Assert.Equal(-1, customAndPreset.maxEdgeLength);

            // With the Block's Display set to null, the level and the normal tolerance both read
            // -2.
            TestHost.Get<NominalBody>(document, "Body (Block)").Display = null;
            var undisplayed = (TessellationQualityProxy)TestHost.Value(ProxyOf(document, "Body (Block)"), "BodyTessellationQuality");
            Assert.Equal(-2, undisplayed.quality);
            Assert.Equal(-2, undisplayed.normalTol);
        }

        [Fact]
        public void TessellationConverterShowsLevelsCustomAndNothingForMixedOrUndisplayed()
        {
            var converter = new TessellationQualityConverter();
            // A level number shows as its digits and the custom level as "Custom". The -1 and -2
            // markers show as empty text. Since no conversion from string is offered, text typed
            // into the cell is not accepted.
            Assert.Equal("10", converter.ConvertToString(new TessellationQualityProxy { quality = 10 }));
            Assert.Equal("Custom", converter.ConvertToString(new TessellationQualityProxy { quality = TessellationInfo.CustomTessellationQuality }));
            Assert.Equal("", converter.ConvertToString(new TessellationQualityProxy { quality = -1 }));
            Assert.Equal("", converter.ConvertToString(new TessellationQualityProxy { quality = -2 }));
            Assert.False(converter.CanConvertFrom(typeof(string)));
        }

        [Fact]
        public void TessellationJournalReplaysPresetsAndCustomSettingsAndRejectsOtherText()
        {
            Document document = TestHost.Open();
            var lid = TestHost.Get<NominalBody>(document, "Midsurface (Lid)");
            var proxy = (NominalBodyPropertiesProxy)ProxyOf(document, lid.Name);

            // Replaying the text "3" sets preset level 3. Replaying "3" again when the level is
            // already 3 still returns true but adds no undo action.
            Assert.True(ChangeBodyTessellationQualityCommand.Execute(proxy, "3"));
            Assert.Equal(3, lid.Display.TessellationQuality);
            int undoActions = UndoManagerBase.Instance.Actions.Count;
            Assert.True(ChangeBodyTessellationQualityCommand.Execute(proxy, "3"));
            Assert.Equal(undoActions, UndoManagerBase.Instance.Actions.Count);

            // Custom settings are replayed as XML written without a namespace. They set the custom
            // level together with the tolerances, here a normal tolerance of 20 degrees.
            string custom = XmlNoNamespaceWriter.ToXmlString(new ChangeBodyTessellationQualityCommand.CustomTessellationSettings { SurfaceTolerance = 0.001, NormalTolerance = 20, MaxEdgeLength = 0.01 });
            Assert.True(ChangeBodyTessellationQualityCommand.Execute(proxy, custom));
            Assert.Equal(TessellationInfo.CustomTessellationQuality, lid.Display.TessellationQuality);
            Assert.Equal(20, lid.Display.TessellationInfo.SurfaceAngleDeviationDegrees);

            // Text that is neither a level nor the settings XML makes Execute return false and
            // leaves the custom settings as they were.
            Assert.False(ChangeBodyTessellationQualityCommand.Execute(proxy, "fine"));
            Assert.Equal(20, lid.Display.TessellationInfo.SurfaceAngleDeviationDegrees);
        }

        [Fact]
        public void MidsurfaceRowsWriteThicknessAndOffsetOfTheSelectedSheets()
        {
            Document document = TestHost.Open();
            var lid = TestHost.Get<MidsurfaceBody>(document, "Midsurface (Lid)");
            var floor = TestHost.Get<MidsurfaceBody>(document, "Midsurface (Floor)");
            // Lid and Floor share a thickness of 2mm, and their offset types differ, so Offset
            // Type reads null.
            object proxy = ProxyOf(document, lid.Name, floor.Name);
            Assert.Equal("2mm", TestHost.Value(proxy, "Thickness"));
            Assert.Null(TestHost.Value(proxy, "Offset Type"));

            // A bare number is read in millimetres, so "3.5" is stored as 0.0035. The offset
            // "Bottom" is written to both sheets.
            TestHost.Row(proxy, "Thickness").SetValue(proxy, "3.5");
            PropertyDescriptor offset = TestHost.Row(proxy, "Offset Type");
            offset.SetValue(proxy, offset.Converter.ConvertFromString("Bottom"));

            Assert.Equal(0.0035, floor.Thickness.Value, 12);
            Assert.Equal(MidSurfaceOffsetType.Bottom, lid.BodyOffsetType);
            Assert.Equal(MidSurfaceOffsetType.Bottom, floor.BodyOffsetType);
            // Selecting a midsurface together with an ordinary body removes the Thickness row.
            Assert.Null(TestHost.Row(ProxyOf(document, lid.Name, "Body (Block)"), "Thickness"));
        }

        [Fact]
        public void ThicknessIsZeroForBlankTextAndNoneForTextThatIsNoPositiveLength()
        {
            Document document = TestHost.Open();
            var lid = TestHost.Get<MidsurfaceBody>(document, "Midsurface (Lid)");
            object proxy = ProxyOf(document, lid.Name);
            PropertyDescriptor thickness = TestHost.Row(proxy, "Thickness");

            // Blank text stores 0, and "-1" stores null. "thick" also stores null, even straight
            // after a valid "2 mm", so unreadable text does not keep the previous thickness.
            thickness.SetValue(proxy, "  ");
            Assert.Equal(0, lid.Thickness);
            thickness.SetValue(proxy, "-1");
            Assert.Null(lid.Thickness);
            thickness.SetValue(proxy, "2 mm");
            thickness.SetValue(proxy, "thick");
            Assert.Null(lid.Thickness);
        }

        [Fact]
        public void MidSurfaceOffsetConverterMapsBothWays()
        {
            // Offset types convert to and from their names, and the drop-down offers them in the
            // order Top, Middle, Bottom.
            var converter = new MidSurfaceOffsetTypeConverter();
            Assert.Equal("Middle", converter.ConvertToString(MidSurfaceOffsetType.Middle));
            Assert.Equal(MidSurfaceOffsetType.Top, converter.ConvertFromString("Top"));
            Assert.Equal(new object[] { MidSurfaceOffsetType.Top, MidSurfaceOffsetType.Middle, MidSurfaceOffsetType.Bottom }, converter.GetStandardValues().Cast<object>());
        }

        [Fact]
        public void CushionRowsWriteOneEndOfEachEnclosureAndIgnoreTextThatIsNoLength()
        {
            Document document = TestHost.Open();
            var box1 = TestHost.Get<NominalBody>(document, "Enclosure (Box 1)");
            var box2 = TestHost.Get<NominalBody>(document, "Enclosure (Box 2)");
            // Box 1 and Box 2 share a +Z cushion of 20mm.
            object proxy = ProxyOf(document, box1.Name, box2.Name);
            Assert.Equal("20mm", TestHost.Value(proxy, "Cushion +Z"));

            // "25" sets only the high Z end to 0.025, leaving the low end at 0.005. The text
            // "wide" for -X is ignored, so X.Low stays 0.01.
            TestHost.Row(proxy, "Cushion +Z").SetValue(proxy, "25");
            TestHost.Row(proxy, "Cushion -X").SetValue(proxy, "wide");

            var cushion = (BoxEnclosureCushion)box2.EnclosureAspect.Cushion;
            Assert.Equal(0.025, cushion.Z.High, 12);
            Assert.Equal(0.005, cushion.Z.Low, 12);
            Assert.Equal(0.01, cushion.X.Low, 12);
            // These two writes leave two "Regenerate Enclosure" entries.
            Assert.Equal(new[] { "Regenerate Enclosure", "Regenerate Enclosure" }, Session.Current.History);
        }

        [Fact]
        public void EnclosureTypeChangesTheShapeButNeverToOrFromACustomShape()
        {
            Document document = TestHost.Open();
            var box = TestHost.Get<NominalBody>(document, "Enclosure (Box 1)");
            object proxy = ProxyOf(document, box.Name);
            PropertyDescriptor type = TestHost.Row(proxy, "Type");

            // Choosing "Custom Shape" is refused, and the box stays a Box.
            type.SetValue(proxy, type.Converter.ConvertFromString("Custom Shape"));
            Assert.Equal(EnclosureType.Box, box.EnclosureAspect.EnclosureType);

            // Sphere is accepted. A fresh proxy is built before reading, and it offers Cushion
            // Radius, which shows 20mm.
            type.SetValue(proxy, type.Converter.ConvertFromString("Sphere"));
            Assert.Equal(EnclosureType.Sphere, box.EnclosureAspect.EnclosureType);
            Assert.Equal("20mm", TestHost.Value(ProxyOf(document, box.Name), "Cushion Radius"));

            // Once the enclosure is Custom, writing Box is refused as well. Type is then the only
            // row in the Enclosure category.
            box.EnclosureAspect.EnclosureType = EnclosureType.Custom;
            type.SetValue(proxy, EnclosureType.Box);
            Assert.Equal(EnclosureType.Custom, box.EnclosureAspect.EnclosureType);
            Assert.Equal(new[] { "Type" }, TypeDescriptor.GetProperties(ProxyOf(document, box.Name)).Cast<PropertyDescriptor>().Where(p => p.Category == "Enclosure").Select(p => p.Name));
        }

        [Fact]
        public void EnclosuresOfDifferentShapesShowNoEnclosureRows()
        {
            Document document = TestHost.Open();
            // Enclosures of different shapes get no Type row. The Cylinder alone shows a Cushion
            // Radius of 15mm.
            object proxy = ProxyOf(document, "Enclosure (Box 1)", "Enclosure (Cylinder)");

            Assert.Null(TestHost.Row(proxy, "Type"));
            Assert.Equal("15mm", TestHost.Value(ProxyOf(document, "Enclosure (Cylinder)"), "Cushion Radius"));
        }

        [Fact]
        public void EnclosureTypeConverterMapsBothWays()
        {
            var converter = new NominalBodyPropertiesProxy.EnclosureTypeConverter();
            // EnclosureType.Custom shows as "Custom Shape", while other shapes use their enum
            // names.
            Assert.Equal("Custom Shape", converter.ConvertToString(EnclosureType.Custom));
            Assert.Equal(EnclosureType.Cylinder, converter.ConvertFromString("Cylinder"));
        }

        [Fact]
        public void TopologyConvertersOfferAllModesOrOnlyNoneAndGroups()
        {
            // The shared-topology converter offers all four modes in the order None, Groups,
            // Share, Merge. The multi-body converter offers only None and Groups.
            var shared = new SharedTopologyConverter();
            Assert.Equal(new object[] { ShareTopologyType.None, ShareTopologyType.Groups, ShareTopologyType.Share, ShareTopologyType.Merge }, shared.GetStandardValues().Cast<object>());
            Assert.Equal("Merge", shared.ConvertToString(ShareTopologyType.Merge));
            Assert.Equal(ShareTopologyType.Share, shared.ConvertFromString("Share"));

            var multiBody = new MultiBodyConverter();
            Assert.Equal(new object[] { ShareTopologyType.None, ShareTopologyType.Groups }, multiBody.GetStandardValues().Cast<object>());
            Assert.Equal(ShareTopologyType.Groups, multiBody.ConvertFromString("Groups"));
        }

        [Fact]
        public void HatchSpacingKeepsTheOffsetAndRejectsSpacingsThatAreNoPositiveLength()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            var view = TestHost.Get<DrawingView>(document, "Section View");
            var section = view.CrossSectionInfoTable.Values.Single();
            // The same cosmetics (spacing 0.002 and phase 0.25) go into both hatch tables for the
            // Block, and the Block is put in the section view. Offset is the phase times the
            // spacing: 0.25 × 2mm = 0.5mm.
            section.UnversionedHatchCosmeticsTable[block] = section.VersionedHatchCosmeticsTable[block] = new HatchCosmetics(false, false, 0, 0.002, 0.25);
            block.View = view;
            object proxy = ProxyOf(document, block.Name);
            Assert.Equal("0.5mm", TestHost.Value(proxy, "Offset"));

            // Offset stays 0.5mm after a spacing of 4mm, which means the phase becomes 0.125. With
            // a spacing of 0.4mm, 0.5mm is 1.25 spacings, and the stored phase reads 0.25, the
            // fractional part.
            TestHost.Row(proxy, "Spacing").SetValue(proxy, "4");
            Assert.Equal("0.5mm", TestHost.Value(proxy, "Offset"));
            TestHost.Row(proxy, "Spacing").SetValue(proxy, "0.4");
            Assert.Equal(0.25, section.VersionedHatchCosmeticsTable[block].Phase, 9);
            // A zero spacing throws CommandException. The Bracket, which is not in the view, has
            // no Spacing row.
            Assert.Throws<CommandException>(() => TestHost.Row(proxy, "Spacing").SetValue(proxy, "0"));
            Assert.Null(TestHost.Row(ProxyOf(document, "Body (Bracket)"), "Spacing"));
        }

        [Fact]
        public void GeometricCommonPropertiesApplyToTheProxyOfTheSameBodies()
        {
            Document document = TestHost.Open();
            var note = new Note();
            var block = TestHost.Get<NominalBody>(document, "Body (Block)");
            var bracket = TestHost.Get<NominalBody>(document, "Body (Bracket)");
            // Both bodies get "cast" and the property is registered with the application. The
            // finally block removes it again so other tests do not see the extra row.
            note.Values[block] = note.Values[bracket] = "cast";
            ApplicationManager.Application.CustomProperties.Add(note);
            try
            {
                IEvaluation[] selection = { block, bracket };
                var common = ProxyFactory.CreateCommonProperties(selection).Single();
                Assert.IsType<GeometricPropertiesProxy>(common);
                var proxy = (IMultiPropertyProxy)ProxyFactory.CreateProxies(selection).Single();
                int rows = proxy.Properties.Count;

                // Applying the common properties adds exactly one row to the proxy of the same two
                // bodies, and none to the proxy of Coolant.
                common.ApplyToProxy(proxy);
                Assert.Equal(rows + 1, proxy.Properties.Count);
                var other = (IMultiPropertyProxy)ProxyOf(document, "Body (Coolant)");
                rows = other.Properties.Count;
                common.ApplyToProxy(other);
                Assert.Equal(rows, other.Properties.Count);

                // Once both bodies are deleted, CreateRefreshedCopy returns null.
                block.Delete();
                bracket.Delete();
                Assert.Null(common.CreateRefreshedCopy());
            }
            finally
            {
                ApplicationManager.Application.CustomProperties.Remove(note);
            }
        }

        [Fact]
        public void BodyWithNoMaterialOpensTheDropDownAndTakesATypedMaterial()
        {
            using (var panel = new ExampleWindow())
            {
                // Opening and closing the drop-down with no action on the Bracket, which has no
                // material, must not prevent the typed name "Steel" from then being applied.
                Edit(panel.Select("Bracket (body)"), "Material Name", control => { });
                panel.SetText("Material Name", "Steel");

                Assert.Equal("Steel", panel.Get<NominalBody>("Bracket (body)").EffectiveMaterial.Name);
                Assert.Equal("Steel", panel.Text("Material Name"));
                object material = panel.Value("Material Name");
                // The material's Density sub-row comes from the converter's properties and reads
                // "7850.00 kg/m³", with two decimals and the unit.
                Assert.Equal("7850.00 kg/m³", panel.Row("Material Name").Converter.GetProperties(panel.Context("Material Name"), material)["Density"].GetValue(material));
            }
        }
    }
}
