/*
 * Shows and edits the value of a custom user attribute across a selection. GetValue gives the
 * common value among attributes that are not deleted, and PropertyType gives their common Type, or
 * object when it has none. When that type is bool the row gets a BooleanConverter. Non-null edits
 * run as a single UserAttributeValueCommand over all the attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class CustomPartPropertyValueField : PropertyDescriptor
	{
		public CustomPartPropertyValueField(ICollection<ICustomUserAttribute> attributes) : base(Properties.Resources.ValueProperty, new Attribute[0])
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

		public override object GetValue(object component)
		{
			// Gives the raw common value, with deleted attributes counted as null. Unlike
			// CustomPartPropertyDescriptor, it does not turn null into an empty string or bool
			// into text.
			return PropertiesHelper.GetCommonValue<ICustomUserAttribute>(this.attributes, (ICustomUserAttribute a) => (!a.IsDeleted) ? a.Value : null);
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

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

		public override AttributeCollection Attributes
		{
			get
			{
				// PropertyType is worked out again on each call, so the converter follows the
				// attributes' current type.
				if (this.PropertyType == typeof(bool))
				{
					return new AttributeCollection(new Attribute[]
					{
						new TypeConverterAttribute(typeof(BooleanConverter))
					});
				}
				// Any type other than bool keeps the descriptor's own attributes, which were built
				// from the empty array passed to the base.
				return base.Attributes;
			}
		}

		public override void ResetValue(object component)
		{
		}

		public override void SetValue(object component, object value)
		{
			// A null value runs no command, so it cannot clear the attributes.
			if (value != null)
			{
				Session.Current.ExecuteCommand(new UserAttributeValueCommand(this.attributes, value));
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		private ICollection<ICustomUserAttribute> attributes;
	}
}
