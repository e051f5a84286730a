using System;

namespace MELNOVIK.Validation
{
	public abstract class IntegerStringValidationRule : IValidationRule<String>
	{
		public abstract Boolean Check(String value);

		public String ValidationMessage { get; set; }

		/// <summary>
		/// Returns the integer value of the given string, or null if
		/// the string cannot be converted to an int. Subclasses
		/// can use this function to make their implementation easier.
		/// </summary>
		protected Int32? GetIntegerValue(String value)
		{
			Int32 valueInt;
			// Text with a fraction, group separators or beyond Int32 range yields null, e.g.
			// "3000000000".
			if (int.TryParse(value, out valueInt))
				return valueInt;
			return null;
		}
	}
}
