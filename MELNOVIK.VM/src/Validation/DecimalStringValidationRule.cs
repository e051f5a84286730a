using System;

namespace MELNOVIK.Validation
{
	/// <summary>
	/// Base class for validation rules that work on strings that 
	/// can be converted to decimal values.
	/// </summary>
	public abstract class DecimalStringValidationRule: IValidationRule<String>
	{
		/// <summary>
		/// Subclasses return true for empty or unparseable text, leaving format errors to a
		/// separate rule.
		/// </summary>
		public abstract Boolean Check(String value);

		public String ValidationMessage { get; set; }

		/// <summary>
		/// Returns the decimal value of the given string, or null if
		/// the string cannot be converted to a decimal. Subclasses
		/// can use this function to make their implementation easier.
		/// </summary>
		protected Decimal? GetDecimalValue(String value)
		{
			decimal valueDecimal;
			// TryParse uses the current culture, so the decimal separator follows the device
			// locale; null text returns null.
			if (decimal.TryParse(value, out valueDecimal))
				return valueDecimal;
			return null;
		}
	}
}
