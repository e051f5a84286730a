/*
 * Passes when the amount parsed by GetDecimalValue equals its own RoundFull result for this
 * currency. Input that yields no decimal value also passes.
 */
using MELNOVIK.Model;
using MELNOVIK.MVVM;
using System;

namespace MELNOVIK.Validation
{
	public class IsFullRoundedAmountRule : DecimalStringValidationRule
	{
		private readonly Currency _currency;

		public IsFullRoundedAmountRule(Currency currency)
		{
			_currency = currency ?? throw new ArgumentNullException(nameof(currency));
		}

		public override bool Check(string value)
		{
			var decimalValue = GetDecimalValue(value);

			if (!decimalValue.HasValue)
			{
				return true;
			}

			return _currency.RoundFull(decimalValue.Value) == decimalValue.Value;
		}
	}
}
