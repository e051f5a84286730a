/*
 * Fails only parseable negative integers; unparseable input, such as "1.5", passes.
 */
using System;

namespace MELNOVIK.Validation
{
	public class IsNotNegativeIntegerRule : IntegerStringValidationRule
	{
		public override Boolean Check(String value)
		{
			var valueInt = this.GetIntegerValue(value);
			if (!valueInt.HasValue) return true;
			return valueInt.Value >= 0;
		}
	}
}
