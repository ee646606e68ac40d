/*
 * Exposes one custom user attribute, shared by several parts, as a single property-grid row. The
 * row's type and value are the common type and value among the attributes that are not deleted,
 * and a deleted attribute counts as null. Edits go through Session.Current as one
 * UserAttributeValueCommand over all the attributes, so the change runs as a command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class CustomPartPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Gives out the same collection the descriptor reads and writes, not a copy.
		/// </summary>
		public ICollection<ICustomUserAttribute> UserAttributes
		{
			get
			{
				return this.attributes;
			}
		}

		public CustomPartPropertyDescriptor(ICollection<ICustomUserAttribute> attributes, string name) : base(name, new Attribute[0])
		{
			this.attributes = attributes;
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get
			{
				return typeof(ICustomUserAttribute);
			}
		}

		/// <summary>
		/// Takes the common Type of the live attributes. When it is not a Type, for example because
		/// the types differ, the row falls back to object.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				object commonValue = PropertiesHelper.GetCommonValue<ICustomUserAttribute>(this.attributes, (ICustomUserAttribute a) => (!a.IsDeleted) ? a.Type : null);
				Type result;
				if ((result = (commonValue as Type)) == null)
				{
					result = typeof(object);
				}
				return result;
			}
		}

		/// <summary>
		/// A bool value is turned into its string form. Null, whether from no common value or from
		/// a failed conversion, becomes an empty string, so the grid never gets null.
		/// </summary>
		public override object GetValue(object component)
		{
			object value = PropertiesHelper.GetCommonValue<ICustomUserAttribute>(this.attributes, (ICustomUserAttribute a) => (!a.IsDeleted) ? a.Value : null);
			if (this.PropertyType == typeof(bool))
			{
				BooleanConverter booleanConverter = new BooleanConverter();
				value = booleanConverter.ConvertToString(value);
				return value ?? "";
			}
			return value ?? "";
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Does nothing, although CanResetValue always returns true.
		/// </summary>
		public override void ResetValue(object component)
		{
		}

		/// <summary>
		/// Null values are ignored. Any other value goes to every attribute through one command.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			if (value != null)
			{
				Session.Current.ExecuteCommand(new UserAttributeValueCommand(this.attributes, value));
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		/// <summary>
		/// A new collection is built on each call, which puts the row in the custom-properties
		/// category and attaches the options converter.
		/// </summary>
		public override AttributeCollection Attributes
		{
			get
			{
				return new AttributeCollection(new Attribute[]
				{
					new CategoryAttribute(Properties.Resources.CustomComponentProperties),
					new TypeConverterAttribute(typeof(CustomPartPropertyOptionsConverter)),
					new DescriptionAttribute(string.Empty)
				});
			}
		}

		private ICollection<ICustomUserAttribute> attributes;
	}
}
