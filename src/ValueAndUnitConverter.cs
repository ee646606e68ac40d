/*
 * Customises how a value-and-units object appears and converts in a property grid. GetProperties
 * rebuilds the expandable child properties: "Value" is wrapped in a ValuePropertyDescriptor,
 * "Units" in a ReadOnlyUnitPropertyDescriptor, and any other property passes through unchanged.
 * ConvertTo renders a ValueAndUnitsProxy as one display string. Whether the object can be
 * converted from another type, or rebuilt through CreateInstance, depends on the Material of the
 * MaterialProxy found in context.Instance. Those two checks use opposite conditions.
 */
#region Using directives
using Microsoft.Win32;

using OblaLio.Collections;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom Property converter for Value and Units combination
    /// </summary>
    public class ValueAndUnitConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Get properties collection
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Starts a collection from EmptyArray<PropertyDescriptor>.Default and fills it with
            // one descriptor per base property, in the base order.
            PropertyDescriptorCollection collection = new PropertyDescriptorCollection(EmptyArray<PropertyDescriptor>.Default);
            PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
            foreach (PropertyDescriptor pd in properties)
            {
                // Copies the original attributes so that each wrapper descriptor carries the same
                // metadata as the property it replaces.
                List<Attribute> retAttributes = new List<Attribute>();
                foreach (Attribute att in pd.Attributes)
                {
                    retAttributes.Add(att);
                }
                if (pd.Name == "Value")
                {
                    // The wrapper keeps the original name and gets the copied attributes; the
                    // empty array appends no extra attributes.
                    collection.Add(new ValuePropertyDescriptor(pd, pd.Name, ArrayHelper.AppendOrCreate(retAttributes.ToArray(), new Attribute[0])));
                }
                else if (pd.Name == "Units")
                {
                    // Units are shown through a descriptor that reports itself read-only and takes
                    // its display name from the resources.
                    collection.Add(new ReadOnlyUnitPropertyDescriptor(pd, ArrayHelper.AppendOrCreate(retAttributes.ToArray(), new Attribute[0])));
                }
                else
                {
                    collection.Add(pd);
                }
            }
            return collection;
        }

        /// <summary>
        /// Convert values
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return null;
        }

        /// <summary>
        /// Check if a conversion is possible
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            // The exact type is compared, so a subclass of MaterialProxy falls to the final false.
            if (context.Instance.GetType() == typeof(MaterialProxy))
            {
                MaterialProxy mpContext = (MaterialProxy)context.Instance;

                // Conversion from another type is offered only when no material is set or the
                // material equals BodyMaterial.UnknownMaterialName.
                if (mpContext.Material == null || ((MaterialProxy)context.Instance).Material == BodyMaterial.UnknownMaterialName)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Convert values
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // For example, Value "2.5" and Units "kg" give "2.5 kg"; a null context or any other
            // value or target type goes to the base converter.
            if ((destinationType == typeof(string)) && (context != null) && (value is ValueAndUnitsProxy))
            {
                return ((value as ValueAndUnitsProxy).Value + " " + (value as ValueAndUnitsProxy).Units);
            }
            return base.ConvertTo(context, culture, value, destinationType);

        }

        /// <summary>
        /// Check if a convwesion is possible
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // ValueAndUnitsProxy is accepted as a target type here; every other type is decided by
            // the base converter.
            if (destinationType == typeof(ValueAndUnitsProxy))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Create a new proxy instance
        /// </summary>
        /// <param name="context"></param>
        /// <param name="propertyValues"></param>
        /// <returns></returns>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Reads the dictionary entries whose keys match the two property names handled in
            // GetProperties, and casts each of them to string.
            return new ValueAndUnitsProxy((string)propertyValues["Value"], (string)propertyValues["Units"]);
        }

        /// <summary>
        /// Check to see if the Create Instance option is active
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            // The cast requires context.Instance to be a MaterialProxy.
            MaterialProxy mpContext = (MaterialProxy)context.Instance;

            // The reverse of the CanConvertFrom test: only a set material that is not the unknown
            // name allows instance creation.
            if (mpContext.Material != null && mpContext.Material != BodyMaterial.UnknownMaterialName)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
