using System.Linq;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A string validation rule for checking a string contains only digits.
    /// </summary>
    /// <seealso cref="IValidationRule{string}"/>
    public class DigitCharsOnlyRule : IValidationRule<string>
    {
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value contains only digits.
        /// </summary>
        public bool Check(string value)
        {
            // Null and empty both pass. Any Unicode decimal digit counts, so "-5", "+1" and "1.0"
            // fail.
            return value is null || value.All(char.IsDigit);
        }
    }
}
