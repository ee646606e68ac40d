/*
 * Converts a dimension arrow-style value for a property grid. When expanded, the value shows child
 * rows, filtered by arrow: Length and Width become renamed proxies with a one-entry combo-box
 * editor, Style is hidden, and Width is dropped when the arrow is shown as a size. String
 * conversion has two modes. With no context it uses a full "style,length,width" form, with lengths
 * in invariant text and "null" for missing parts. With a context it uses only the style text,
 * through the owning proxy's style converter, taking length and width from that proxy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    public class DimensionArrowStylePropertyConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Converting to the property type itself is always allowed; any other destination
            // defers to the base converter.
            if (destinationType == typeof(DimensionArrowStyleProperty))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The base expandable converter lists the value's public properties; the filtered
            // result is collected into properties.
            PropertyDescriptorCollection allprops = base.GetProperties(context, value, attributes);

            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(Collections.EmptyArray<PropertyDescriptor>.Default);

            // DS-384
            int arrowIndex = 0;
            // Arrow1Style and ArrowStyle select the first arrow and Arrow2Style the second; any
            // other name keeps index 0. This reads context.PropertyDescriptor, so a context with a
            // descriptor is required.
            if (context.PropertyDescriptor.Name == Resources.Arrow1Style || context.PropertyDescriptor.Name == Resources.ArrowStyle)
                arrowIndex = 0;
            else if (context.PropertyDescriptor.Name == Resources.Arrow2Style)
                arrowIndex = 1;

            IDetailSettings details = null;
            IDimensionPropertiesProxy dimproperties = context.Instance as IDimensionPropertiesProxy;
            // Without a dimension proxy as the instance, the unfiltered base list is returned.
            if (dimproperties == null)
                return allprops;

            dimproperties.GetArrowLength(arrowIndex);
            dimproperties.GetArrowWidth(arrowIndex);
            details = dimproperties.Settings;
            IUnits units = MultiObjectProxy<IEvaluation>.CurrentUnits;
            // With no current units nothing can be formatted, so the unfiltered list is returned.
            if (units == null)
                return allprops;

            double length = 0;
            // isSize decides both the Length row's label and whether a Width row appears; length
            // receives the value that is pre-filled into the editor.
            bool isSize = dimproperties.IsShowSize(arrowIndex, out length);

            foreach (PropertyDescriptor property in allprops)
            {
                List<Attribute> attributesToAdd = new List<Attribute>();
                // The existing attributes are copied so the proxy keeps them and only adds the
                // editor attribute.
                foreach (Attribute a in property.Attributes)
                    attributesToAdd.Add(a);

                if (property.Name == "Length")  //$NON-NLS-1$
                {
                    EditableComboBoxTypeEditor editList = new EditableComboBoxTypeEditor();
                    // The combo list holds a single entry: the arrow length formatted in the
                    // current units.
                    editList.ListBox.Items.Add(OblaLio.Numeric.Length.Format(length, units, false));
                    string name = isSize ? OblaLio.Properties.Resources.Size : OblaLio.Properties.Resources.ArrowLength;   //$NON-NLS-1$ //$NON-NLS-2$
                    properties.Add(new PropertyDescriptorProxy(property, name, Collections.ArrayHelper.AppendOrCreate(attributesToAdd.ToArray(),
                        new Attribute[] { new EditorInstanceAttribute(editList) }))); //$NON-NLS-1$
                }
                else if (property.Name == "Width") //$NON-NLS-1$
                {
                    // When the arrow is shown as a size there is no width to edit, so the Width
                    // row is left out entirely.
                    if (!isSize)
                    {
                        EditableComboBoxTypeEditor editList = new EditableComboBoxTypeEditor();
                        // The preset width comes from the shared settings' LeaderArrowWidth, not
                        // from the selected arrow, and the cast throws if Settings is not an
                        // IUserDetailSettings.
                        editList.ListBox.Items.Add(OblaLio.Numeric.Length.Format(((IUserDetailSettings)details).LeaderArrowWidth, units, false));
                        properties.Add(new PropertyDescriptorProxy(property, OblaLio.Properties.Resources.Width, Collections.ArrayHelper.AppendOrCreate(attributesToAdd.ToArray(),
                            new Attribute[] { new EditorInstanceAttribute(editList) }))); //$NON-NLS-1$
                    }
                }
                else if (property.Name == "Style")  //$NON-NLS-1$
                {
                    // we don't include the arrow style, we'll deal with it separately
                }
                else
                {
                    // Properties other than Length, Width and Style pass through unchanged.
                    properties.Add(property);
                }
            }
            return properties;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DimensionArrowStyleProperty)
            {
                DimensionArrowStyleProperty arrowStyleProperty = (DimensionArrowStyleProperty)value;

                // A null context means serialising the whole value, so all three parts are
                // written.
                if (context == null)
                {
                    IUnits units = MultiObjectProxy<IEvaluation>.CurrentUnits;

                    // The style is written in its ExtensibleEnum serialized form, or the literal
                    // "null" when no style is set.
                    string style = arrowStyleProperty.Style.HasValue ? ((ExtensibleEnum<PropertyPageLeaderArrowStyle>)arrowStyleProperty.Style.Value).Serialize() : "null";
                    string length = string.Empty;
                    string width = string.Empty;
                    if (arrowStyleProperty.Length != null)
                    {
                        double? d = null;
                        try
                        {
                            // A length that cannot be parsed raises CommandException, which is
                            // swallowed, so d stays null and the null form is written instead.
                            d = DimensionPropertiesProxy.GetNullableLengthFromString(arrowStyleProperty.Length, units);
                        }
                        catch (CommandException) { }
                        length = DimensionPropertiesProxy.GetInvariantLengthStringFromNullable(d);
                    }
                    else
                        length = "null";

                    if (arrowStyleProperty.Width != null)
                    {
                        double? d = null;
                        try
                        {
                            d = DimensionPropertiesProxy.GetNullableLengthFromString(arrowStyleProperty.Width, units);
                        }
                        catch (CommandException) { }
                        width = DimensionPropertiesProxy.GetInvariantLengthStringFromNullable(d);
                    }
                    else
                        width = "null";

                    // For example, a set style S, a length L and no width give "S,L,null";
                    // ConvertFrom splits this at the first two commas.
                    return style + "," + length + "," + width;
                }

                // With a context only the style text is shown, so the instance must be a dimension
                // proxy exposing a TypeConverter as StyleConverter.
                return (string)((TypeConverter)(context.Instance as IDimensionPropertiesProxy).StyleConverter).ConvertTo(arrowStyleProperty.Style, typeof(string));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // don't know what else to do, don't throw run-time exception, at least
            if (!(value is string))
                return base.ConvertFrom(context, culture, value);

            try
            {
                if (context == null)
                {
                    string arrow1Length = string.Empty;
                    string arrow1Width = string.Empty;

                    IUnits units = MultiObjectProxy<IEvaluation>.CurrentUnits;

                    string s = (string)value;
                    // The first comma ends the style token. The second comma splits length from
                    // width, and width takes the rest of the string. For "A,B,C": index 1, index2
                    // 3, length Substring(2, 1) "B", width Substring(4) "C".
                    int index = s.IndexOf(',');
                    int index2 = -1;

                    if (index != -1)
                    {
                        string arrow1string = s.Substring(0, index);
                        PropertyPageLeaderArrowStyle? arrow1 = null;
                        // The literal "null" token leaves the style unset rather than
                        // deserializing it.
                        if (arrow1string != "null")
                            arrow1 = (PropertyPageLeaderArrowStyle)ExtensibleEnum<PropertyPageLeaderArrowStyle>.Deserialize(arrow1string);

                        index2 = s.IndexOf(',', index + 1);
                        if (index2 != -1)
                        {
                            arrow1Length = s.Substring(index + 1, index2 - index - 1);
                            arrow1Width = s.Substring(index2 + 1);

                            if (arrow1Length != "null")
                            {
                                // The invariant length is parsed in the current units and then
                                // re-formatted as a display string in those units.
                                arrow1Length = DimensionPropertiesProxy.GetLengthStringFromNullable(DimensionPropertiesProxy.GetNullableLengthFromInvariantString(arrow1Length, units), units);
                            }
                            else
                                arrow1Length = null;

                            if (arrow1Width != "null")
                            {
                                arrow1Width = DimensionPropertiesProxy.GetLengthStringFromNullable(DimensionPropertiesProxy.GetNullableLengthFromInvariantString(arrow1Width, units), units);
                            }
                            else
                                arrow1Width = null;

                            return new DimensionArrowStyleProperty(arrow1, arrow1Length, arrow1Width);
                        }
                    }

                    // A string with fewer than two commas falls back to ArrowOutside with
                    // Resources.Default for both length and width.
                    return new DimensionArrowStyleProperty(PropertyPageLeaderArrowStyle.ArrowOutside, Resources.Default, Resources.Default);
                }
                else
                {
                    // In this mode the string carries only the style. The length and width are
                    // read from the proxy's current values for the arrow chosen by descriptor
                    // name, using the same index rule as GetProperties.
                    IDimensionPropertiesProxy props = (IDimensionPropertiesProxy)context.Instance;
                    int index = 0;
                    // DS-384
                    if (context.PropertyDescriptor.Name == Resources.Arrow1Style || context.PropertyDescriptor.Name == Resources.ArrowStyle)
                        index = 0;
                    else if (context.PropertyDescriptor.Name == Resources.Arrow2Style)
                        index = 1;

                    string arrow1length = props.GetArrowLengthString(index);
                    string arrow1width = props.GetArrowWidthString(index);

                    return new DimensionArrowStyleProperty((PropertyPageLeaderArrowStyle)((TypeConverter)props.StyleConverter).ConvertFrom(context, culture, value), arrow1length, arrow1width);
                }
            }
            catch
            {
                // Any failure is reported as a CommandException with the InvalidProperty message.
                // This covers a failed deserialize, a failed cast, or a failed parse in either
                // branch.
                throw CommandException.Create(Resources.InvalidProperty);
            }
        }
    }
}
