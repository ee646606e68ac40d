using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using OblaLio.Collections;
using OblaLio.Xml.Serialization;
namespace OblaLio
{
    /// <summary>
    /// Expandable converter for PointProxy: in a property grid it shows only X and Y as child rows,
    /// and it converts to and from strings, as display text or as XML depending on whether a
    /// context is given.
    /// </summary>
    public class PointExpandableConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds a new collection from the base properties, keeping only those named exactly X or
        /// Y, each wrapped in an XYLocationPropertyDescriptor that carries the original descriptor
        /// and its attributes.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Starts empty, so every base property other than X and Y is left out of the result.
            PropertyDescriptorCollection sourceCollection = new PropertyDescriptorCollection(EmptyArray<PropertyDescriptor>.Default);
            foreach (PropertyDescriptor oP in base.GetProperties(context, value, attributes))
            {
                // Copies the descriptor's attributes into an array that is handed to the wrapper.
                List<Attribute> lAttributes = new List<Attribute>();
                foreach (Attribute oAttribute in oP.Attributes)
                {
                    lAttributes.Add(oAttribute);
                }
                	
                if (oP.Name == "X")
                {
                    sourceCollection.Add(new XYLocationPropertyDescriptor(oP, oP.Name, lAttributes.ToArray().AppendOrCreate<Attribute>()));
                }
                else if (oP.Name == "Y")
                {
                    sourceCollection.Add(new XYLocationPropertyDescriptor(oP, oP.Name, lAttributes.ToArray().AppendOrCreate<Attribute>()));
                }

            }
            return sourceCollection;
        }

        /// <summary>
        /// With a non-null context a string yields null; with no context the string is read as
        /// PointProxy XML.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (context != null)
                        return null;

                    string xml = (string)value;
                    try
                    {
                        // Text that does not parse gives PointProxy.Empty rather than an
                        // exception.
                        return XmlNoNamespaceWriter.FromXmlString<PointProxy>(xml);
                    }
                    catch
                    {
                        return PointProxy.Empty;
                    }
                }
                catch
                {
                    throw new ArgumentException("Can not convert '" + (string)value + "' to type PointProxy");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// With a context the result is display text, so X=3 and Y=4 give "3, 4"; with no context
        /// it is XML, the form ConvertFrom reads back.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PointProxy)
            {
                PointProxy point = value as PointProxy;
                if (context != null)
                    return String.Format("{0}, {1}", point.X, point.Y);
                else
                    return XmlNoNamespaceWriter.ToXmlString(point, null);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(PointProxy))
                return true;

            return base.CanConvertTo(context, destinationType);
        }
    
        /// <summary>
        /// Both entries are cast to string, so X and Y values of any other type make this throw.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return new PointProxy((string)propertyValues["X"], (string)propertyValues["Y"]);
        }

        /// <summary>
        /// Returning true lets a property grid rebuild the point through CreateInstance after a
        /// child value is edited.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
