/*
 * Declares the inclusive numeric bounds, step size and precision that the property-grid converter
 * and drop-down editor use to clamp values.
 */
using System;

namespace Lanraren.PropertyGridEditors
{
	[AttributeUsage(AttributeTargets.Property)]
	public class MinMaxAttribute : Attribute
	{
		/// <summary>
		/// Limits to 0..max in whole steps.
		/// </summary>
		public MinMaxAttribute(ushort max) : this(0, max, 1)
		{
		}

		public MinMaxAttribute(int min, int max, int increment = 1) : this(min, max, increment, 0)
		{
		}

		public MinMaxAttribute(decimal min, decimal max, decimal increment = 1, int decimalPlaces = 0)
		{
			Min = min;
			Max = max;
			Increment = increment;
			DecimalPlaces = decimalPlaces;
		}

		public decimal Min { get; }

		public decimal Max { get; }

		public decimal Increment { get; }

		public int DecimalPlaces { get; }

		public bool IsInRange(object value)
		{
			// Throws when the value is null or cannot be converted to decimal.
			var decimalValue = (decimal)Convert.ChangeType(value, typeof(decimal));
			return decimalValue <= Max && decimalValue >= Min;
		}

		/// <summary>
		/// Clamps to the inclusive bounds: with 0..10, 12 becomes 10, -3 becomes 0 and 7 stays 7.
		/// </summary>
		public decimal PutInRange(object value)
		{
			var decimalValue = (decimal)Convert.ChangeType(value, typeof(decimal));
			if (decimalValue > Max)
				decimalValue = Max;
			else if (decimalValue < Min)
				decimalValue = Min;

			return decimalValue;
		}
	}
}
