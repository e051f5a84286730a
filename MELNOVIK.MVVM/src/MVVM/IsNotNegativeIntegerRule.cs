namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that an integer value is not a negative value.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    /// <seealso cref="IntegerStringValidationRule" />
    public class IsNotNegativeIntegerRule : IntegerStringValidationRule
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is constrained to a <see cref="string" />.</param>
        /// <returns><c>true</c> when the value is 0 or greater, <c>false</c> otherwise.</returns>
        public override bool Check(string value)
        {
            var intValue = GetIntegerValue(value);

            // Empty values are not checked for non-negatives
            if (!intValue.HasValue)
            {
                // Text that does not parse as an int, including numbers past the int range, also
                // passes. Only a separate format rule reports it.
                return true;
            }

            // "0" passes; "-1" fails.
            return intValue.Value >= 0;
        }
    }
}
