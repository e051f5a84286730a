/*
 * Requires a repeated password to equal the current value of another validatable field.
 */
using System;

namespace MELNOVIK.Validation
{
	public class RepeatPasswordMatchRule : IValidationRule<String>
	{
		private readonly ValidatableObject<String> _passwordToMatch;

		public RepeatPasswordMatchRule(ValidatableObject<String> passwordToMatch)
		{
			// The other field is read on every check, so it must exist from construction.
			if (passwordToMatch == null) throw new ArgumentNullException("passwordToMatch");
			this._passwordToMatch = passwordToMatch;
		}

		public String ValidationMessage { get; set; }

		public Boolean Check(String value)
		{
			// An empty repeat passes here.
			if (String.IsNullOrEmpty(value)) return true;
			// The comparison is ordinal and case-sensitive.
			return value == this._passwordToMatch.Value;
		}
	}
}
