/*
 * Lets a property grid show colors that may come from a material: ColorHelper wraps an IColor
 * value, ColorEditor paints it and ColorConverter turns it into text. The converter prefers the
 * material's name and falls back to the ARGB components when the helper has no material.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace OblaLio
{
    public class ColorConverter : TypeConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            // Conversion to IColorHelper itself is refused, even where the base converter would
            // allow it.
            if (destinationType == typeof(IColorHelper))
                return false;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is IColorHelper)
            {
                string asString = string.Empty;
                IColorHelper colorHelper = value as IColorHelper;
                IColorMaterial colorMaterial = colorHelper.ColorMaterial;
                if (colorMaterial != null)
                {
                    asString = colorMaterial.Name;
                }
                else
                {
                    Color c = colorHelper.Color;
                    // Opaque red gives the localized ARGB label followed by ": 255, 255, 0, 0".
                    asString = string.Format("{0}: {1}, {2}, {3}, {4}", Properties.Resources.ARGB, c.A, c.R, c.G, c.B);
                }
                return asString;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    [Editor(typeof(ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(ColorConverter))]
    public class ColorHelper<T> : IColorHelper where T : IColor
    {
        T color;
        public ColorHelper(T color)
        {
            this.color = color;
        }


        public Color Color
        {
            get { return color.Color; }
        }

        public IColorMaterial ColorMaterial
        {
            // Generic classes are not covariant, so this test matches only when T is exactly
            // IColorMaterial. A helper built over a concrete material type returns null here.
            get 
            {
                ColorHelper<IColorMaterial> matHelper = this as ColorHelper<IColorMaterial>;
                if (matHelper != null)
                    return matHelper.color;
                return null;
            }
        }

        public override bool Equals(object obj)
        {
            // Helpers of a different closed generic type never compare equal, even when their
            // wrapped values would.
            var other = obj as ColorHelper<T>;
            return other != null && color.Equals(other.color);
        }

        public override int GetHashCode()
        {
            // Uses only the wrapped value's hash, so two equal helpers get the same hash code.
            return color.GetHashCode();
        }
    }
}
