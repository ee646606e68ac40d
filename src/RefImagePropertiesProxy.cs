/*
 * Lets one or more reference images be edited together in a property grid, through four entries:
 * transparency, keep-aspect, lock and color keys. The constructor builds each entry from a
 * getter/setter delegate pair. It marks entries read-only from what it finds in the targets.
 * Getters hand the grid helper objects whose Equals compares content, so values read from several
 * targets can be compared. Setters write the edited value back to every target. Transparency edits
 * open a drop-down that previews the value live through a static list shared on
 * GraphicsSceneContext; the watcher adds the selection to that list and, when disposed, commits
 * the value with a command and empties the list. The type converters turn the helpers into grid
 * text, showing transparency as an opacity percentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Security;
using Microsoft.Win32;

using OblaLio.ImportExport;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Scene;
using OblaLio.Svg;

namespace OblaLio
{
	public class RefImagePropertiesProxy : MultiObjectProxy<IRefImage>
	{
		/// <summary>
		/// The constructor creates all four entries, then adjusts their read-only attributes, and
		/// only after that adds them and sorts. Each entry's initial value comes from its getter at
		/// construction time.
		/// </summary>
		public RefImagePropertiesProxy(ICollection<IRefImage> list, bool modifiesDocument) : base(list, modifiesDocument, true, false)
		{
			// The helper type carries Editor and TypeConverter attributes, which is how this entry
			// gets the drop-down slider and the percentage text.
			PropertyData transparencyData = new PropertyData("Transparency",
				OblaLio.Properties.Resources.RefImageTransparency,
				typeof(RefImageTransparencyHelper),
				OblaLio.Properties.Resources.AppearanceGroup,
				OblaLio.Properties.Resources.EmptyHelp,
				GetTransparency(),
				new SetterDelegate(SetTransparency),
				new GetterDelegate(GetTransparency),
				null,
				OblaLio.Properties.Resources.ChangeTransparency);

			// RefImageLockConverter supplies the display string for each RefImageLock value.
			PropertyData lockData = new PropertyData("Lock",
				OblaLio.Properties.Resources.RefImageLocked,
				typeof(RefImageLock),
				OblaLio.Properties.Resources.AppearanceGroup,
				OblaLio.Properties.Resources.EmptyHelp,
				(Type)null,
				typeof(RefImageLockConverter),
				GetLocked(),
				new SetterDelegate(SetLocked),
				new GetterDelegate(GetLocked),
				null, 
				false,
				OblaLio.Properties.Resources.ChangeLocked);

			PropertyData keepAspectData = new PropertyData("Keep Aspect Ratio",
				OblaLio.Properties.Resources.RefImageKeepAspect,
				typeof(YesNo),
				OblaLio.Properties.Resources.AppearanceGroup,
				OblaLio.Properties.Resources.EmptyHelp,
				(Type)null,
				typeof(YesNoConverter),
				GetKeepAspect(),
				new SetterDelegate(SetKeepAspect),
				new GetterDelegate(GetKeepAspect),
				null,
				false,
				OblaLio.Properties.Resources.ChangeKeepAspect);

			PropertyData colorData = new PropertyData("Advanced",
				OblaLio.Properties.Resources.RefImageAdvanced,
				typeof(RefImageColorHelper),
				OblaLio.Properties.Resources.AppearanceGroup,
				OblaLio.Properties.Resources.EmptyHelp,
				GetColor(),
				new SetterDelegate(SetColor),
				new GetterDelegate(GetColor),
				null,
				OblaLio.Properties.Resources.ChangeColor);


            // One pass over the targets sets both flags, so a single matching target affects the
            // whole multi-selection.
            bool hasOccurrence = false;
            bool readOnlyImage = false;
            foreach( IRefImage target in list )
            {
                if ( target is IOccurrence )
                    hasOccurrence = true;
                // Video sources and targets without image data lock only the color entry, whose
                // editor previews the image bytes.
                if (RefImageHelper.IsSourceVideo(target.MediaSource) || target.Image == null)
                    readOnlyImage = true;
            }
			// The same attribute array is assigned to every entry that must become read-only.
			Attribute[] readOnlyAttrb = new System.Attribute[] { System.ComponentModel.ReadOnlyAttribute.Yes};
            // An occurrence among the targets makes every entry read-only, color included.
            if (hasOccurrence)
            {
                transparencyData.Attributes = readOnlyAttrb;
                keepAspectData.Attributes = readOnlyAttrb;
                lockData.Attributes = readOnlyAttrb;
            }
            if(hasOccurrence || readOnlyImage)
            {
                colorData.Attributes = readOnlyAttrb;
            }

			this.Properties.Add(transparencyData);
			this.Properties.Add(keepAspectData);
			this.Properties.Add(lockData);
			this.Properties.Add(colorData);

			// Sorting happens once, after all entries are present.
			this.Sort();
		}

		/// <summary>
		/// Rebuilding through the constructor recomputes the read-only flags from the targets that
		/// are still live. Null means no target survived.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IRefImage> list = this.GetLiveTargets();
			if (list.Count == 0)
				return null;
			return new RefImagePropertiesProxy(list, this.ModifiesDocument);
		}

		protected override void AddDebugProperties()
		{
			base.AddDebugProperties();
		}

        #region Get and set
        /// <summary>
        /// Each live target's transparency is wrapped in a fresh helper. Helpers compare by exact
        /// float equality, so 0.5 and 0.5000001 count as different values.
        /// </summary>
        private object GetTransparency()
        {
            return this.GetCommonValueInLiveTargets(delegate(IRefImage refImage)
            {
                RefImageTransparencyHelper helper = new RefImageTransparencyHelper();
                helper.Transparency = refImage.Transparency;
                return helper;
            });
        }

        /// <summary>
        /// Exceptions are swallowed per target, so a failing target doesn't stop the rest. A value
        /// that isn't a transparency helper makes the cast yield null, which throws inside the try,
        /// and then no target changes.
        /// </summary>
        private void SetTransparency(object value)
        {
            foreach (IRefImage refImage in this.Targets)
            {
                IRefImage target = refImage as IRefImage;
                //Ignore errors, such as recalculation that may have deleted the object.
                try
                {
                    target.Transparency = (value as RefImageTransparencyHelper).Transparency;
                }
                catch (Exception) { }
            }
        }
		
		/// <summary>
		/// The bool is mapped to YesNo so that YesNoConverter can show it.
		/// </summary>
		private object GetKeepAspect()
        {
            return this.GetCommonValueInLiveTargets(delegate(IRefImage refImage)
            {
                return (refImage.KeepAspect) ? YesNo.Yes : YesNo.No;
            });
        }

        private void SetKeepAspect(object value)
        {
            foreach (IRefImage refImage in this.Targets)
            {
                IRefImage target = refImage as IRefImage;
                //Ignore errors, such as recalculation that may have deleted the object.
                try
                {
                    // Any value other than YesNo.No counts as true, and the property is written
                    // only when it actually changes.
                    bool keepAspect = ((YesNo)value != YesNo.No) ? true : false;
                    if (target.KeepAspect != keepAspect)
                        target.KeepAspect = keepAspect;
                }
                catch (Exception) { }
            }
        }

		/// <summary>
		/// RefImageLock values are returned as they are; RefImageLockConverter maps them to text.
		/// </summary>
		private Object GetLocked()
		{
			return this.GetCommonValueInLiveTargets(delegate(IRefImage refImage)
			{
				return refImage.Lock;
			});
		}

		/// <summary>
		/// As with keep-aspect, Lock is assigned only when it differs from the current value.
		/// </summary>
		private void SetLocked(Object value)
		{
			foreach (IRefImage refImage in this.Targets)
			{
				IRefImage target = refImage as IRefImage;
				//Ignore errors, such as recalculation that may have deleted the object.
				try
				{
					RefImageLock valueLock = (RefImageLock)value;
					if (target.Lock != valueLock)
						target.Lock = valueLock;
				}
				catch (Exception) { }
			}
		}
		
		/// <summary>
		/// The helper also carries the image bytes for the editor's preview. Helper equality looks
		/// only at ColorKeys, so targets with different images but the same keys share a common
		/// value.
		/// </summary>
		private object GetColor()
        {
            return this.GetCommonValueInLiveTargets(delegate(IRefImage refImage)
            {
                RefImageColorHelper helper = new RefImageColorHelper();
                helper.ColorKeys = refImage.ColorKeys;
                helper.Image = refImage.Image;
                return helper;
            });
        }

        /// <summary>
        /// Only ColorKeys is written back; the helper's Image is never applied to the targets.
        /// </summary>
        private void SetColor(object value)
        {
            foreach (IRefImage refImage in this.Targets)
            {
                RefImageColorHelper colorHelper = value as RefImageColorHelper;
                refImage.ColorKeys = colorHelper.ColorKeys;
            }
        }
		#endregion
		
		#region TransparencyForPreview
        /// <summary>
        /// Disposal commits the preview, so it is meant to wrap the drop-down in a using block, as
        /// RefImageTransparencyEditor does.
        /// </summary>
        public class TransparencyForPreviewWatcher : IDisposable
        {
            IInteractionWindow window;

            /// <summary>
            /// Every IRefImage in the window's selection goes into the shared static list; other
            /// selected evaluations are skipped.
            /// </summary>
            public TransparencyForPreviewWatcher(IInteractionWindow window)
            {
                this.window = window;

                foreach (IEvaluation evaluation in window.RootContext.Selection)
                {
                    IRefImage refImage = evaluation as IRefImage;
                    if (refImage != null)
                    {
                        GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Add(refImage);
                    }
                }
            }

            /// <summary>
            /// Setting the window to null makes a second Dispose do nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.window != null)
                {
                    // If nothing in the selection was a reference image, the list is empty and no
                    // command runs.
                    if (GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Count > 0)
                    {
                        // Execute a command that updates transparency for the Selection, to
                        // 'finalize' the latest previewed Transparency value.

                        Commands.ChangeRefImageTransparencyCommand.Execute(
                            window,
                            GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview,
                            GraphicsSceneContext.OverrideTransparencyForPreview);

                        // Clear the list so that subsequent render pass over the Scene do
                        // not use preview Transparency Value.
                        GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Clear();
                    }
                    this.window = null;
                }
            }
        }
        #endregion


		public class RefImageTransparencyEditor : UITypeEditor
        {
            IWindowsFormsEditorService editorService = null;

            /// <summary>
            /// The drop-down works in opacity, which is 1 minus transparency: a transparency of
            /// 0.25 opens at 0.75. Leaving the using block commits the previewed value before
            /// CanApplyChange is checked. When a change is applied, the form's opacity is turned
            /// back, so 0.6 becomes transparency 0.4. Otherwise the original value is returned and
            /// the grid stays unchanged.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (context != null && context.Instance != null && provider != null)
                {
                    editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (editorService != null)
                    {
                        RefImageTransparencyHelper helper = value as RefImageTransparencyHelper;

                        // The active window is used both by the drop-down and by the watcher that
                        // collects its selection.
                        IInteractionWindow window = InteractionWindow.ActiveWindow;
                        RefImageTransparencyDropDown form = new RefImageTransparencyDropDown(
                            1 - helper.Transparency,
                            editorService,
                            window);

                        using (new TransparencyForPreviewWatcher(window))
                        {
                            editorService.DropDownControl(form);
                        }

                        if (form.CanApplyChange)
                        {
                            helper = new RefImageTransparencyHelper();
                            helper.Transparency = 1 - form.Transparency;
                            return helper;
                        }
                    }
                }
                return value;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }
		}

		/// <summary>
		/// Turns a transparency helper into opacity-percentage text and back.
		/// </summary>
		public class RefImageTransparencyConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(RefImageTransparencyHelper))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Shows opacity using the current culture's P0 format, rounded to a whole percent:
            /// transparency 0.25 gives 1 − 0.25 = 0.75, which displays as 75 percent.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if ((destinationType == typeof(string)) &&
                    (value is RefImageTransparencyHelper))
                {
                    float val = (value as RefImageTransparencyHelper).Transparency;
                    return String.Format("{0:P0}", 1 - val);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            /// <summary>
            /// A fresh NumberFormatInfo supplies the percent sign to strip. The styles allow only
            /// surrounding white space, so a decimal point or sign makes float.Parse throw a
            /// FormatException. The result is clamped to 0..100 and turned into transparency: "75%"
            /// parses as 75 and gives 1 − 0.75 = 0.25, and "150%" clamps to 100 and gives 0.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    NumberFormatInfo format = new NumberFormatInfo();
                    float res = float.Parse(
                        (value as String).Replace(format.PercentSymbol, ""),
                        NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingWhite);

                    if (res < 0) res = 0;
                    if (res > 100) res = 100;

                    res = (1 - res / 100);

                    return new RefImageTransparencyHelper() { Transparency = res };
                }
                return base.ConvertFrom(context, culture, value);
            }
		}

        /// <summary>
        /// These attributes are what the grid reads to pick the drop-down editor and the percentage
        /// text for the transparency entry.
        /// </summary>
        [Editor(typeof(RefImageTransparencyEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RefImageTransparencyConverter))]
        public class RefImageTransparencyHelper
        {
            float transparency;

            public float Transparency
            {
                set { this.transparency = value; }
                get { return this.transparency; }
            }

            /// <summary>
            /// Equality compares the raw float, matching the hash, which is built from the same
            /// field.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is RefImageTransparencyHelper)
                {
                    RefImageTransparencyHelper helper = obj as RefImageTransparencyHelper;
                    return (this.transparency == helper.Transparency);
                }
                return false;
            }

            public override int GetHashCode()
            {
                // The hash comes from the transparency alone, as Equals compares it.
                return transparency.GetHashCode();
            }
        }

		/// <summary>
		/// Opens a modal preview dialog for the color keys and returns a new helper holding only
		/// the edited keys, with Image left unset.
		/// </summary>
		public class RefImageColorEditor : UITypeEditor
        {
            IWindowsFormsEditorService editorService = null;

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (context != null && context.Instance != null && provider != null)
                {
                    editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (editorService != null)
                    {
                        RefImageColorHelper helper = value as RefImageColorHelper;

                        RefImagePreviewForm form = new RefImagePreviewForm(
                            helper.ColorKeys,
                            helper.Image,
                            editorService);

                        editorService.ShowDialog(form);

                        if (form.CanApplyChange)
                        {
                            helper = new RefImageColorHelper();
                            helper.ColorKeys = form.GetColorKeys();
                            return helper;
                        }
                    }
                }
                return value;
            }

            /// <summary>
            /// Read-only color entries get no edit button, so the dialog can't open for occurrences
            /// or video-sourced images.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                if (context.PropertyDescriptor.IsReadOnly)
                    return UITypeEditorEditStyle.None;
                return UITypeEditorEditStyle.Modal;
            }
		}

		/// <summary>
		/// The grid shows a fixed label instead of the keys. Because CanConvertFrom reports false
		/// for strings, the grid offers no text editing, even though ConvertFrom can parse one.
		/// </summary>
		public class RefImageColorConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(RefImageColorHelper))
                {
                    return false;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return false;
                }
                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if ((destinationType == typeof(string)) &&
                    (value is RefImageColorHelper))
                {
                    return OblaLio.Properties.Resources.RefImageAdvancedSettings;
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            /// <summary>
            /// Tokens are split on single spaces, and each must contain a channel label followed by
            /// a colon and an integer. Every four consumed tokens form one key, in any channel
            /// order: "R:255 G:0 B:0 A:255" gives Color.FromArgb(255, 255, 0, 0).ToArgb(). An
            /// unlabeled token stops parsing but keeps the keys already built, and a trailing group
            /// of fewer than four tokens is dropped. A value outside 0..255 makes Color.FromArgb
            /// throw.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    //Value is {R:xxx G:xxx B:xxx A:xxx}
                    string[] settings = (value as String).Split(' ');

                    int colorKey;
                    List<int> colorKeys = new List<int>();

                    string[] data;
                    int? colorR = null, colorG = null, colorB = null, colorA = null;

                    // i advances only when a token matches a channel label; the break for
                    // unlabeled tokens keeps the loop from spinning.
                    for (int i = 0; i < settings.Length; )
                    {
                        if (settings[i].Contains("R:"))
                        {
                            data = settings[i].Split(':');
                            colorR = Convert.ToInt32(data[1]);
                            i++;
                        }
                        else if (settings[i].Contains("G:"))
                        {
                            data = settings[i].Split(':');
                            colorG = Convert.ToInt32(data[1]);
                            i++;
                        }
                        else if (settings[i].Contains("B:"))
                        {
                            data = settings[i].Split(':');
                            colorB = Convert.ToInt32(data[1]);
                            i++;
                        }
                        else if (settings[i].Contains("A:"))
                        {
                            data = settings[i].Split(':');
                            colorA = Convert.ToInt32(data[1]);
                            i++;
                        }
                        else
                        {
                            //unknown format
                            break;
                        }

                        // i counts the tokens consumed, so i % 4 == 0 marks the end of a group. A
                        // repeated channel within a group leaves another channel null and ends
                        // parsing.
                        if((i%4) == 0)
                        {
                            //need to finish
                            if (colorR == null || colorG == null || colorB == null || colorA == null)
                            {
                                //unknown format
                                break;
                            }
                            else
                            {
                                colorKey = Color.FromArgb(colorA.Value, colorR.Value, colorG.Value, colorB.Value).ToArgb();
                                colorKeys.Add(colorKey);
                                // The channels are reset so that values from one group can't fill
                                // gaps in the next.
                                colorR = colorG = colorB = colorA = null;
                            }
                        }
                    }

                    RefImageColorHelper helper = new RefImageColorHelper();
                    helper.ColorKeys = colorKeys.ToArray();

                    return helper;
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// These attributes are what the grid reads to pick the modal editor and the fixed-label
        /// converter for the color entry.
        /// </summary>
        [Editor(typeof(RefImageColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RefImageColorConverter))]
		public class RefImageColorHelper
		{
            int[] colors;
            byte[] image;

            public int[] ColorKeys
            {
                get { return this.colors; }
                set { this.colors = value; }
            }

            /// <summary>
            /// The image bytes are only used to feed the editor's preview.
            /// </summary>
            internal byte[] Image
            {
                get { return this.image; }
                set { this.image = value; }
            }
            
            /// <summary>
            /// Arrays match when their lengths are equal and the loop gets through every index
            /// without a mismatch. For example, [1, 2] against [1, 3] breaks at i = 1, which is
            /// below the length, so the result is false. Image is not compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is RefImageColorHelper)
                {
                    bool isEqual = false;
                    RefImageColorHelper helper = obj as RefImageColorHelper;

                    if (this.colors.Length == helper.colors.Length)
                    {
                        int i;
                        for (i = 0; i < this.colors.Length; i++)
                        {
                            if (this.colors[i] != helper.colors[i])
                                break;
                        }
                        if (i >= this.colors.Length)
                            isEqual = true;
                    }

                    return isEqual;
                }
                return false;
            }

            /// <summary>
            /// Keys are XORed together only when there are two or more, so empty and single-key
            /// arrays both hash to 0. Equal arrays still get equal hashes. XOR ignores order, so
            /// [a, b] and [b, a] share a hash while being unequal.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 0;

                // A single key is not mixed into the hash.
                if (this.colors.Length > 1)
                {
                    foreach (int color in this.colors)
                    {
                        hash ^= color.GetHashCode();
                    }
                }

                return hash;
            }
		}
		
        /// <summary>
        /// Maps each of the four RefImageLock values to its resource display string for the lock
        /// entry.
        /// </summary>
        private class RefImageLockConverter : MappedEnumConverter
        {
            public RefImageLockConverter()
            {
                this.AddMapping(RefImageLock.None, OblaLio.Properties.Resources.No);
                this.AddMapping(RefImageLock.Location, OblaLio.Properties.Resources.RefImageLocation);
                this.AddMapping(RefImageLock.Size, OblaLio.Properties.Resources.RefImageSize);
                this.AddMapping(RefImageLock.LocationAndSize, OblaLio.Properties.Resources.RefImageLocationAndSize);
            }
        }
	}

    /// <summary>
    /// Maps true and false to resource strings. Inside the OblaLio namespace this name takes
    /// precedence over System.ComponentModel.BooleanConverter, which is also imported.
    /// </summary>
    public class BooleanConverter : MappedItemConverter<bool>
    {
        public BooleanConverter()
        {
            this.AddMapping(true, OblaLio.Properties.Resources.Boolean_True);
            this.AddMapping(false, OblaLio.Properties.Resources.Boolean_False);
        }
    }
}
