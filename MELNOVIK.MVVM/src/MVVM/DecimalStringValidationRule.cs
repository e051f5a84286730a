namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for a string value that must be a decimal value.
    /// </summary>
    public abstract class DecimalStringValidationRule : IValidationRule<string>
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is contraned to a <see cref="string"/>
        /// <returns>True if the value is valid for this rule, false otherwise.</returns>
        public abstract bool Check(string value);

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Gets the decimal value of the specified string, or null if it is not a decimal value.
        /// </summary>
        protected decimal? GetDecimalValue(string value)
        {
            // Parsing follows the current culture, so "1,5" may parse or fail depending on locale.
            // Null, empty, whitespace-only or overflowing text yields null.
            if (decimal.TryParse(value, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
