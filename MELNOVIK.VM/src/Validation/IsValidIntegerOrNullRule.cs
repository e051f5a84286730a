/*
 * Passes null or empty strings and fails any other string that int.TryParse rejects.
 */
using System;

namespace MELNOVIK.Validation
{
	public class IsValidIntegerOrNullRule : IntegerStringValidationRule
	{
		public override Boolean Check(String value)
		{
			if (String.IsNullOrEmpty(value)) return true;

			Int32 valueDecimal;
			return int.TryParse(value, out valueDecimal);
		}
	}
}
