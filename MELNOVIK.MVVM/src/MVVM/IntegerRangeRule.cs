namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that an integer value falls within a range of values (inclusive).
    /// </summary>
    /// <seealso cref="IValidationRule{int}" />
    public class IntegerRangeRule : IValidationRule<int>
    {
        /// <summary>
        /// Both bounds are inclusive and fixed at construction. If minValue is greater than
        /// maxValue, no value passes.
        /// </summary>
        private readonly int _minValue;
        private readonly int _maxValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerRangeRule"/> class.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        public IntegerRangeRule(int minValue, int maxValue)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value is within the specified range.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> when the value falls within the range, <c>false</c> otherwise</returns>
        public bool Check(int value)
        {
            // For a range of 1 to 10, 1 and 10 pass, while 0 and 11 fail.
            return value >= _minValue && value <= _maxValue;
        }
    }
}
