/*
 * Fails only parseable negative decimals; unparseable input passes, so "-0.5" fails and "abc"
 * passes.
 */
using System;

namespace MELNOVIK.Validation
{
	public class IsNotNegativeDecimalRule : DecimalStringValidationRule
	{
		public override Boolean Check(String value)
		{
			var valueDecimal = this.GetDecimalValue(value);
			if (!valueDecimal.HasValue) return true;
			return valueDecimal.Value >= 0;
		}
	}
}
