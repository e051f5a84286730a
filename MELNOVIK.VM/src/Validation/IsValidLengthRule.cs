/*
 * Checks a string's length against optional bounds.
 */
using System;

namespace MELNOVIK.Validation
{
	/// <summary>
	/// Both bounds are inclusive, so with min 3 and max 5, "ab" fails while "abc" and "abcde" pass.
	/// </summary>
	public class IsValidLengthRule : IValidationRule<String>
	{
		private readonly Int32? _minLength;
		private readonly Int32? _maxLength;

		public IsValidLengthRule(Int32? minLength, Int32? maxLength)
		{
			this._minLength = minLength;
			this._maxLength = maxLength;
		}

		public String ValidationMessage { get; set; }

		/// <summary>
		/// A null bound skips that side of the check, so passing only a maximum never rejects short
		/// strings.
		/// </summary>
		public Boolean Check(String value)
		{
			if (this._minLength.HasValue)
			{
				if (value.Length < this._minLength.Value)
					return false;
			}
			if (this._maxLength.HasValue)
			{
				if (value.Length > this._maxLength.Value)
					return false;
			}
			return true;
		}
	}
}
