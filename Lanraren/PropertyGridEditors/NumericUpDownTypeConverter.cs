/*
 * Converts typed-in text or other values for numeric grid properties. Values are parsed as
 * decimal, clamped by the property's MinMaxAttribute, and cast back to the property's own type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Lanraren.PropertyGridEditors
{
	public class NumericUpDownTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Claims every source type; inputs that cannot be handled fall through to the base
			// converter in ConvertFrom.
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			try
			{
				var stringValue = value is string ? (string)value : Convert.ChangeType(value, context.PropertyDescriptor.PropertyType).ToString();
				// Parsing uses the current culture, and text that will not parse becomes 1.
				if (!decimal.TryParse(stringValue, out var decimalValue))
					decimalValue = 1;

				var minMaxAttribute = (MinMaxAttribute)context.PropertyDescriptor.Attributes[typeof(MinMaxAttribute)];
				if (minMaxAttribute != null)
					decimalValue = minMaxAttribute.PutInRange(decimalValue);

				// The cast to the property type can round: for an int property, "3.7" becomes 4.
				return Convert.ChangeType(decimalValue, context.PropertyDescriptor.PropertyType);
			}
			catch
			{
				return base.ConvertFrom(context, culture, value);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			try
			{
				// Non-string targets skip the property-type step and go straight to
				// destinationType.
				return destinationType == typeof(string) ? Convert.ChangeType(value, context.PropertyDescriptor.PropertyType).ToString() : Convert.ChangeType(value, destinationType);
			}
			catch
			{
				// ignored
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
