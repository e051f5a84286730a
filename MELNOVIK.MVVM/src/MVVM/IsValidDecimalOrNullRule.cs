namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating a real decimal value, or null (empty/missing).
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    /// <seealso cref="DecimalStringValidationRule" />
    public class IsValidDecimalOrNullRule : DecimalStringValidationRule
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is constrained to a <see cref="string" />.</param>
        /// <returns><c>true</c> when the value is a valid decimal value, <c>false</c> otherwise.</returns>
        public override bool Check(string value)
        {
            // Only null or empty skip parsing. Whitespace-only text reaches TryParse, fails, and
            // is reported invalid.
            if (string.IsNullOrEmpty(value))
            {
                // Nulls are considered valid
                return true;
            }

            // Parsing follows the current culture, as GetDecimalValue does.
            return decimal.TryParse(value, out var _);
        }
    }
}
