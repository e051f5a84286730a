using MELNOVIK.MVVM;

namespace MELNOVIK.Validation
{
    /// <summary>
    /// A validation rule for validating that a string value is a decimal greater than or equal to a specified minimum value.
    /// </summary>
    /// <seealso cref="DecimalStringValidationRule" />
    public class DecimalMinimumRule : DecimalStringValidationRule
    {
        /// <summary>
        /// Gets or sets the minimum value (inclusive) for this validation.
        /// </summary>
        public decimal MinimumValue { get; set; }

        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is constrained to a <see cref="string" />.</param>
        /// <returns><c>true</c> when the value is valid for this rule, <c>false</c> otherwise.</returns>
        public override bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // Unparseable text passes, leaving format errors to another rule. The bound is
            // inclusive and is 0 if never set. With MinimumValue 1, "1" passes and "0.99" fails.
            return !decimal.TryParse(value, out var decimalValue) || decimalValue >= MinimumValue;
        }
    }
}
