/*
 * Lets a property grid show a material as an expandable row and converts material proxies to and
 * from strings. GetProperties rebuilds the child rows from the base descriptors. It reads the
 * current material and units from the edited instance when that instance is an
 * IMaterialPropertiesProxy, and picks the mesh descriptor variants for mesh body proxies.
 * ConvertTo and ConvertFrom mirror each other: with a context the string is just the material
 * name. Without one, ConvertTo writes an XML journal, and ConvertFrom reads that journal or falls
 * back to a comma-separated name and density.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{

    public class ComplexMaterialConverter : ExpandableObjectConverter
    {


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports MaterialProxy as a destination on top of whatever the base converter
            // accepts.
            if (destinationType == typeof(MaterialProxy)) 
                return true;
            return base.CanConvertTo(context, destinationType);
        }


        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection baseProps = base.GetProperties(context, value, attributes);
            // Starts empty, so only rows added in the loop below appear, and any base property
            // whose name is not matched here is dropped.
            PropertyDescriptorCollection result =
                new PropertyDescriptorCollection(OblaLio.Collections.EmptyArray<PropertyDescriptor>.Default);

            IMaterial material = null;
            Numeric.IUnits units = null;
            // If the edited instance is not an IMaterialPropertiesProxy, material and units stay
            // null. The material then counts as unknown, so only read-only Density and IsFluid
            // rows are produced.
            IMaterialPropertiesProxy contextInstance = context.Instance as IMaterialPropertiesProxy;
            if (contextInstance != null)
            {
                material = contextInstance.GetMaterial() as IMaterial;
                units = contextInstance.ProxyUnits;
            }
            // A mesh body's material rows take the mesh descriptors.
            bool meshes = contextInstance is MeshBodyPropertiesProxy;

            foreach (PropertyDescriptor prop in baseProps)
            {
                // Copies the base row's attributes so each wrapped row keeps them;
                // ReadOnlyAttribute.Yes or a BooleanConverter attribute is passed along with this
                // copy through AppendOrCreate where a row needs it.
                List<Attribute> newAttributes = new List<Attribute>();
                foreach (Attribute attribute in prop.Attributes)
                {
                    newAttributes.Add(attribute);
                }

                // The Material property itself never becomes a child row.
                if (prop.Name == "Material")
                {
                    continue;
                }
                if (prop.Name == "Density")
                {
                    // With no material or the unknown-material name, density is shown but locked.
                    // A known material gets the editable descriptor, which also receives the
                    // proxy's units.
                    if ((material == null) || (material.Name == BodyMaterial.UnknownMaterialName))
                    {
                        result.Add(meshes ? (PropertyDescriptor)new MeshDensityPropertyDescriptorProxy(prop, Properties.Resources.MaterialDensity, newAttributes.ToArray().AppendOrCreate(ReadOnlyAttribute.Yes)) : new DensityPropertyDescriptorProxy(prop, Properties.Resources.MaterialDensity, newAttributes.ToArray().AppendOrCreate(ReadOnlyAttribute.Yes)));
                    }
                    else
                    {
                        result.Add(meshes ? (PropertyDescriptor)new MeshDensityEditablePropertyDescriptiorProxy(prop, Properties.Resources.MaterialDensity, newAttributes.ToArray(), units) : new DensityEditablePropertyDescriptiorProxy(prop, Properties.Resources.MaterialDensity, newAttributes.ToArray(), units));
                    }
                    continue;
                }
                if (prop.Name == "IsFluid")
                {
                    // IsFluid always carries a BooleanConverter and is read-only under the same
                    // unknown-material test used for Density.
                    if ((material == null) || (material.Name == BodyMaterial.UnknownMaterialName))
                    {
                        result.Add(meshes ? (PropertyDescriptor)new MeshIsFluidPropertyDescriptorProxy(prop, Properties.Resources.IsFluid, newAttributes.ToArray().AppendOrCreate(ReadOnlyAttribute.Yes, new TypeConverterAttribute(typeof(BooleanConverter)))) : new IsFluidPropertyDescriptorProxy(prop, Properties.Resources.IsFluid, newAttributes.ToArray().AppendOrCreate(ReadOnlyAttribute.Yes, new TypeConverterAttribute(typeof(BooleanConverter)))));
                    }
                    else
                    {
                        result.Add(meshes ? (PropertyDescriptor)new MeshIsFluidEditablePropertyDescriptiorProxy(prop, Properties.Resources.IsFluid, newAttributes.ToArray().AppendOrCreate(new TypeConverterAttribute(typeof(BooleanConverter)))) : new IsFluidEditablePropertyDescriptiorProxy(prop, Properties.Resources.IsFluid, newAttributes.ToArray().AppendOrCreate(new TypeConverterAttribute(typeof(BooleanConverter)))));
                    }
                    continue;
                }
                // Every row past this point needs a known material; with a null or unknown
                // material, all remaining base properties are skipped.
                if ((material == null) || (material.Name == BodyMaterial.UnknownMaterialName))
                {
                    continue;
                }
                if (prop.Name == "TensileStrength")
                {
                    // Strength and both moduli use the Pressure unit type. Poisson's ratio below
                    // is Unitless, and the thermal rows use their own unit types.
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialTensileStrength) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialTensileStrength));
                    continue;
                }
                if (prop.Name == "ElasticModulus")
                {
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialElasticModulus) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialElasticModulus));
                    continue;
                }
                if (prop.Name == "ShearModulus")
                {
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialShearModulus) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Pressure, Properties.Resources.MaterialShearModulus));
                    continue;
                }
                if (prop.Name == "PoissonsRatio")
                {
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Unitless, Properties.Resources.MaterialPoissonsRatio) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.Unitless, Properties.Resources.MaterialPoissonsRatio));
                    continue;
                }
                if (prop.Name == "ThermalConductivity")
                {
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.ThermalConductivity, Properties.Resources.MaterialThermalConductivity) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.ThermalConductivity, Properties.Resources.MaterialThermalConductivity));
                    continue;
                }
                if (prop.Name == "SpecificHeat")
                {
                    result.Add(meshes ? (PropertyDescriptor)new MeshEditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.SpecificHeat, Properties.Resources.MaterialSpecificHeat) : new EditableMaterialPropertyDescriptorProxy(prop, MaterialUnitType.SpecificHeat, Properties.Resources.MaterialSpecificHeat));
                    continue;
                }
            }

            // Rows come out in the base descriptor order, filtered and wrapped as above.
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Only MaterialProxy to string is handled here; every other value or target type
                // goes to the base converter.
                if (value is MaterialProxy)
                {
                    var materialProxy = (MaterialProxy)value;
                    // With no context, the whole proxy is written as an XML MaterialProxyJournal,
                    // which ConvertFrom's no-context branch reads back. With a context, only the
                    // material name is returned.
                    if (context == null)
                        return Xml.Serialization.XmlNoNamespaceWriter.ToXmlString<MaterialProxyJournal>(new MaterialProxyJournal(materialProxy));
                    return materialProxy.Material;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) 
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            if (value is string)
            {
                try
                {
                    string name = null;

                    MaterialProperties materialProperties = new MaterialProperties();

                    if (context != null)
                    {
                        // With a context, the text is taken as a material name; blank or
                        // whitespace-only input yields the unknown-material proxy with its default
                        // density.
                        name = ((string)value).Trim();

                        if (string.IsNullOrEmpty(name.Trim()))
                        {
                            return new MaterialProxy(BodyMaterial.UnknownMaterialName, BodyMaterial.UnknownMaterialDensity);
                        }

                        IMaterialPropertiesProxy contextInstance = context.Instance as IMaterialPropertiesProxy;
                        if (contextInstance != null)
                        {
                            // When the instance has material properties, the properties of its
                            // current material are carried into the new proxy, so changing the
                            // name keeps them.
                            object obj = contextInstance.GetMaterialProps();
                            if (obj != null)
                            {
                                MaterialProxy materialProxy = (MaterialProxy)obj;
                                materialProperties = (contextInstance.GetMaterial() as IMaterial).MaterialProperties;
                            }
                        }

                        // Density is passed as null here instead of being taken from the current
                        // material.
                        return new MaterialProxy(name, default(double?), materialProperties);
                    }

                    string proxyXmlString = (string)value;

                    try
                    {
                        // No context: the text is first read as an XML journal, restoring name,
                        // density, IsFluid and the property value array.
                        MaterialProxyJournal proxyFromJournal = Xml.Serialization.XmlNoNamespaceWriter.FromXmlString<MaterialProxyJournal>(proxyXmlString);
                        return new MaterialProxy(proxyFromJournal.Name, BodyMaterial.UnknownMaterialDensity) { Density = proxyFromJournal.Density, IsFluid = proxyFromJournal.IsFluid, GetValueAndUnitsArray = proxyFromJournal.Properties };
                    }
                    catch
                    {
                        // Fallback for non-XML text, split at the first comma. For example
                        // "Steel,7850" gives name "Steel" and density 7850, while "Steel,null"
                        // gives a null density. Text without a comma gives the unknown-material
                        // proxy.
                        int comma = proxyXmlString.IndexOf(',');
                        if (comma != -1)
                        {
                            name = proxyXmlString.Substring(0, comma);
                            string densityValue = proxyXmlString.Substring(comma + 1);
                            return new MaterialProxy(name, (densityValue == "null") ? default(double?) : densityValue.ConvertFromInvariantStringTo<double?>());
                        }
                        else
                        {
                            return new MaterialProxy(BodyMaterial.UnknownMaterialName, BodyMaterial.UnknownMaterialDensity);
                        }
                    }
                }
                catch
                {
                    // Any failure inside, including density text that will not convert, surfaces
                    // as an ArgumentException quoting the input.
                    throw new ArgumentException("Can not convert '" + (string)value + "' to type MaterialProxy");
                }
            }
            // Non-string values are left to the base converter.
            return base.ConvertFrom(context, culture, value);
        }



    }

}
