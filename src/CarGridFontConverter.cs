using OblaLio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace OblaLio
{

    /// <summary>
    /// A TypeConverter for Fonts for use within the PropertyGrid. This specialized class shows
    /// an expandable element which (unlike the GDI Font converter), exposes the underlying 
    /// font name, size and unit. GdiCharSet is not shown as a property to edit and GdiVerticalFont
    /// has been removed.
    /// </summary>
    public class CarGridFontConverter : FontConverter
    {
        /// <summary>
        /// Starts from the GDI font properties and keeps only Name, Size and Unit, each renamed
        /// with a translated label.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection gdiCollection = base.GetProperties(context, value, attributes);
            // Starts empty and adds only the properties that pass the filter below.
            PropertyDescriptorCollection collection = new PropertyDescriptorCollection(Collections.EmptyArray<PropertyDescriptor>.Default);

            foreach (PropertyDescriptor pd in gdiCollection)
            {
                // Don't display Bold, Italic, Underline, Strikeout, GdiCharSet or GdiVerticalFont
                if (pd.Name != "GdiCharSet"
                    && pd.Name != "GdiVerticalFont"
                    && pd.Name != "Bold"
                    && pd.Name != "Italic"
                    && pd.Name != "Strikeout"
                    && pd.Name != "Underline"
                   )
                {
                    // Display a translated description for each font property
                    string displayName = null;
                    // Any other kept property gets a null display name, which is passed on to the
                    // proxy unchanged.
                    if (pd.Name == "Name")
				    displayName = Properties.Resources.NameProperty;
                    else if (pd.Name == "Size")
				    displayName = Properties.Resources.Size;
                    else if (pd.Name == "Unit")
				    displayName = Properties.Resources.MaterialUnits;

                    // Copies the attributes into an array so the wrapped descriptor carries the
                    // same attributes as the original.
                    List<Attribute> attributeList = new List<Attribute>();
                    foreach (Attribute att in pd.Attributes)
                    {
                        attributeList.Add(att);
                    }
                    
                    collection.Add(new PropertyDescriptorProxy(pd, displayName, attributeList.ToArray()));
                }
            }

            return collection;
        }
    }
}
