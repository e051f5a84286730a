/*
 * Passes null or any string made only of digit characters; an empty string also passes.
 */
using System;
using System.Linq;

namespace MELNOVIK.Validation
{
	public class DigitCharsOnlyRule : IValidationRule<String>
	{
		public String ValidationMessage { get; set; }

		public Boolean Check(String value)
		{
			if (value == null) return true;
			return value.All(char.IsDigit);
		}
	}
}
