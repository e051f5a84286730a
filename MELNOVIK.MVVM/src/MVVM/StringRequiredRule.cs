namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating a string value cannot be null or empty.
    /// </summary>
    /// <seealso cref="IValidationRule{string}" />
    public class StringRequiredRule : IValidationRule<string>
    {
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value is not null or empty.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> when the value is not null or empty, <c>false</c> otherwise.</returns>
        public bool Check(string value)
        {
            // Whitespace-only text such as "  " passes; TrimmedRule rejects it.
            return !string.IsNullOrEmpty(value);
        }
    }
}
