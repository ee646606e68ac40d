/*
 * Shows and edits the data type of a custom user attribute across a selection as a localized
 * label. GetValue maps the common Type to one of four resource labels (text, number, bool or
 * date), and SetValue maps a label back to its Type and runs a UserAttributeTypeCommand over all
 * the attributes through Session.Current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class CustomPartPropertyTypeField : PropertyDescriptor
	{
		public CustomPartPropertyTypeField(ICollection<ICustomUserAttribute> attributes) : base(Properties.Resources.TypeProperty, new Attribute[0])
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
		/// A deleted attribute yields null. Any Type other than double, bool or DateTime shows as
		/// text, so the common label compares these display strings, not the raw Types.
		/// </summary>
		public override object GetValue(object component)
		{
			return PropertiesHelper.GetCommonValue<ICustomUserAttribute>(this.attributes, delegate(ICustomUserAttribute attribute)
			{
				if (attribute.IsDeleted)
				{
					return null;
				}
				if (attribute.Type == typeof(string))
				{
					return Properties.Resources.TextType;
				}
				if (attribute.Type == typeof(double))
				{
					return Properties.Resources.NumberType;
				}
				if (attribute.Type == typeof(bool))
				{
					return Properties.Resources.BoolType;
				}
				// This check is reached only after string, double and bool are ruled out, so any
				// remaining type other than DateTime is shown as text.
				if (attribute.Type != typeof(DateTime))
				{
					return Properties.Resources.TextType;
				}
				return Properties.Resources.DateType;
			});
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
				return typeof(string);
			}
		}

		public override void ResetValue(object component)
		{
		}

		/// <summary>
		/// Input that is not a string, or a string that matches none of the four labels, is ignored
		/// silently with no command run.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			string text = value as string;
			if (text == null)
			{
				return;
			}
			// Labels are compared with ordinal string equality, so the text must match the
			// resource string exactly, including case.
			if (text == Properties.Resources.NumberType)
			{
				Session.Current.ExecuteCommand(new UserAttributeTypeCommand(this.attributes, typeof(double)));
				return;
			}
			if (text == Properties.Resources.TextType)
			{
				Session.Current.ExecuteCommand(new UserAttributeTypeCommand(this.attributes, typeof(string)));
				return;
			}
			if (text == Properties.Resources.BoolType)
			{
				Session.Current.ExecuteCommand(new UserAttributeTypeCommand(this.attributes, typeof(bool)));
				return;
			}
			if (text == Properties.Resources.DateType)
			{
				Session.Current.ExecuteCommand(new UserAttributeTypeCommand(this.attributes, typeof(DateTime)));
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		public override AttributeCollection Attributes
		{
			get
			{
				// Attaches CustomTypeNameConverter, which the grid uses to convert this row's
				// value to and from text.
				return new AttributeCollection(new Attribute[]
				{
					new TypeConverterAttribute(typeof(CustomTypeNameConverter))
				});
			}
		}

		private ICollection<ICustomUserAttribute> attributes;
	}
}
