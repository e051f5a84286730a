using System;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that a string value is trimmed.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    public class TrimmedRule : IValidationRule<string>
    {
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value is trimmed.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> when the value is trimmed, <c>false</c> otherwise.</returns>
        public bool Check(string value)
        {
            // Empty and null values are treated as trimmed
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // Trim strips Unicode whitespace at both ends, so " a" and "a\t" fail. Whitespace-only
            // text also fails because it trims to empty.
            return value.Trim() == value;
        }
    }
}
