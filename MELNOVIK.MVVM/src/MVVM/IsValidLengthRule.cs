namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A string validation rule for checking the length of a string falls within optional bounds.
    /// </summary>
    /// <seealso cref="IValidationRule{string}"/>
    public class IsValidLengthRule : IValidationRule<string>
    {
        private readonly int? _minLength;
        private readonly int? _maxLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidLengthRule" /> class.
        /// </summary>
        /// <param name="minLength">The minimum length.</param>
        /// <param name="maxLength">The maximum length.</param>
        public IsValidLengthRule(int? minLength, int? maxLength)
        {
            _minLength = minLength;
            _maxLength = maxLength;
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value meets the requirements of length; <see cref="_minLength" />
        /// and <see cref="_maxLength" />.
        /// </summary>
        public bool Check(string value)
        {
            if (value == null)
            {
                // Null passes, but an empty string is measured: with a minimum of 1, "" fails.
                return true;
            }

            // Either bound may be null to leave that side open, and both are inclusive. Length
            // counts UTF-16 code units, so one emoji counts as 2. With limits 2 and 5, "ab" and
            // "abcde" pass, while "a" and "abcdef" fail.
            if (_minLength.HasValue && value.Length < _minLength.Value)
            {
                return false;
            }

            if (_maxLength.HasValue && value.Length > _maxLength.Value)
            {
                return false;
            }

            return true;
        }
    }
}
