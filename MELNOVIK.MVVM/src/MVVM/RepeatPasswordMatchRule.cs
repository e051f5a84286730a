using System;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that a string value matches another, clear password.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    public class RepeatPasswordMatchRule : IValidationRule<string>
    {
        private readonly ValidatableObject<string> _passwordToMatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="RepeatPasswordMatchRule"/> class.
        /// </summary>
        /// <param name="passwordToMatch">The password to match, which is kept as a reference.</param>
        public RepeatPasswordMatchRule(ValidatableObject<string> passwordToMatch)
        {
            // The password field is kept by reference and read on every Check. Later edits to it
            // are seen, but this field is only re-checked when it is validated again.
            _passwordToMatch = passwordToMatch ?? throw new ArgumentNullException(nameof(passwordToMatch));
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the given value matches the password.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> when the values match or the value is null or empty, <c>false</c> otherwise.</returns>
        public bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // An empty repeat passes; StringRequiredRule is what demands one.
                return true;
            }

            // Ordinal, case-sensitive comparison with no trimming.
            return value == _passwordToMatch.Value;
        }
    }
}
