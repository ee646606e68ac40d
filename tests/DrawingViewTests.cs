/*
 * Drives the example's property panel the way a user does. Each test selects named objects, reads
 * a row's text or value, sets text (parsed through the row's converter) or a value, and then
 * checks the model objects and the command names in Session.Current.History. A multi-selection
 * shows a value only where all selected objects agree; otherwise Value is null. Other tests skip
 * the window: they open a document with TestHost and build proxies with
 * ProxyFactory.CreateProxies. They then read rows through TestHost or TypeDescriptor, or call the
 * converters directly. Each window is disposed by its using block, and tests that count history
 * entries expect the history to be empty when the window opens.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Example;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Drawing views, the views being placed, sections, symbols, clip views and sketch points in the example's window.</summary>
    public class DrawingViewTests
    {
        [Fact]
        public void ViewsShowCommonValuesAndEditsChangeEveryView()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Front View", "Top View");
                Assert.Equal("1:2", panel.Text("Scale"));
                // Null here means the two selected views disagree on the display style, while they
                // agree on the 1:2 scale.
                Assert.Null(panel.Value("Display Style"));
                Assert.True(panel.Row("Orientation").IsReadOnly);

                // SetText goes through the row's converter, so the text must match a label such as
                // "Hidden Line Removed" and not the enum name.
                panel.SetText("Display Style", "Hidden Line Removed");
                panel.SetText("Show View Space Annotations", "True");

                var front = panel.Get<DrawingView>("Front View");
                var top = panel.Get<DrawingView>("Top View");
                Assert.Equal(DrawingViewRenderingModes.HiddenLineRemoved, front.RenderingMode);
                Assert.Equal(DrawingViewRenderingModes.HiddenLineRemoved, top.RenderingMode);
                Assert.True(top.ShowViewSpaceAnnotations);
                Assert.Equal("Hidden Line Removed", panel.Text("Display Style"));
                // The edit of both views is recorded under this command name.
                Assert.Contains("Change View Display Style", Session.Current.History);
            }
        }

        [Fact]
        public void ScaleGoesToTheViewThatDecidesItAndTypeLinksItBackToTheSheet()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Top View");
                // The Top View's scale is decided by the Front View, so this edit lands on the
                // Front View and makes it independent of the sheet.
                panel.SetText("Scale", "1:5");

                var front = panel.Get<DrawingView>("Front View");
                Assert.Equal(ViewScaleOptions.IndependentFromSheet, front.Scaling.ScaleOption);
                Assert.Equal("1:5", panel.Text("Scale"));
                Assert.Equal("Independent from Sheet", panel.Text("Scale Type"));

                panel.SetText("Scale Type", "Linked to Sheet");
                Assert.Equal(ViewScaleOptions.LinkedToSheet, front.Scaling.ScaleOption);
                // Linking back to the sheet shows the sheet's 1:2 again instead of the 1:5 set
                // before.
                Assert.Equal("1:2", panel.Text("Scale"));

                // A scale that is no valid pair is dropped.
                panel.SetText("Scale", "0:1");
                // The option is still linked, so the "0:1" text changed nothing.
                Assert.Equal(ViewScaleOptions.LinkedToSheet, front.Scaling.ScaleOption);
            }
        }

        [Fact]
        public void OrientationTypesAndAlignmentNameTheViewTheyDependOn()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Top View");
                // Both labels name the view that the Top View depends on.
                Assert.Equal("Top View from Front View", panel.Text("Orientation Type"));
                Assert.Equal("Aligned to Front View", panel.Text("Alignment"));
                Assert.Contains("Auxiliary from Front View", panel.StandardTexts("Orientation Type"));
                Assert.Equal(new[] { "Independent", "Aligned to Front View" }, panel.StandardTexts("Alignment"));

                // Lower-case text still matches the "Auxiliary from Front View" label.
                panel.SetText("Orientation Type", "auxiliary from front view");
                panel.SetText("Alignment", "Independent");

                var top = panel.Get<DrawingView>("Top View");
                Assert.Equal(DrawingViewOrientationType.Auxiliary, top.OrientationType);
                // Choosing Independent clears the view that the Top View was aligned to.
                Assert.Null(top.Placement.SingleDeterminantView);

                // On another sheet than the view it depends on, the label names that sheet.
                panel.Select("Section View");
                Assert.Equal("Projected from Front View on 1", panel.Text("Orientation Type"));

                // A general view can only stay general and offers no alignment to another view.
                panel.Select("Front View");
                Assert.Equal(new[] { "General" }, panel.StandardTexts("Orientation Type"));
                Assert.Equal(new[] { "Independent" }, panel.StandardTexts("Alignment"));
            }
        }

        [Fact]
        public void DisplayStyleIsAnImageDropDownAndSameAsParentLinksTheView()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Front View");
                // The editor is an image drop-down whose items are keyed by rendering mode.
                var editor = Assert.IsAssignableFrom<CustomImageComboTypeEditor>(panel.Row("Display Style").GetEditor(typeof(UITypeEditor)));
                Assert.Equal(5, editor.ItemDictionary.Count);
                Assert.Equal("Same as Parent", editor.ItemDictionary[DrawingViewRenderingModes.LinkedToParent].Text);
                Assert.All(editor.ItemDictionary.Values, item => Assert.NotNull(item.Image));

                // Set passes the enum value directly; LinkedToParent turns on
                // UseParentRenderingMode and is shown as "Same as Parent".
                panel.Set("Display Style", DrawingViewRenderingModes.LinkedToParent);
                Assert.True(panel.Get<DrawingView>("Front View").UseParentRenderingMode);
                Assert.Equal("Same as Parent", panel.Text("Display Style"));
            }
        }

        [Fact]
        public void ClippingAndSectionRowsOfferWhatTheViewsAllow()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Front View");
                // A general view can only have no clipping boundary, and its Section Type row is
                // read-only.
                Assert.Equal(new[] { "None" }, panel.StandardTexts("Clipping Boundary"));
                Assert.True(panel.Row("Section Type").IsReadOnly);

                panel.Select("Detail View");
                // A detail view also offers Detail Boundary; the section view below offers Partial
                // Section but not Detail Boundary.
                Assert.Equal(new[] { "None", "Partial Section", "Detail Boundary" }, panel.StandardTexts("Clipping Boundary"));

                panel.Select("Section View");
                Assert.Equal(new[] { "None", "Partial Section" }, panel.StandardTexts("Clipping Boundary"));
                panel.SetText("Clipping Boundary", "Partial Section");
                // The "Total Section" label sets HasTotalSections on the view.
                panel.SetText("Section Type", "Total Section");

                var section = panel.Get<DrawingView>("Section View");
                Assert.Equal(ClippingBoundaryType.PartialSection, section.BoundaryType);
                Assert.True(section.HasTotalSections);
                Assert.Equal("Total Section", panel.Text("Section Type"));
            }
        }

        [Fact]
        public void ViewNameIsLockedForViewsNamedByTheirArrowAndIgnoresAnEmptyName()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Top View");
                // The Top View is named by its arrow, so its name row cannot be edited.
                Assert.True(panel.Row("View Name").IsReadOnly);

                panel.Select("Front View");
                panel.Set("View Name", "F");
                // The empty name is ignored, so "F" stays.
                panel.Set("View Name", "");
                // This row writes StructureTreeNameOverride and leaves ViewName as it is.
                panel.Set("Structure Tree Name", "Main View");

                var front = panel.Get<DrawingView>("Front View");
                Assert.Equal("F", front.ViewName);
                Assert.Equal("Main View", front.StructureTreeNameOverride);
            }
        }

        [Fact]
        public void EachEditOfAViewRunsOneCommandHoweverManyCameBefore()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Front View");
                // Five edits of the same row, one after another.
                foreach (string name in new[] { "Q1", "Q2", "Q3", "Q4", "Q5" })
                {
                    panel.Set("View Name", name);
                    // The message loop is pumped after each edit; five edits must still leave
                    // exactly five history entries, one per edit.
                    System.Windows.Forms.Application.DoEvents();
                }

                Assert.Equal(5, Session.Current.History.Count);
                Assert.Equal("Q5", panel.Get<DrawingView>("Front View").ViewName);
            }
        }

        [Fact]
        public void ProjectionRowsShowOnlyWhileNoViewIsUnableToCarryThem()
        {
            // No window here: the document is opened and proxies are built straight from its
            // objects.
            Document document = TestHost.Open();
            var top = TestHost.Get<DrawingView>(document, "Top View");
            var front = TestHost.Get<DrawingView>(document, "Front View");

            // Single() holds because one proxy is built for the whole selection.
            var onlyProjected = ProxyFactory.CreateProxies(new IEvaluation[] { top }).Single();
            // The Top View is projected, so it carries the arrow row, which reads true.
            Assert.Equal(true, TestHost.Value(onlyProjected, "Show Projection Arrow"));
            var onlyGeneral = ProxyFactory.CreateProxies(new IEvaluation[] { front }).Single();
            // For the general Front View, both projection rows are absent and Row gives null.
            Assert.Null(TestHost.Row(onlyGeneral, "Show Projection Arrow"));
            Assert.Null(TestHost.Row(onlyGeneral, "Show Projected View Label"));
        }

        [Fact]
        public void RefreshedViewProxyKeepsOnlyLiveViews()
        {
            Document document = TestHost.Open();
            var front = TestHost.Get<DrawingView>(document, "Front View");
            var top = TestHost.Get<DrawingView>(document, "Top View");
            var proxy = (IMultiPropertyProxy)ProxyFactory.CreateProxies(new IEvaluation[] { front, top }).Single();

            // While every target is alive, refreshing returns the same proxy instance.
            Assert.Same(proxy, proxy.CreateRefreshedCopy());
            top.Delete();
            // After the Top View is deleted, the copy targets only the Front View, and
            // Orientation, which was read-only for the pair, becomes editable.
            var refreshed = proxy.CreateRefreshedCopy();
            Assert.Equal(new IEvaluation[] { front }, refreshed.Targets);
            Assert.False(TestHost.Row(refreshed, "Orientation").IsReadOnly);
            front.Delete();
            // With no live target left, refreshing gives null.
            Assert.Null(refreshed.CreateRefreshedCopy());
        }

        [Fact]
        public void NewGeneralViewTakesItsRowsAndACustomScaleMakesItsOwn()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("New General View (linked scale)");
                var view = panel.Get<NewGeneralDrawingView>("New General View (linked scale)");
                // The new general view cannot be aligned, and its Orientation Type label is empty.
                Assert.True(panel.Row("Alignment").IsReadOnly);
                Assert.Equal("", panel.Text("Orientation Type"));

                // A custom scale switches the view to independent and stores the pair 1:4.
                panel.SetText("Scale", "1:4");
                Assert.Equal(ViewScaleOptions.IndependentFromSheet, view.ScaleOption);
                Assert.Equal(new ScaleValuePair(1, 4), view.Scale);

                // Back to the sheet's scale: the scale given at the start returns.
                panel.SetText("Scale Type", "Linked to Sheet");
                Assert.Equal(new ScaleValuePair(1, 1), view.Scale);
                // The "Wireframe" label maps to WireframeNoSilhouette.
                panel.SetText("Display Style", "Wireframe");
                // Orientation takes a named view object; StandardViews[2] is the one named "Top".
                panel.Set("Orientation", NamedProjectionView.StandardViews[2]);
                Assert.Equal(DrawingViewRenderingModes.WireframeNoSilhouette, view.RenderingMode);
                Assert.Equal("Top", view.NamedView.Name);
            }
        }

        [Fact]
        public void NewGeneralViewJournalsItsOrientationByName()
        {
            Document document = TestHost.Open();
            // The proxy is cast to its concrete type to reach the orientation row's converter and
            // editor.
            var proxy = (GeneralDrawingViewPropertiesProxy)ProxyFactory.CreateProxies(new IEvaluation[] { TestHost.Get<NewGeneralDrawingView>(document, "New General View") }).Single();
            var converter = proxy.OrientationModePropertyData.ComplexConverter;
            var saved = TestHost.Get<Part>(document, "Housing").NamedViews[0];

            // The text written is the second constructor argument, "MountingSide", not the shown
            // "Mounting Side (copy)".
            Assert.Equal("MountingSide", converter.ConvertToString(new NamedProjectionView("Mounting Side (copy)", "MountingSide")));
            // Reading the name back gives the Housing part's saved view instance itself.
            Assert.Same(saved, converter.ConvertFromString("MountingSide"));
            // An unknown name, or a plain string instead of a view, throws KeyNotFoundException
            // rather than giving null.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => converter.ConvertFromString("Underside"));
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => converter.ConvertToString("Front"));
            // The saved view is one of the drop-down's items.
            Assert.Contains(saved, proxy.OrientationUIEditor.ItemDictionary.Keys);
        }

        [Fact]
        public void NewProjectedViewShowsItsParentsScaleAndChangesOnlyItsDisplay()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("New Projected View (right of A)");
                // The projected view shows its parent's 1:2 scale and a "Right" orientation.
                Assert.Equal("1:2", panel.Text("Scale"));
                Assert.Equal("Right", panel.Text("Orientation"));
                Assert.Equal(DrawingViewAlignmentType.Projected, panel.Value("Alignment"));
                // Every structural row is read-only; only display rows such as Display Style stay
                // editable.
                Assert.True(new[] { "Scale", "Scale Type", "Orientation", "Alignment", "Section Type", "Clipping Boundary" }.All(name => panel.Row(name).IsReadOnly));

                panel.SetText("Display Style", "Hidden Line");
                Assert.Equal(DrawingViewRenderingModes.HiddenLine, panel.Get<NewProjectedDrawingView>("New Projected View (right of A)").RenderingMode);
            }
        }

        [Fact]
        public void SectionArrowsShowTheirGridDescriptionWhereTheyCan()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Section Arrow A-A", "Section Arrow B-B");
                // The two arrows have different labels, so the shared value is null.
                Assert.Null(panel.Value("Description Label"));

                panel.Set("Description Label", "Z");
                // Both arrows suit the grid description, so both take the flag.
                panel.SetText("Show Car Grid Description", "True");

                var a = panel.Get<CrossSectionArrow>("Section Arrow A-A");
                var b = panel.Get<CrossSectionArrow>("Section Arrow B-B");
                Assert.Equal("Z", b.CarGridDescriptionLabel);
                Assert.True(a.ShowCarGridDescription && b.ShowCarGridDescription);

                // An arrow that neither refers to a description nor suits one is left as it is.
                b.ShowCarGridDescription = false;
                // B now neither shows nor suits a description, so the True below leaves it false.
                b.IsSuitableForCarGridDescription = false;
                panel.Select("Section Arrow B-B");
                panel.SetText("Show Car Grid Description", "True");
                Assert.False(b.ShowCarGridDescription);
            }
        }

        [Fact]
        public void HatchEditsKeepTheOtherSettingsOfEveryIntersection()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Body Intersection (housing)", "Body Intersection (bushing)");
                // Both intersections agree on a 0.5 mm offset, and no Depth row is offered for
                // this pair.
                Assert.Equal("0.5mm", panel.Text("Offset"));
                Assert.Null(panel.Row("Depth"));

                // A new spacing keeps the offset a length; an offset past the spacing wraps.
                panel.Set("Spacing", "4");
                // The offset stays 0.5 mm as a length, so the stored phase is recomputed against
                // the new spacing.
                Assert.Equal("0.5mm", panel.Text("Offset"));
                panel.Set("Offset", "5");
                // An offset of 5 with a spacing of 4 wraps to 5 - 4 = 1 mm.
                Assert.Equal("1mm", panel.Text("Offset"));

                panel.SetText("Fill Style", "None");
                panel.SetText("Exclude from Sectioning", "Yes");
                var hatch = panel.Get<CrossSectionBodyIntersection>("Body Intersection (bushing)").HatchCosmetics;
                // Fill Style None sets IgnoreHatchLines, and Exclude from Sectioning Yes sets
                // Exclude.
                Assert.True(hatch.Exclude && hatch.IgnoreHatchLines);
                Assert.Equal(0.004, hatch.Spacing, 9);
                // Millimetre text is stored in metres (4 gives 0.004), and the phase is offset
                // over spacing: 1 mm / 4 mm = 0.25.
                Assert.Equal(0.25, hatch.Phase, 9);

                // Hatch lines a solid fill ignores are read-only.
                panel.Select("Body Intersection (housing)");
                Assert.True(panel.Row("Angle").IsReadOnly);
            }
        }

        [Fact]
        public void InvalidHatchTextFailsTheCommandAndChangesNothing()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Body Intersection (broken out)");
                var intersection = panel.Get<CrossSectionBodyIntersection>("Body Intersection (broken out)");
                IHatchCosmetics before = intersection.HatchCosmetics;

                // Neither text parses as a number.
                panel.Set("Angle", "steep");
                panel.Set("Depth", "deep");

                // The same instance, so the hatch settings were not replaced.
                Assert.Same(before, intersection.HatchCosmetics);
                Assert.Equal("4mm", panel.Text("Depth"));
                Assert.Empty(Session.Current.History);
                // A failed edit records no command and leaves the InvalidProperty resource as the
                // key of the last status message.
                Assert.Equal(Properties.Resources.InvalidProperty, Session.Current.StatusQueue.Messages.Last().Key);

                panel.Set("Angle", "30");
                panel.Set("Depth", "2.5");
                // The angle is typed in degrees and stored in radians: 30 gives π/6.
                Assert.Equal(Math.PI / 6, intersection.HatchCosmetics.Angle, 9);
                Assert.Equal("2.5mm", panel.Text("Depth"));
            }
        }

        [Fact]
        public void PlanarSectionsAreRenamedButNotToAnEmptyName()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Section A-A");
                // The empty name is refused and the old name stays.
                panel.Set("Section Name", "");
                Assert.Equal("Section A-A", panel.Text("Section Name"));

                panel.Set("Section Name", "Section C-C");
                // The section is found under its new name.
                Assert.Equal("Section C-C", panel.Get<PlanarCrossSection>("Section C-C").Name);
            }
        }

        [Fact]
        public void ClipVolumeRowsEditTheActiveWindow()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Clip View Sphere 1", "Clip View Sphere 2");
                // Both spheres share one center, shown as three millimetre coordinates.
                Assert.Equal("0mm, 0mm, 0mm", panel.Text("Center"));

                InteractionWindow window = InteractionWindow.ActiveWindow;
                // Two coordinates are rejected: the origin stays at 0 and the clip view is not
                // selected.
                panel.Set("Center", "10, 5");
                Assert.Equal(0, window.ClipViewFrame.Origin.X);
                Assert.False(window.IsClipViewSelected);

                // Three coordinates are accepted; 10 and 5 mm become 0.01 and 0.005 m, and a
                // radius of 80 becomes 0.08 m.
                panel.Set("Center", "10, 5, 0");
                panel.Set("Radius", "80");
                panel.SetText("Shape", "Box");
                // The window changes are checked only after the message loop has run.
                System.Windows.Forms.Application.DoEvents();

                Assert.Equal(0.01, window.ClipViewFrame.Origin.X, 9);
                Assert.Equal(0.005, window.ClipViewFrame.Origin.Y, 9);
                Assert.Equal(0.08, window.ClipViewRadius, 9);
                Assert.Equal(ClipViewShape.Box, window.ClipViewShape);
                Assert.True(window.IsClipViewSelected);
                // The center and radius edits are recorded under separate command names.
                Assert.Contains("Edit Clip Volume Center", Session.Current.History);
                Assert.Contains("Resize Clip Volume", Session.Current.History);
            }
        }

        [Fact]
        public void ClipSelectionIsAUserSettingThatRedrawsOnlyWhenItChanges()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Clip View Sphere 1");
                // Counts scene updates to show that a redraw happens only when the setting really
                // changes.
                int redraws = InteractionWindow.ActiveWindow.SceneUpdates;
                try
                {
                    panel.SetText("Clip Selection", "Yes");
                    int afterChange = InteractionWindow.ActiveWindow.SceneUpdates;
                    panel.SetText("Clip Selection", "Yes");
                    Assert.True(UserSettings.Default.ClipViewClipSelection);
                    Assert.Equal("Yes", panel.Text("Clip Selection"));
                    // The first "Yes" redraws once, and the repeated "Yes" adds no redraw.
                    Assert.Equal(redraws + 1, afterChange);
                    Assert.Equal(afterChange, InteractionWindow.ActiveWindow.SceneUpdates);
                }
                finally
                {
                    // UserSettings.Default outlives this window, so the setting is put back even
                    // when an assert fails.
                    UserSettings.Default.ClipViewClipSelection = false;
                }
            }
        }

        [Fact]
        public void BlockRowsChangeTheSymbolsAndAnEmptyRulerHeightResetsIt()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Block (weld symbol)", "Block (surface symbol)");
                Assert.NotNull(panel.Row("Use Original Color"));
                // Both blocks share a ruler text height of 3.5 mm.
                Assert.Equal("3.5mm", panel.Text("Ruler Text Height"));

                panel.SetText("Space", "View Space");
                panel.Set("Ruler Text Height", "5");
                var weld = panel.Get<Block>("Block (weld symbol)");
                Assert.Equal(CosmeticSpaceType.ViewSpace, weld.CosmeticSpace);
                // 5 mm is stored as 0.005 m.
                Assert.Equal(0.005, weld.RulerTextHeight, 9);

                panel.Set("Ruler Text Height", "0");
                // Zero is ignored, so the height stays 0.005 m.
                Assert.Equal(0.005, weld.RulerTextHeight, 9);
                panel.Set("Ruler Text Height", "");
                // Empty text resets the height to 0.0035 m, the 3.5 mm shown before.
                Assert.Equal(0.0035, weld.RulerTextHeight, 9);
            }
        }

        [Fact]
        public void SymbolInstanceSpaceIsTextWithSameAsOriginalAndScaleMustBePositive()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Weld Symbol 1", "Weld Symbol 2");
                // The two instances differ in space, so the value is null.
                Assert.Null(panel.Value("Space"));
                var editor = (EditableComboBoxTypeEditor)panel.Row("Space").GetEditor(typeof(UITypeEditor));
                // The list offers three texts, with Same as Original first.
                Assert.Equal(new[] { "Same as Original", "View Space", "Model Space" }, editor.ListBox.Items.Cast<string>());

                panel.Set("Space", "model space");
                // Lower-case input is matched and shown as the listed text.
                Assert.Equal("Model Space", panel.Text("Space"));
                panel.Set("Space", "Default");
                // "Default", which is not a listed text, clears the override to null.
                Assert.Null(panel.Get<BlockInstance>("Weld Symbol 2").OverrideCosmeticSpace);

                // A zero scale and a non-numeric rotation are both refused, so the rotation stays
                // 0 and only 1.5 is applied.
                panel.Set("Scale", "0");
                panel.Set("Rotation", "sideways");
                panel.Set("Scale", "1.5");
                var second = panel.Get<BlockInstance>("Weld Symbol 2");
                Assert.Equal(1.5, second.Scale);
                Assert.Equal(0, second.Rotation);
            }
        }

        [Fact]
        public void FlippedAttachmentShowsOnlyForInstancesOnADatumAndTogglesThem()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Weld Symbol 2");
                // Weld Symbol 2 does not get the Flipped Attachment row.
                Assert.Null(panel.Row("Flipped Attachment"));

                panel.Select("Weld Symbol 1");
                panel.SetText("Flipped Attachment", "True");
                var frame = panel.Get<BlockInstance>("Weld Symbol 1").EvaluatedFrame;
                // The flag is written to ReverseFlip on the instance's evaluated frame.
                Assert.Equal(true, frame.ReverseFlip);
                Assert.Equal("True", panel.Text("Flipped Attachment"));

                object both = ProxyFactory.CreateProxies(new[] { panel.Get<BlockInstance>("Weld Symbol 2"), panel.Get<BlockInstance>("Weld Symbol 1") }).Single();
                // With Weld Symbol 2 also selected, the row is still there, and writing false
                // clears the flip on Weld Symbol 1.
                TestHost.Row(both, "Flipped Attachment").SetValue(both, false);
                Assert.Equal(false, panel.Get<BlockInstance>("Weld Symbol 1").EvaluatedFrame.ReverseFlip);
            }
        }

        [Fact]
        public void BreakHandlesChangeAngleAndDepth()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Break Line Handle 1", "Break Line Handle 2");
                // The angle is shown in degrees; 45 is stored as π/4 radians.
                Assert.Equal("90°", panel.Text("Angle"));
                panel.Set("Angle", "45");
                Assert.Equal(Math.PI / 4, panel.Get<BrokenViewCutHandle>("Break Line Handle 2").Angle, 9);

                panel.Select("Broken-Out Boundary Handle 1", "Broken-Out Boundary Handle 2");
                // The two boundary handles differ in depth, so the value is null.
                Assert.Null(panel.Value("Depth"));
                panel.Set("Depth", "-3");
                Assert.Equal("-3mm", panel.Text("Depth"));
                // A negative depth is accepted: -3 mm is stored as -0.003 m.
                Assert.Equal(-0.003, panel.Get<BrokenOutBoundaryHandle>("Broken-Out Boundary Handle 1").Depth, 9);
            }
        }

        [Fact]
        public void CurvePointsOfASolvedSketchShowWhatTheyStillNeed()
        {
            Document document = TestHost.Open();
            var start = ProxyFactory.CreateProxies(new IEvaluation[] { TestHost.Get<CurvePoint>(document, "Sketch Line Start") }).Single();
            var end = ProxyFactory.CreateProxies(new IEvaluation[] { TestHost.Get<CurvePoint>(document, "Sketch Line End") }).Single();

            // The start point's proxy has exactly one row: its display name reports the degrees of
            // freedom left and its category is "Constraints Needed"; the end point's proxy has no
            // rows.
            PropertyDescriptor row = TypeDescriptor.GetProperties(start).Cast<PropertyDescriptor>().Single();
            Assert.Equal("Degrees of freedom: 2", row.DisplayName);
            Assert.Equal("Constraints Needed", row.Category);
            Assert.Empty(TypeDescriptor.GetProperties(end));
        }

        [Fact]
        public void FaceCurvesArePeriodicThroughTheSketchOnSolidTool()
        {
            using (var panel = new ExampleWindow())
            {
                panel.Select("Face Curve 1", "Face Curve 2");
                // Both curves agree that they are not periodic.
                Assert.Equal("False", panel.Text("Periodic"));
                panel.SetText("Periodic", "True");
                Assert.True(panel.Get<FaceCurve>("Face Curve 1").Periodic);

                InteractionWindow.ActiveWindow.ActiveTool = null;
                // With the active tool cleared, the row reads false again although the curve was
                // set periodic above, so this row depends on the active tool.
                Assert.Equal(false, panel.Value("Periodic"));
            }
        }

        [Fact]
        public void ConvertersTurnValuesIntoTheirTextsAndBack()
        {
            var scale = new ViewScaleOptionsConverter();
            Assert.Equal("Linked to Sheet", scale.ConvertToString(ViewScaleOptions.LinkedToSheet));
            // The label maps to ViewScaleOptions.Independent.
            Assert.Equal(ViewScaleOptions.Independent, scale.ConvertFromString("Independent from Sheet"));

            var space = new CosmeticSpaceTypeConverter();
            Assert.Equal("View Space", space.ConvertToString(CosmeticSpaceType.ViewSpace));
            Assert.Equal(CosmeticSpaceType.ModelSpace, space.ConvertFromString("Model Space"));
            Assert.Equal("Model Space", CosmeticSpaceTypeConverter.ModelSpaceString);

            var shape = new ClipViewShapeTypeConverter();
            Assert.Equal(ClipViewShape.Box, shape.ConvertFromString("Box"));
            // The standard values list Sphere before Box.
            Assert.Equal(new object[] { ClipViewShape.Sphere, ClipViewShape.Box }, shape.GetStandardValues().Cast<object>());

            var modes = new DrawingViewRenderingModesConverter();
            Assert.Equal("Wireframe", modes.ConvertToString(DrawingViewRenderingModes.WireframeNoSilhouette));
            // An unknown label throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => modes.ConvertFromString("Realistic"));
        }

        [Fact]
        public void OrientationAndAlignmentConvertersWorkWithoutAViewToo()
        {
            // The converters come from the Holder type's descriptors, so no drawing view exists
            // behind them.
            var orientation = TypeDescriptor.GetProperties(typeof(Holder))["Orientation"].Converter;
            var alignment = TypeDescriptor.GetProperties(typeof(Holder))["Alignment"].Converter;

            // Nine orientation values are offered, and None is shown as empty text.
            Assert.Equal(9, orientation.GetStandardValues().Count);
            Assert.Equal("Detail", orientation.ConvertToString(DrawingViewOrientationType.Detailed));
            Assert.Equal("", orientation.ConvertToString(DrawingViewOrientationType.None));
            // Surrounding spaces are trimmed before matching.
            Assert.Equal(DrawingViewOrientationType.Linked, orientation.ConvertFromString("  Linked "));
            Assert.Equal(new object[] { DrawingViewAlignmentType.Independent, DrawingViewAlignmentType.Aligned }, alignment.GetStandardValues().Cast<object>());
            // Blank text matches no alignment and throws.
            Assert.Throws<NotSupportedException>(() => alignment.ConvertFromString(" "));
        }

        /// <summary>Rows of the two drawing-view enums, to get their converters as the grid does.</summary>
        private class Holder
        {
            /// <summary>
            /// The converter is named by an assembly-qualified type name string, so it is resolved
            /// when the converter is first asked for.
            /// </summary>
            [TypeConverter("OblaLio.DrawingViewOrientationTypeConverter, PropertyPanel")]
            public DrawingViewOrientationType Orientation { get; set; }

            [TypeConverter("OblaLio.DrawingViewAlignmentTypeConverter, PropertyPanel")]
            public DrawingViewAlignmentType Alignment { get; set; }
        }
    }
}
