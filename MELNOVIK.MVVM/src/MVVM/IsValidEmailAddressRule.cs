using System.Text.RegularExpressions;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating if a string is a valid email address.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    public class IsValidEmailAddressRule : IValidationRule<string>
    {
        private readonly string _validationPattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidEmailAddressRule"/> class using the regular expression
        /// pattern supplied through the <paramref name="validationPattern"/> parameter.
        /// </summary>
        /// <param name="validationPattern">The validation patter to use when validating email addresses.</param>
        public IsValidEmailAddressRule(string validationPattern)
        {
            _validationPattern = validationPattern;
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>
        ///   <c>true</c> if the value is a valid email address, <c>false</c> otherwise.
        /// </returns>
        public bool Check(string value)
        {
            // Only null or empty passes outright. Whitespace-only text is trimmed to empty and
            // must then match the pattern itself.
            if (string.IsNullOrEmpty(value))
            {
                // Empty values are considered valid
                return true;
            }

            // Regex.Match succeeds on a match anywhere in the text, so only a pattern anchored
            // with ^ and $ tests the whole address.
            return Regex.Match(value.Trim(), _validationPattern).Success;
        }
    }
}
