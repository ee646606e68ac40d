/*
 * Builds the property-view proxies for blocks, block instances, broken-view cut handles,
 * broken-out boundary handles and curve points. Each proxy constructor fills Properties with
 * PropertyData entries that pair a display name, value type and category with a getter's current
 * result, a setter delegate and the getter again. Getters read the live targets through
 * GetCommonValueInLiveTargets. Most setters parse the edited text and write it to every target,
 * throwing a CommandException carrying InvalidProperty when the text is rejected.
 * CreateRefreshedCopy rebuilds a proxy of the same kind from the targets that are still live, or
 * returns null when none remain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Enum converter that maps each of the four AttachmentMethod values to a localized resource
    /// string, so the property grid shows readable names. Both block proxies use it for their
    /// AttachmentMethod property.
    /// </summary>
    internal class SymbolAttachmentMethodTypeConverter : MappedEnumConverter
    {
        public SymbolAttachmentMethodTypeConverter()
        {
            AddMapping(AttachmentMethod.Free, Resources.SymbolAttachmentFree);
            AddMapping(AttachmentMethod.OriginOnly, Resources.SymbolAttachmentOriginOnly);
            AddMapping(AttachmentMethod.PerpendicularManualFlip, Resources.SymbolAttachmentPerpendicularManualFlip);
            AddMapping(AttachmentMethod.PerpendicularAutomaticFlip, Resources.SymbolAttachmentPerpendicularAutomaticFlip);
        }
    }

    /// <summary>
    /// Provides the property view with information about an IBlock. This class may be derived to
    /// overload the properties of particular items, and/or to add new ones.
    /// </summary>
    public class BlockPropertiesProxy : MultiObjectProxy<IBlock>
    {
        /// <summary>
        /// Creates a <cref>BlockPropertiesProxy</cref>.
        /// </summary>
        /// <param name="blocks">The blocks for which to provide properties.</param>
        /// <param name="modifiesDocument">True if changes to the properties should be made by changing the document.</param>
        public BlockPropertiesProxy(ICollection<IBlock> blocks, bool modifiesDocument)
            : base(blocks, modifiesDocument, true, false)
        {
            // The label starts as the resource text and is replaced by the text of the registered
            // "EditBlockUseOriginalColor" UI command when that command exists, so the property and
            // the command show the same wording.
            string useOriginalToggleText = Resources.UseOriginalColorInInserts;
            UICommand uiCommand = UICommandManager.Instance.GetUICommand("EditBlockUseOriginalColor");
            if (uiCommand != null) useOriginalToggleText = uiCommand.Text;
            // The getter is passed twice: once evaluated now as the initial value and once as a
            // delegate next to the setter. The last argument is the text used for the change.
            Properties.Add(new PropertyData(
                "Use original symbol color",
                useOriginalToggleText,
                typeof(bool),
                Resources.BlockParameters,
                Resources.EmptyHelp,
                null,
                typeof(BooleanConverter),
                GetUseOriginalColor(),
                SetUseOriginalColor,
                GetUseOriginalColor,
                null,
                false,
                Resources.ToggleUseOriginalColor));
            // This overload takes no converter; the value is a length string formatted in the
            // proxy's Units, and an empty string has a special meaning in SetTextHeight.
            Properties.Add(new PropertyData(
                "Ruler text height",
                Resources.RulerTextHeight,
                typeof(string),
                Resources.BlockParameters,
                Resources.EmptyHelp,
                GetTextHeight(),
                SetTextHeight,
                GetTextHeight,
                null,
                Resources.ChangeRulerTextHeight));
            // Here the property is typed as the CosmeticSpaceType enum itself and uses
            // CosmeticSpaceTypeConverter. The instance proxy instead uses strings with a combo-box
            // editor, because an instance may also fall back to its block.
            PropertyData cosmeticSpacePropertyData= new PropertyData(
                "Space",
                Resources.CosmeticSpaceType,
                typeof(CosmeticSpaceType),
                Resources.CosmeticSpaceGroup,
                Resources.EmptyHelp,
                null,
                typeof(CosmeticSpaceTypeConverter),
                GetCosmeticSpace(),
                SetCosmeticSpace,
                GetCosmeticSpace,
                null,
                false,
                Resources.ChangeCosmeticSpaceType);
            Properties.Add(cosmeticSpacePropertyData);
            Properties.Add(new PropertyData(
                "AttachmentMethod",
                Resources.SymbolAttachmentMethodPropertyName,
                typeof(AttachmentMethod),
                Resources.BlockParameters,
                Resources.EmptyHelp,
                null,
                typeof(SymbolAttachmentMethodTypeConverter),
                GetAttachmentMethod(),
                SetAttachmentMethod,
                GetAttachmentMethod,
                null,
                false,
                Resources.SymbolAttachmentMethodChanged));
            Sort();
        }

        private object GetAttachmentMethod()
        {
            // The lambda projects each live block to its AttachmentPreference, and the base helper
            // combines those per-target values into the single value the view shows.
            return GetCommonValueInLiveTargets(note => note.AttachmentPreference);
        }

        private void SetAttachmentMethod(object value)
        {
            // Iterates Targets rather than the live targets. The value must be a boxed
            // AttachmentMethod; the unboxing cast throws on null or on any other type.
            foreach (IBlock block in Targets)
            {
                block.AttachmentPreference = (AttachmentMethod)value;
            }
        }

        private object GetUseOriginalColor()
        {
            return GetCommonValueInLiveTargets(curve => curve.UseOriginalColor);
        }

        private void SetUseOriginalColor(object value)
        {
            // The same unboxing rule applies: a null or non-bool value makes the cast throw.
            foreach (IBlock block in Targets)
            {
                block.UseOriginalColor = (bool)value;
            }
        }

        private object GetCosmeticSpace()
        {
            return GetCommonValueInLiveTargets(note => note.CosmeticSpace);
        }

        private void SetCosmeticSpace(object value)
        {
            // The value must already be a CosmeticSpaceType, which the enum converter on this
            // property supplies.
            foreach (IBlock block in Targets)
            {
                block.CosmeticSpace = (CosmeticSpaceType)value;
            }
        }

        private object GetTextHeight()
        {
            // Formats each block's ruler text height as a length in the proxy's Units, so the
            // shown text and the text parsed back in SetTextHeight use the same units.
            return GetCommonValueInLiveTargets(carGrid => Length.Format(carGrid.RulerTextHeight, Units, false));
        }

        private void SetTextHeight(object value)
        {
            // Empty or null text clears the ruler height on every live block through
            // SetRulerHeight(null). Any other text must parse as a positive length: "0" or "-3"
            // fails LengthIsPositive and throws. Because the text is the same on every pass, a
            // rejected value throws on the first block, before any block has changed.
            foreach (IBlock block in WalkLiveTargets())
            {
                // The cast to string throws if the view supplies a non-string value.
                if (string.IsNullOrEmpty((string)value))
                {
                    block.SetRulerHeight(null);
                    continue;
                }

                double result;
                if (!Length.Parse((string)value, Units, out result) || !Accuracy.LengthIsPositive(result))
                    throw CommandException.Create(Resources.InvalidProperty);
                block.SetRulerHeight(result);
            }
        }

        /// <summary>
        /// Creates a refreshed copy of the object's properties.
        /// </summary>
        /// <returns>The refreshed copy. May be <c>null</c>.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // Only targets that are still live are kept. The new proxy re-runs the constructor, so
            // every property value is read again from those targets.
            ICollection<IBlock> blocks = GetLiveTargets();
            if (blocks.Count == 0)
                return null;
            return new BlockPropertiesProxy(blocks, ModifiesDocument);
        }
    }

    /// <summary>
    /// Provides the property view with information about an IBlockInstance. This class may be derived to
    /// overload the properties of particular items, and/or to add new ones.
    /// </summary>
    public class BlockInstancePropertiesProxy : MultiObjectProxy<IBlockInstance>
    {
        /// <summary>
        /// Display name of the "Text Height" property, exposed publicly and used by the constructor
        /// below.
        /// </summary>
        public static string TextHeightString => Resources.TextHeight;

        /// <summary>
        /// Returns true as soon as one target's evaluated frame implements
        /// IAnnotationOnDatumAndGeometryFrame and has a non-null ReverseFlip. An empty target set,
        /// or a set where no frame qualifies, gives false.
        /// </summary>
        private bool IsAttachmentFlippable()
        {
            foreach (var blockInstance in Targets)
            {
                if (blockInstance.EvaluatedFrame is IAnnotationOnDatumAndGeometryFrame frame && frame.ReverseFlip != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a <cref>BlockInstancePropertiesProxy</cref>.
        /// </summary>
        /// <param name="blockInstances">The blockInstances for which to provide properties.</param>
        /// <param name="modifiesDocument">True if changes to the properties should be made by changing the document.</param>
        public BlockInstancePropertiesProxy(ICollection<IBlockInstance> blockInstances, bool modifiesDocument)
            : base(blockInstances, modifiesDocument, true, false)
        {
            Properties.Add(new PropertyData(
                "Scale",
                Resources.ScaleValue,
                typeof(string),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                GetScale(),
                Scale,
                GetScale,
                null,
                Resources.ChangeScale));

            Properties.Add(new PropertyData(
                "Rotation",
                Resources.Rotation,
                typeof(string),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                GetRotation(),
                Rotation,
                GetRotation,
                null,
                Resources.ChangeRotation));

            Properties.Add(new PropertyData(
                "Text Height",
                TextHeightString,
                typeof(string),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                GetTextHeight(),
                SetTextHeight,
                GetTextHeight,
                null,
                Resources.ChangeTextHeight));

            Properties.Add(new PropertyData(
                "Flipped",
                Resources.Flipped,
                typeof(bool),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                null,
                typeof(BooleanConverter),
                GetFlipped(),
                SetFlipped,
                GetFlipped,
                null,
                false,
                Resources.FlipBlockInsert));

            // The Flipped Attachment entry appears if any single instance qualifies. With a mixed
            // selection, SetFlippedAroundAttachment skips the instances that do not qualify.
            if (IsAttachmentFlippable())
            {
                Properties.Add(new PropertyData(
                    "Flipped Attachment",
                    Resources.FlippedAttachment,
                    typeof(bool),
                    Resources.BlockInsertParameters,
                    Resources.EmptyHelp,
                    null,
                    typeof(BooleanConverter),
                    GetFlippedAroundAttachment(),
                    SetFlippedAroundAttachment,
                    GetFlippedAroundAttachment,
                    null,
                    false,
                    Resources.ChangeAttachmentFlip));
            }

            Properties.Add(new PropertyData(
                "Use original symbol color",
                Resources.UseOriginalColorInInserts,
                typeof(bool),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                null,
                typeof(BooleanConverter),
                GetUseOriginalColor(),
                SetUseOriginalColor,
                GetUseOriginalColor,
                null,
                false,
                Resources.ToggleUseOriginalColor));

            Properties.Add(new PropertyData(
                "AttachmentMethod",
                Resources.SymbolAttachmentMethodPropertyName,
                typeof(AttachmentMethod),
                Resources.BlockInsertParameters,
                Resources.EmptyHelp,
                null,
                typeof(SymbolAttachmentMethodTypeConverter),
                GetAttachmentMethod(),
                SetAttachmentMethod,
                GetAttachmentMethod,
                null,
                false,
                Resources.SymbolAttachmentMethodChanged));

            // The property is typed as string with no converter. The combo box built below
            // supplies the three choices, and ParseCosmeticSpaceValue turns the chosen or typed
            // text back into an optional enum.
            PropertyData cosmeticSpacePropertyData = new PropertyData(
                "Space",
                Resources.CosmeticSpaceType,
                typeof(string),
                Resources.CosmeticSpaceGroup,
                Resources.EmptyHelp,
                null,
                null, // Don't set TypeConverter, so we can add specialized comboBox support
                GetCosmeticSpace(),
                SetCosmeticSpace,
                GetCosmeticSpace,
                null,
                false,
                Resources.ChangeCosmeticSpaceType);
            EditableComboBoxTypeEditor comboBoxEditor = new EditableComboBoxTypeEditor();
            // The list is cleared first so that it holds exactly the three entries below, whatever
            // the editor starts with.
            comboBoxEditor.ListBox.Items.Clear();
            comboBoxEditor.ListBox.Items.Add(Resources.SameAsOriginal);
            comboBoxEditor.ListBox.Items.Add(CosmeticSpaceTypeConverter.ViewSpaceString);
            comboBoxEditor.ListBox.Items.Add(CosmeticSpaceTypeConverter.ModelSpaceString);
            // The editor instance is attached through an attribute on the PropertyData rather than
            // through a converter type.
            cosmeticSpacePropertyData.Attributes = new[] { new EditorInstanceAttribute(comboBoxEditor) };
            Properties.Add(cosmeticSpacePropertyData);

            Sort();
        }

        private object GetAttachmentMethod()
        {
            return GetCommonValueInLiveTargets(note => note.AttachmentPreference);
        }

        private void SetAttachmentMethod(object value)
        {
            // A null value skips every instance and leaves its preference unchanged. Otherwise the
            // value is unboxed as a nullable AttachmentMethod, so the value must be an
            // AttachmentMethod.
            foreach (IBlockInstance note in Targets)
            {
                if (value is null)
                {
                    continue;
                }

                note.AttachmentPreference = (AttachmentMethod?)value;
            }
        }

        private object GetCosmeticSpace()
        {
            // Maps each instance to display text. No override gives SameAsOriginal, a ModelSpace
            // override gives ModelSpaceString, and any other override gives ViewSpaceString. These
            // are the same strings the combo box offers.
            object value = GetCommonValueInLiveTargets(note =>
            {
                if (note.OverrideCosmeticSpace != null)
                {
                    if (note.OverrideCosmeticSpace == CosmeticSpaceType.ModelSpace)
                        return CosmeticSpaceTypeConverter.ModelSpaceString;

                    return CosmeticSpaceTypeConverter.ViewSpaceString;
                }

                return Resources.SameAsOriginal;
            });
            return value;
        }

        /// <summary>
        /// Compares the text against the known strings, ignoring case under the current culture.
        /// SameAsOriginal or Default sets the result to null, and the model-space and view-space
        /// strings set the matching enum value. Text that matches none of them leaves the ref
        /// argument as it was. The value must be a non-null string, or the cast or Equals call
        /// throws.
        /// </summary>
        public static void ParseCosmeticSpaceValue(IUnits units, object value, ref CosmeticSpaceType? valueStr)
        {
            if (((string)value).Equals(Resources.SameAsOriginal, StringComparison.CurrentCultureIgnoreCase) ||
                ((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
            {
                // A null result removes the instance's override when DoSetCosmeticSpaceValue
                // writes it.
                valueStr = null;
                return;
            }

            if (((string)value).Equals(CosmeticSpaceTypeConverter.ModelSpaceString, StringComparison.CurrentCultureIgnoreCase))
            {
                valueStr = CosmeticSpaceType.ModelSpace;
                return;
            }

            if (((string)value).Equals(CosmeticSpaceTypeConverter.ViewSpaceString, StringComparison.CurrentCultureIgnoreCase))
                valueStr = CosmeticSpaceType.ViewSpace;
        }

        private static void DoSetCosmeticSpaceValue(IBlockInstance pt, object value, CosmeticSpaceType? valueStr)
        {
            // Null instances are skipped; otherwise the parsed optional value replaces
            // OverrideCosmeticSpace, and null clears it.
            if (pt != null)
            {
                pt.OverrideCosmeticSpace = valueStr;
            }
        }

        private void SetCosmeticSpace(object value)
        {
            // parsedValue starts as null, so text the parser does not recognise leaves it null.
            // The worker receives the targets from WalkLiveTargetMasters rather than
            // WalkLiveTargets, together with the raw value, this ref slot, the parse and apply
            // delegates, and the change text.
            CosmeticSpaceType? parsedValue = null;
            ModifyMultiplePropertiesWorker<IBlockInstance, object, CosmeticSpaceType?>.Execute(Units, WalkLiveTargetMasters(),
                value, ref parsedValue, ParseCosmeticSpaceValue, DoSetCosmeticSpaceValue, Resources.ChangeCosmeticSpaceType);
        }

        private object GetUseOriginalColor()
        {
            // Reads each live instance's own UseOriginalColor flag, which is separate from the
            // flag on its block.
            return GetCommonValueInLiveTargets(curve => curve.UseOriginalColor);
        }

        private void SetUseOriginalColor(object value)
        {
            foreach (IBlockInstance instance in Targets)
            {
                // The value must be a boxed bool; the unboxing cast throws on null.
                instance.UseOriginalColor = (bool)value;
            }
        }

        private object GetFlipped()
        {
            // Combines the instances' Flipped flags; the setter below writes the same bool to
            // every target.
            return GetCommonValueInLiveTargets(curve => curve.Flipped);
        }

        private void SetFlipped(object value)
        {
            foreach (IBlockInstance instance in Targets)
            {
                instance.Flipped = (bool)value;
            }
        }

        private object GetFlippedAroundAttachment()
        {
            // Instances whose frame is not an IAnnotationOnDatumAndGeometryFrame count as false.
            // Others report ReverseFlip, which may itself be null.
            object value = GetCommonValueInLiveTargets(curve =>
            {
                if (!(curve.EvaluatedFrame is IAnnotationOnDatumAndGeometryFrame frame))
                    return false;
                return frame.ReverseFlip;
            });
            return value;
        }

        private void SetFlippedAroundAttachment(object value)
        {
            foreach (IBlockInstance instance in Targets)
            {
                // The edited value is not read: each qualifying instance's own flag is toggled.
                // For example, two instances with ReverseFlip true and false end up false and
                // true. Only the concrete AnnotationOnDatumAndGeometryFrame class with a non-null
                // ReverseFlip qualifies, while the getter accepts any implementation of the
                // interface.
                if (!(instance.EvaluatedFrame is AnnotationOnDatumAndGeometryFrame frame) || frame.ReverseFlip == null)
                    continue;

                // The frame is replaced rather than changed in place. The new frame is built from
                // the negated flag and the old frame.
                instance.EvaluatedFrame = new AnnotationOnDatumAndGeometryFrame(!frame.ReverseFlip.Value, frame);
            }
        }

        /// <summary>
        /// Creates a refreshed copy of the object's properties.
        /// </summary>
        /// <returns>The refreshed copy. May be <c>null</c>.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IBlockInstance> instances = GetLiveTargets();
            if (instances.Count == 0)
                return null;
            return new BlockInstancePropertiesProxy(instances, ModifiesDocument);
        }

        private object GetTextHeight()
        {
            // Formats each live instance's text height as a length in the proxy's Units.
            return GetCommonValueInLiveTargets(carGrid => Length.Format(carGrid.TextHeight, Units, false));
        }

        private void SetTextHeight(object value)
        {
            // Unlike the block's ruler height, there is no branch for empty text. The text must
            // parse as a positive length in Units or a CommandException is thrown, and since the
            // text is the same for every target, this happens on the first target before any
            // change.
            foreach (IBlockInstance c in WalkLiveTargets())
            {
                double valueDbl;
                if (!Length.Parse((string)value, Units, out valueDbl) || !Accuracy.LengthIsPositive(valueDbl))
                    throw CommandException.Create(Resources.InvalidProperty);
                c.TextHeight = valueDbl;
            }
        }

        private object GetScale()
        {
            // ToString uses the current culture, which matches the double.Parse in the setter, so
            // a displayed value parses back the same way.
            return GetCommonValueInLiveTargets(instance => instance.Scale.ToString());
        }

        private void Scale(object value)
        {
            // Text such as "2" sets every live instance's scale to 2. Any parse failure is turned
            // into a CommandException, and so is a result of zero or below, such as "0" or "-1".
            foreach (IBlockInstance c in WalkLiveTargets())
            {
                double valueDbl;
                try
                {
                    valueDbl = double.Parse((string)value);
                }
                catch (Exception)
                {
                    throw CommandException.Create(Resources.InvalidProperty);
                }

                if (valueDbl <= 0)
                    throw CommandException.Create(Resources.InvalidProperty);
                c.Scale = valueDbl;
            }
        }

        private object GetRotation()
        {
            return GetCommonValueInLiveTargets(instance => Angle.Format(instance.Rotation, Units));
        }

        private void Rotation(object value)
        {
            // Text that Angle.Parse rejects is ignored without an error, leaving each rotation
            // unchanged. Every other setter here throws on bad text.
            foreach (IBlockInstance c in WalkLiveTargets())
            {
                double valueDbl;
                if (Angle.Parse((string)value, out valueDbl))
                    c.Rotation = valueDbl;
            }
        }
    }

    /// <summary>
    /// Proxy exposing a single editable Angle property for broken-view cut handles, grouped under
    /// BreakLineParameters.
    /// </summary>
    public class BrokenViewCutHandlePropertiesProxy : MultiObjectProxy<IBrokenViewCutHandle>
    {
        public BrokenViewCutHandlePropertiesProxy(ICollection<IBrokenViewCutHandle> datumCallouts, bool modifiesDocument):
            base(datumCallouts, modifiesDocument, true, false)
        {
            PropertyData hatchAngleData = new PropertyData(
               "Angle",
               Resources.Angle,
               typeof(string),
               Resources.BreakLineParameters,
               Resources.EmptyHelp,
               GetHatchAngle(),
               SetHatchAngle,
               GetHatchAngle,
               null,
               Resources.ChangeAngle);

            Properties.Add(hatchAngleData);

            Sort();
        }

        private object GetHatchAngle()
        {
            // A null handle yields a boxed integer 0 rather than a formatted string; all other
            // handles give their angle formatted with the proxy's Units.
            return GetCommonValueInLiveTargets(handle => handle == null ? (object)0 : Angle.Format(handle.Angle, Units));
        }

        private void SetHatchAngle(object value)
        {
            // The angle is parsed again for each handle and bad text throws a CommandException.
            // After the loop, the scenes of the active window are updated, so the active window
            // must implement IHostWindow, because the cast is unchecked.
            foreach (IBrokenViewCutHandle handle in Targets)
            {
                double valueDbl;
                if (!Angle.Parse((string)value, out valueDbl))
                    throw CommandException.Create(Resources.InvalidProperty);
                // Only a handle whose angle differs exactly from the parsed value is written.
                if (handle.Angle != valueDbl)
                    handle.Angle = valueDbl;
            }

            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Creates a refreshed copy of the object's properties.
        /// </summary>
        /// <returns>The refreshed copy. May be <c>null</c>.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IBrokenViewCutHandle> pockets = GetLiveTargets();
            if (pockets.Count == 0)
                return null;
            return new BrokenViewCutHandlePropertiesProxy(pockets, ModifiesDocument);
        }
    }

    /// <summary>
    /// Proxy exposing a single Depth property for broken-out boundary handles. Its display name and
    /// its category are both Resources.Depth, and the two public strings expose the depth label and
    /// the change text.
    /// </summary>
    public class BrokenOutBoundaryHandlePropertiesProxy : MultiObjectProxy<IBrokenOutBoundaryHandle>
    {
        public static string DepthString => Resources.Depth;
        public static string ChangeSectionDepthString => Resources.ChangeSectionDepth;
        public BrokenOutBoundaryHandlePropertiesProxy(ICollection<IBrokenOutBoundaryHandle> targets, bool modifiesDocument):
            base(targets, modifiesDocument, true, false)
        {
            PropertyData depthProperty = new PropertyData(
                "Depth",
                Resources.Depth,
                typeof(string),
                Resources.Depth,
                Resources.EmptyHelp,
                GetDepth(),
                SetDepth,
                GetDepth,
                null,
                Resources.ChangeSectionDepth);

            Properties.Add(depthProperty);

            Sort();
        }

        private object GetDepth()
        {
            // Null handles yield null. Depths are formatted in Units with
            // Length.FormatOptions.DefaultAllowNegative.
            return GetCommonValueInLiveTargets(handle => handle is null ? null : Length.Format(handle.Depth, Units, Length.FormatOptions.DefaultAllowNegative, false, true, null, true, true, false));
        }

        private void SetDepth(object value)
        {
            // Null handles are skipped. There is no positive check, so any length that parses is
            // stored, including zero or a negative value. The active window's scenes are then
            // updated through the same unchecked IHostWindow cast as in the cut-handle proxy.
            foreach (var handle in Targets)
            {
                if (handle != null)
                {
                    if (!Length.Parse((string)value, Units, out var valueDbl))
                        throw CommandException.Create(Resources.InvalidProperty);
                    handle.Depth = valueDbl;
                }
            }

            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Creates a refreshed copy of the object's properties.
        /// </summary>
        /// <returns>The refreshed copy. May be <c>null</c>.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IBrokenOutBoundaryHandle> targets = GetLiveTargets();
            if (targets.Count == 0)
                return null;
            return new BrokenOutBoundaryHandlePropertiesProxy(targets, ModifiesDocument);
        }
    }

    /// <summary>
    /// Provides the property view with information about an ICurvePoint. This class may be derived to
    /// overload the properties of particular items, and/or to add new ones.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class CurvePointPropertiesProxy : MultiObjectProxy<ICurvePoint>
    {
        /// <summary>
        /// Creates a <cref>CurvePointPropertiesProxy</cref>.
        /// </summary>
        /// <param name="evals">The curve points for which to provide properties.</param>
        /// <param name="modifiesDocument">True if changes to the properties should be made by changing the document.</param>
        public CurvePointPropertiesProxy(ICollection<ICurvePoint> evals, bool modifiesDocument)
            : base(evals, modifiesDocument, true, false)
        {
            // Adds one read-only "ConstraintsNeeded" entry for each curve point whose grandparent
            // is a DCubed sketch and whose underdefined status text is not empty. For example,
            // three such points add three entries. The status text itself becomes the display
            // name, the value is an empty string, and no setter or getter is given. This
            // constructor does not call Sort.
            foreach (ICurvePoint e in Targets)
            {
                if (e.Parent.Parent.IsDCubedSketch)
                {
                    // Relies on the grandparent being an IEvaluation whose parent is an IDatum;
                    // either cast throws otherwise.
                    IDatum datum = (IDatum)((IEvaluation)(e.Parent.Parent)).Parent;

                    string underdefinedString = DCMSketchCurveProxyHelper.GetUnderdefinedSketchStatus(e, datum);

                    // An empty status string adds no entry for this point.
                    if (underdefinedString != string.Empty)
                    {
                        Properties.Add(new PropertyData(
                            "ConstraintsNeeded",
                            underdefinedString,
                            typeof(string),
                            "Constraints Needed",
                            Resources.EmptyHelp,
                            "",
                            null,
                            null,
                            null,
                            null));
                    }
                }
            }
        }

        /// <summary>
        /// Creates a refreshed copy of the object's properties.
        /// </summary>
        /// <returns>The refreshed copy. May be <c>null</c>.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ICurvePoint> curves = GetLiveTargets();
            if (curves.Count == 0)
                return null;
            return new CurvePointPropertiesProxy(curves, ModifiesDocument);
        }

        /// <summary>
        /// Adds the debug entries after the base ones. For each curve point in a DCubed sketch it
        /// lists every associated constraint, internal constraint and dimension type, one read-only
        /// string entry each, under separate debug categories.
        /// </summary>
        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();

            foreach (ICurvePoint cp in Targets)
            {
                if (cp.Parent.Parent.IsDCubedSketch)
                {
                    IDatum datum = (IDatum)((IEvaluation)(cp.Parent.Parent)).Parent;

                    IList<ConstraintType> associatedConstraintTypes = new List<ConstraintType>();
                    IList<ConstraintType> associatedInternalConstraintTypes = new List<ConstraintType>();
                    IList<ConstraintType> associatedDimensionTypes = new List<ConstraintType>();

                    // The three helper queries each return the types that are associated with this
                    // point within the given datum.
                    associatedConstraintTypes = DCMConstraintHelper.GetAssociatedConstraintTypes(datum, cp);
                    associatedInternalConstraintTypes = DCMConstraintHelper.GetAssociatedInternalConstraintTypes(datum, cp);
                    associatedDimensionTypes = DCMDimensionHelper.GetAssociatedDimensionTypes(datum, cp);

                    foreach (ConstraintType c in associatedConstraintTypes)
                    {
                        // Each constraint becomes an entry named by its constraint name with the
                        // fixed value "Fixed"; no setter or getter is given.
                        Properties.Add(new PropertyData(
                            "ConstraintType",
                            SketchHelper.GetConstraintName(c),
                            typeof(string),
                            DebugResources.DebugConstraints,
                            Resources.EmptyHelp,
                            "Fixed",
                            null,
                            null,
                            null,
                            null));
                    }

                    foreach (ConstraintType c in associatedInternalConstraintTypes)
                    {
                        // Internal constraints use the same layout but their own debug category,
                        // so the two kinds stay apart in the view.
                        Properties.Add(new PropertyData(
                            "ConstraintType",
                            SketchHelper.GetConstraintName(c),
                            typeof(string),
                            DebugResources.DebugInternalConstraints,
                            Resources.EmptyHelp,
                            "Fixed",
                            null,
                            null,
                            null,
                            null));
                    }

                    foreach (ConstraintType c in associatedDimensionTypes)
                    {
                        // Dimensions are named through DCMDimensionHelper rather than SketchHelper
                        // and carry an empty value instead of "Fixed".
                        Properties.Add(new PropertyData(
                            "DimensionType",
                            DCMDimensionHelper.GetDimensionName(c),
                            typeof(string),
                            DebugResources.DebugDCMDimensions,
                            Resources.EmptyHelp,
                            "",
                            null,
                            null,
                            null,
                            null));
                    }
                }
            }
        }
    }
}
