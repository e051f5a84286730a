using MELNOVIK.MVVM;

namespace MELNOVIK.Validation
{
    /// <summary>
    /// A validation rule for validating an integer value, or null (empty/missing).
    /// </summary>
    /// <seealso cref="IntegerStringValidationRule" />
    public class IsValidIntegerOrNullRule : IntegerStringValidationRule
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is constrained to a <see cref="string" />.</param>
        /// <returns><c>true</c> when the value is a valid integer value, <c>false</c> otherwise.</returns>
        public override bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Nulls are considered valid
                return true;
            }

            // Whitespace-only text is not skipped and fails here. "1.0" and values beyond the int
            // range such as "2147483648" also fail.
            return int.TryParse(value, out var _);
        }
    }
}
