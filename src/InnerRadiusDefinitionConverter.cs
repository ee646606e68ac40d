/*
 * Type converter that presents an InnerRadiusDefinitionProxy as an expandable property with
 * "Value" and "Type" children and converts it to and from strings. GetProperties rebuilds the
 * child list from the base converter, wrapping the two kept properties in custom descriptors. With
 * no context, strings are the proxy's XML form; with a context, ConvertTo gives display text and
 * ConvertFrom gives null. CreateInstance builds a new proxy from the edited child values.
 */
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Xml.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using ValueType = OblaLio.SheetMetal.ValueDefinition.ValueType;

namespace OblaLio
{
	public class InnerRadiusDefinitionConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Maps the two ValueType members to localized labels so the Type child shows readable text
		/// instead of enum names.
		/// </summary>
		public class BendRadiusValueTypeConverter : MappedEnumConverter
		{
			public BendRadiusValueTypeConverter()
			{
				base.AddMapping(ValueType.Absolute, Resources.AbsoluteValueText);
				base.AddMapping(ValueType.SheetMetalThicknessRatio, Resources.SheetMetalThicknessRatioText);
			}
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(EmptyArray<PropertyDescriptor>.Default);
			// Only properties named "Value" or "Type" are added; any other property from the base
			// converter is left out of the returned collection.
			foreach (PropertyDescriptor item in base.GetProperties(context, value, attributes))
			{
				// Attributes go into a new list so the "Type" branch can append its converter
				// attribute before the descriptor is built.
				List<Attribute> list = new List<Attribute>();
				foreach (Attribute attribute in item.Attributes)
				{
					list.Add(attribute);
				}
				if (item.Name == "Value")
				{
					propertyDescriptorCollection.Add(new InnerRadiusDefinitionValuePropertyDescriptor(item, item.Name, ArrayHelper.AppendOrCreate(list.ToArray())));
				}
				else if (item.Name == "Type")
				{
					list.Add(new TypeConverterAttribute(typeof(BendRadiusValueTypeConverter)));
					propertyDescriptorCollection.Add(new InnerRadiusDefinitionTypePropertyDescriptor(item, ArrayHelper.AppendOrCreate(list.ToArray()), typeof(ValueType)));
				}
			}
			return propertyDescriptorCollection;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				try
				{
					// With a context, text typed into the grid is not parsed and null is returned.
					if (context != null)
					{
						return null;
					}
					string text = (string)value;
					// Unparseable XML gives InnerRadiusDefinitionProxy.Empty instead of an
					// exception; the outer catch turns any other failure into an ArgumentException
					// naming the input.
					try
					{
						return XmlNoNamespaceWriter.FromXmlString<InnerRadiusDefinitionProxy>(text);
					}
					catch
					{
						return InnerRadiusDefinitionProxy.Empty;
					}
				}
				catch
				{
					throw new ArgumentException("Can not convert '" + (string)value + "' to type InnerRadiusDefinitionProxy");
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is InnerRadiusDefinitionProxy)
			{
				InnerRadiusDefinitionProxy innerRadiusDefinitionProxy = value as InnerRadiusDefinitionProxy;
				// With a context, an Absolute proxy shows its bare value, and a ratio proxy shows
				// the value, two spaces and the localized ratio label in parentheses; without a
				// context the XML string is returned, which ConvertFrom reads back.
				if (context != null)
				{
					if (innerRadiusDefinitionProxy.Type == ValueType.Absolute)
					{
						return innerRadiusDefinitionProxy.Value;
					}
					return innerRadiusDefinitionProxy.Value + "  (" + Resources.SheetMetalThicknessRatioText + ")";
				}
				return XmlNoNamespaceWriter.ToXmlString(innerRadiusDefinitionProxy, null);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InnerRadiusDefinitionProxy))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The keys must match the child property names; a missing key or a value of another
			// type makes the casts throw.
			return new InnerRadiusDefinitionProxy((string)propertyValues["Value"], (ValueType)propertyValues["Type"]);
		}

		/// <summary>
		/// Returning true makes the property grid call CreateInstance after a child edit, so a new
		/// proxy replaces the old one.
		/// </summary>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
