namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that a decimal value is not a negative value.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    /// <seealso cref="DecimalStringValidationRule" />
    public class IsNotNegativeDecimalRule : DecimalStringValidationRule
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is constrained to a <see cref="string" />.</param>
        /// <returns><c>true</c> when the value is 0 or greater, <c>false</c> otherwise.</returns>
        public override bool Check(string value)
        {
            var decimalValue = GetDecimalValue(value);

            // Empty values are not checked for non-negatives
            if (!decimalValue.HasValue)
            {
                // Unparseable text also passes here, so only a separate format rule reports a bad
                // number.
                return true;
            }

            // Zero passes; "-0.01" fails.
            return decimalValue.Value >= 0;
        }
    }
}
