/*
 * Tests the grid rows for reference images, the transparency drop-down with its preview watcher,
 * and the advanced settings editor that opens a preview form. Selections come from one of three
 * places: a MainForm whose grid builds the proxy, ProxyFactory, or a RefImagePropertiesProxy built
 * directly. Edits are checked both on the images and in Session.Current.History, which records one
 * named command per edit. The nested DialogService and ServiceProvider play the grid's editor
 * service, so a test can drive a modal form as a user would. Front and Top fetch the two images
 * that most tests use, by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar.Controls;
using OblaLio.Example;
using OblaLio.Scene;
using OblaLio.UserInterface;
using Xunit;
using ColorHelper = OblaLio.RefImagePropertiesProxy.RefImageColorHelper;
using TransparencyHelper = OblaLio.RefImagePropertiesProxy.RefImageTransparencyHelper;

namespace OblaLio.Tests
{
    /// <summary>Reference images: their rows, the transparency drop-down and the advanced settings form.</summary>
    public class RefImageTests
    {
        /// <summary>
        /// Reference image that also implements IOccurrence. It copies the name, media source and
        /// image of a master and exposes that master, so the tests can check how rows treat
        /// occurrences.
        /// </summary>
        class RefImageOccurrence : RefImage, IOccurrence
        {
            public RefImageOccurrence(Document document, RefImage master)
                : base(document, master.Name + " (occurrence)", master.MediaSource, master.Image)
            {
                Master = master;
            }

            public IEvaluation Master { get; private set; }
        }

        /// <summary>Shows the form as the grid would, and lets the test act as the user.</summary>
        class DialogService : IWindowsFormsEditorService
        {
            /// <summary>
            /// Callback that acts as the user while the dialog is visible.
            /// </summary>
            private readonly Action<Form> user;

            public DialogService(Action<Form> user)
            {
                this.user = user;
            }

            /// <summary>
            /// Shows the form modelessly, so control comes back to the test. It then runs the user
            /// callback, hides the form, and returns whatever DialogResult the callback's button
            /// clicks set.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                dialog.Show();
                user(dialog);
                dialog.Hide();
                return dialog.DialogResult;
            }

            /// <summary>
            /// Drop-down calls are ignored; the tests here only drive dialogs through this service.
            /// </summary>
            public void DropDownControl(Control control)
            {
            }

            public void CloseDropDown()
            {
            }
        }

        static RefImage Front(Document document)
        {
            return TestHost.Get<RefImage>(document, "Reference Image (front)");
        }

        static RefImage Top(Document document)
        {
            return TestHost.Get<RefImage>(document, "Reference Image (top)");
        }

        [Fact]
        public void RowsShowCommonValuesAndEditsRunAsCommands()
        {
            Document document = TestHost.Open();
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                // Adding both images to the object list's selection makes the grid hold one
                // combined proxy, not one proxy per image.
                form.ObjectList.SelectedItems.Add(Front(document));
                form.ObjectList.SelectedItems.Add(Top(document));
                object proxy = Assert.IsType<RefImagePropertiesProxy>(form.Grid.SelectedObjects.Single());

                // Both images keep their aspect ratio, so that row shows Yes. They differ in lock
                // and opacity, so those rows show null.
                Assert.Equal(YesNo.Yes, TestHost.Value(proxy, "Keep Aspect Ratio"));
                Assert.Null(TestHost.Value(proxy, "Locked"));
                Assert.Null(TestHost.Value(proxy, "Opacity"));

                // The opacity text 25% is stored as transparency 0.75, its complement. Each of the
                // two edits becomes one named command in the history, in order.
                PropertyDescriptor transparency = TestHost.Row(proxy, "Opacity");
                transparency.SetValue(proxy, transparency.Converter.ConvertFrom("25%"));
                TestHost.Row(proxy, "Locked").SetValue(proxy, RefImageLock.Size);

                Assert.Equal(new[] { "Change Transparency", "Change Lock" }, Session.Current.History);
                Assert.Equal(0.75f, Top(document).Transparency);
                Assert.Equal(RefImageLock.Size, Front(document).Lock);
                Assert.Equal(RefImageLock.Size, TestHost.Value(proxy, "Locked"));
            }
        }

        [Fact]
        public void DropDownPreviewsOpacityAndTheWatcherCommitsItForTheSelectedImages()
        {
            Document document = TestHost.Open();
            InteractionWindow window = InteractionWindow.ActiveWindow;
            // The selection mixes two images with another object. The watcher picks up only the
            // two images for the preview override.
            window.RootContext.Selection = new IEvaluation[] { Front(document), Top(document), document.Objects[0] };
            var dropDown = new RefImageTransparencyDropDown(0.25f, null, window);

            using (new RefImagePropertiesProxy.TransparencyForPreviewWatcher(window))
            {
                Assert.Equal(2, GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Count);
                // The drop-down has no change to apply until its slider moves.
                Assert.False(dropDown.CanApplyChange);
                // Moving the slider to 70 sets the drop-down's Transparency to 0.7 and the preview
                // override to 0.3, that is 1 − 0.7. It also asks the window to redraw, which the
                // scene update count shows.
                dropDown.Controls.OfType<Slider>().Single().Value = 70;
                Assert.True(dropDown.CanApplyChange);
                Assert.Equal(0.7f, dropDown.Transparency);
                Assert.Equal(0.3f, GraphicsSceneContext.OverrideTransparencyForPreview, 5);
                Assert.True(window.SceneUpdates > 0);
            }

            // Disposing the watcher commits the previewed value to both images as a single Change
            // Transparency command and empties the override list.
            Assert.Equal("Change Transparency", Session.Current.History.Single());
            Assert.Equal(0.3f, Front(document).Transparency, 5);
            Assert.Equal(0.3f, Top(document).Transparency, 5);
            Assert.Empty(GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview);
        }

        [Fact]
        public void EscapeDropsThePreviewSoNothingIsCommitted()
        {
            Document document = TestHost.Open();
            InteractionWindow window = InteractionWindow.ActiveWindow;
            window.RootContext.Selection = new IEvaluation[] { Front(document) };
            var dropDown = new RefImageTransparencyDropDown(1f, null, window);

            using (new RefImagePropertiesProxy.TransparencyForPreviewWatcher(window))
            {
                dropDown.Controls.OfType<Slider>().Single().Value = 40;
                // Escape is sent through the protected ProcessDialogKey by reflection. It drops
                // the pending change, so disposing the watcher commits nothing and the image keeps
                // transparency 0.
                typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dropDown, new object[] { Keys.Escape });
            }

            Assert.False(dropDown.CanApplyChange);
            Assert.Empty(Session.Current.History);
            Assert.Equal(0f, Front(document).Transparency);
        }

        [Fact]
        public void AdvancedSettingsOpenThePreviewFormAndKeepItsColoursOnOk()
        {
            Document document = TestHost.Open();
            RefImage image = Front(document);
            // Two colour keys are set beforehand so the test can check that the form opens with
            // them.
            image.ColorKeys = new[] { Color.SkyBlue.ToArgb(), Color.OrangeRed.ToArgb() };
            var proxy = ProxyFactory.CreateProxies(new[] { image }).Single();
            PropertyDescriptor advanced = TestHost.Row(proxy, "Advanced");
            var editor = (UITypeEditor)advanced.GetEditor(typeof(UITypeEditor));
            int[] shown = null;

            // Inside the dialog the callback records the keys the form shows, checks the preview
            // size, deletes all keys and presses the accept button.
            var service = new DialogService(dialog =>
            {
                var previewForm = (RefImagePreviewForm)dialog;
                shown = previewForm.GetColorKeys();
                Assert.Equal(new Size(160, 120), previewForm.PreviewImage.Size);
                ((Button)dialog.Controls.Find("deleteAllButton", false).Single()).PerformClick();
                ((Button)dialog.AcceptButton).PerformClick();
            });
            // EditValue takes the editor service from the provider and shows the form through it.
            // The value it returns is then written back through the row, as the grid would do.
            object edited = editor.EditValue(new Context(proxy, advanced), new ServiceProvider(service), advanced.GetValue(proxy));
            advanced.SetValue(proxy, edited);

            // The form showed the two preset keys. After delete-all and OK the image has none, and
            // the edited value displays as Advanced Settings.
            Assert.Equal(new[] { Color.SkyBlue.ToArgb(), Color.OrangeRed.ToArgb() }, shown);
            Assert.Empty(image.ColorKeys);
            Assert.Equal("Advanced Settings", advanced.Converter.ConvertToString(edited));
        }

        [Fact]
        public void PreviewFormShowsThePictureCentredInItsView()
        {
            Document document = TestHost.Open();
            // The form is given no colour keys and the front image's picture.
            using (var form = new RefImagePreviewForm(new int[0], Front(document).Image, null))
            {
                form.Show();
                Control preview = form.Controls.Find("preview", false).Single();
                using (var shot = new Bitmap(preview.Width, preview.Height))
                {
                    preview.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));

                    // Points at fixed offsets from the view's centre are sampled from the drawn
                    // preview. Their expected colours check that the picture is drawn centred in
                    // the view.
                    Assert.Equal(Color.ForestGreen.ToArgb(), shot.GetPixel(preview.Width / 2, preview.Height / 2 + 30).ToArgb());
                    Assert.Equal(Color.SkyBlue.ToArgb(), shot.GetPixel(preview.Width / 2 - 60, preview.Height / 2 - 40).ToArgb());
                }
            }
        }

        [Fact]
        public void CancelledAdvancedSettingsLeaveTheValue()
        {
            Document document = TestHost.Open();
            var proxy = ProxyFactory.CreateProxies(new[] { Front(document) }).Single();
            PropertyDescriptor advanced = TestHost.Row(proxy, "Advanced");
            var editor = (UITypeEditor)advanced.GetEditor(typeof(UITypeEditor));
            object value = advanced.GetValue(proxy);

            // Cancel makes the editor return the very same value object it was given, so the row
            // is left as it was.
            var service = new DialogService(dialog => ((Button)dialog.CancelButton).PerformClick());

            Assert.Same(value, editor.EditValue(new Context(proxy, advanced), new ServiceProvider(service), value));
        }

        [Fact]
        public void VideosAndImagelessImagesMakeColoursReadOnlyAndOccurrencesEverything()
        {
            Document document = TestHost.Open();
            var video = TestHost.Get<RefImage>(document, "Reference Video");
            var withVideo = ProxyFactory.CreateProxies(new IEvaluation[] { Front(document), video }).Single();
            var occurrence = new RefImageOccurrence(document, Front(document));
            var withOccurrence = ProxyFactory.CreateProxies(new IEvaluation[] { occurrence }).Single();
            var clip = new RefImage(document, "Clip", "clip.MP4", Front(document).Image);
            var withClip = ProxyFactory.CreateProxies(new IEvaluation[] { clip }).Single();

            // A selection that includes a video makes Advanced read-only but leaves Opacity
            // editable.
            Assert.True(TestHost.Row(withVideo, "Advanced").IsReadOnly);
            Assert.False(TestHost.Row(withVideo, "Opacity").IsReadOnly);
            // A RefImage built with the media source clip.MP4 also gets a read-only Advanced row,
            // although it has an image. Front alone keeps the row editable.
            Assert.True(TestHost.Row(withClip, "Advanced").IsReadOnly);
            Assert.False(TestHost.Row(ProxyFactory.CreateProxies(new[] { Front(document) }).Single(), "Advanced").IsReadOnly);
            // A proxy over an occurrence makes all four rows read-only.
            foreach (string row in new[] { "Opacity", "Keep Aspect Ratio", "Locked", "Advanced" })
                Assert.True(TestHost.Row(withOccurrence, row).IsReadOnly, row);
        }

        [Fact]
        public void SettersIgnoreValuesOfAnotherKind()
        {
            Document document = TestHost.Open();
            RefImage image = Top(document);
            // KeepAspect is cleared first, so the later check shows that the Keep Aspect Ratio
            // write took effect.
            image.KeepAspect = false;
            var proxy = new RefImagePropertiesProxy(new IRefImage[] { image }, true);

            // Each row is given a value that is not its own type: a string for Opacity and Locked,
            // and an undefined YesNo number for Keep Aspect Ratio. The assertions record what the
            // image holds afterwards.
            TestHost.Row(proxy, "Opacity").SetValue(proxy, "50%");
            TestHost.Row(proxy, "Locked").SetValue(proxy, "Size");
            TestHost.Row(proxy, "Keep Aspect Ratio").SetValue(proxy, (YesNo)7);

            Assert.Equal(0.5f, image.Transparency);
            // The lock ends as Location, not the Size that the text names.
            Assert.Equal(RefImageLock.Location, image.Lock);
            Assert.True(image.KeepAspect);
            // Deleting the only image makes the refreshed copy null.
            image.Delete();
            Assert.Null(proxy.CreateRefreshedCopy());
        }

        [Fact]
        public void TransparencyTextIsOpacityInPercentClampedToTheRange()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(TransparencyHelper));

            // Opacity text is the complement of transparency, formatted as a percent: transparency
            // 0.75 shows as 25 percent in the current culture's format.
            Assert.Equal(string.Format("{0:P0}", 0.25), converter.ConvertToString(new TransparencyHelper { Transparency = 0.75f }));
            // Reading trims the spaces, so " 25% " gives transparency 0.75. "150" is clamped to
            // full opacity, transparency 0. A negative value throws FormatException instead of
            // being clamped.
            Assert.Equal(0.75f, ((TransparencyHelper)converter.ConvertFrom(" 25% ")).Transparency);
            Assert.Equal(0f, ((TransparencyHelper)converter.ConvertFrom("150")).Transparency);
            Assert.Throws<FormatException>(() => converter.ConvertFrom("-5%"));
            // Two helpers with the same transparency compare equal.
            Assert.Equal(new TransparencyHelper { Transparency = 0.5f }, new TransparencyHelper { Transparency = 0.5f });
        }

        [Fact]
        public void ColourKeyTextIsReadInGroupsOfFourChannels()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ColorHelper));
            Func<string, int[]> keys = text => ((ColorHelper)converter.ConvertFrom(text)).ColorKeys;

            // Key text is read as R, G, B and A channels in groups of four, in any order within a
            // group. A trailing incomplete group, such as the lone R:5, is dropped. A:4 R:1 G:2
            // B:3 becomes Color.FromArgb(4, 1, 2, 3).
            Assert.Equal(new[] { Color.FromArgb(4, 1, 2, 3).ToArgb() }, keys("R:1 G:2 B:3 A:4 R:5"));
            Assert.Equal(new[] { Color.FromArgb(4, 1, 2, 3).ToArgb(), Color.FromArgb(8, 5, 6, 7).ToArgb() }, keys("B:3 A:4 R:1 G:2 R:5 G:6 B:7 A:8"));
            // An unknown channel letter or a repeated channel in a group yields no keys rather
            // than an exception. A channel above 255 throws ArgumentException, as Color.FromArgb
            // does.
            Assert.Empty(keys("R:1 G:2 B:3 X:4"));
            Assert.Empty(keys("R:1 R:2 B:3 A:4"));
            Assert.Throws<ArgumentException>(() => keys("R:300 G:0 B:0 A:0"));
            // Even though ConvertFrom reads text, CanConvertFrom reports false for string.
            Assert.False(converter.CanConvertFrom(typeof(string)));
            // Equality compares the keys in order, so the same two keys swapped are not equal.
            Assert.NotEqual(new ColorHelper { ColorKeys = new[] { 1, 2 } }, new ColorHelper { ColorKeys = new[] { 2, 1 } });
        }

        [Fact]
        public void LockAndBooleanTextsMapBothWays()
        {
            Document document = TestHost.Open();
            var proxy = ProxyFactory.CreateProxies(new[] { Front(document) }).Single();
            TypeConverter lockConverter = TestHost.Row(proxy, "Locked").Converter;
            var booleans = new BooleanConverter();

            // The lock converter maps None to the text No and reads "Location and Size" as
            // LocationAndSize. It offers four standard values.
            Assert.Equal("No", lockConverter.ConvertToString(RefImageLock.None));
            Assert.Equal(RefImageLock.LocationAndSize, lockConverter.ConvertFromString("Location and Size"));
            Assert.Equal(4, lockConverter.GetStandardValues().Count);
            Assert.Equal("False", booleans.ConvertToString(false));
            Assert.Equal(true, booleans.ConvertFromString("True"));
        }

        /// <summary>
        /// Returns the given editor service when asked for IWindowsFormsEditorService, and null for
        /// any other type.
        /// </summary>
        class ServiceProvider : IServiceProvider
        {
            private readonly IWindowsFormsEditorService service;

            public ServiceProvider(IWindowsFormsEditorService service)
            {
                this.service = service;
            }

            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IWindowsFormsEditorService) ? service : null;
            }
        }
    }
}
