/*
 * Shows a numeric material property as text with its unit symbol and parses such text back; the
 * display name is a format string filled with the same symbol.
 */
using System;
using System.ComponentModel;

namespace OblaLio
{
	public class EditableMaterialPropertyDescriptorProxy : PropertyDescriptorProxy
	{
		public EditableMaterialPropertyDescriptorProxy(PropertyDescriptor original, MaterialUnitType unitType, string name) : base(original, string.Format(name, MaterialProperty.UnitSymbols[unitType]), new Attribute[0])
		{
			this.unitType = unitType;
		}

		/// <summary>
		/// Doubles go through the shared formatter and other values are cast to string; null or
		/// empty text gets no unit appended.
		/// </summary>
		public override object GetValue(object component)
		{
			object value = base.GetValue(component);
			string text;
			if (value is double)
			{
				text = MaterialPropertiesHelper.FormatPropertyValue(new double?((double)value));
			}
			else
			{
				text = (string)value;
			}
			if (!string.IsNullOrEmpty(text))
			{
				return text + " " + MaterialProperty.UnitSymbols[this.unitType];
			}
			return text;
		}

		public override Type ComponentType
		{
			get
			{
				return typeof(MaterialProxy);
			}
		}

		public override Type PropertyType
		{
			get
			{
				return typeof(string);
			}
		}

		public override void SetValue(object component, object value)
		{
			string text = value as string;
			if (text == null)
			{
				base.SetValue(component, value);
				return;
			}
			// Cuts the text just after its last digit to drop the unit, so "12.5 u" (last digit at
			// index 3) becomes "12.5"; text that still fails to parse is ignored.
			int? num = null;
			for (int i = text.Length - 1; i >= 0; i--)
			{
				if (char.IsDigit(text[i]))
				{
					num = new int?(i);
					break;
				}
			}
			if (num != null)
			{
				text = text.Substring(0, num.Value + 1);
			}
			double value2;
			if (double.TryParse(text, out value2))
			{
				base.SetValue(component, value2);
			}
		}

		private readonly MaterialUnitType unitType;
	}
}
