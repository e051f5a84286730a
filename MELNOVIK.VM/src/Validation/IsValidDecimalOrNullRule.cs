/*
 * Passes null or empty strings and fails any other string that decimal.TryParse rejects.
 */
using System;

namespace MELNOVIK.Validation
{
	public class IsValidDecimalOrNullRule : DecimalStringValidationRule
	{
		public override Boolean Check(String value)
		{
			if (String.IsNullOrEmpty(value)) return true;

			Decimal valueDecimal;
			return decimal.TryParse(value, out valueDecimal);
		}
	}
}
