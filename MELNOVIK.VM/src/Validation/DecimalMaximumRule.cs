/*
 * Passes a string that is empty, null or not parseable as a decimal; otherwise requires it to be
 * at most MaximumValue, inclusive.
 */
using System;

namespace MELNOVIK.Validation
{
	public class DecimalMaximumRule : DecimalStringValidationRule
	{
		public Decimal MaximumValue { get; set; }

		public override Boolean Check(String value)
		{
			if (String.IsNullOrEmpty(value)) return true;

			Decimal valueDecimal;
			if (decimal.TryParse(value, out valueDecimal))
				return valueDecimal <= this.MaximumValue;

			return true;
		}
	}
}
