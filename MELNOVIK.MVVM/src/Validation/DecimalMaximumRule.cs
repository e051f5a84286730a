using MELNOVIK.MVVM;

namespace MELNOVIK.Validation
{
    /// <summary>
    /// A validation rule for validating that a decimal value is less than or equal to a specified maximum value.
    /// </summary>
    /// <seealso cref="DecimalStringValidationRule" />
    public class DecimalMaximumRule : DecimalStringValidationRule
    {
        /// <summary>
        /// Gets or sets the maximum value (inclusive) for this validation.
        /// </summary>
        public decimal MaximumValue { get; set; }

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
            // inclusive and is 0 if never set. With MaximumValue 10, "10" passes and "10.01"
            // fails.
            return !decimal.TryParse(value, out var decimalValue) || decimalValue <= MaximumValue;
        }
    }
}
