namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for a string value that must be an integer value.
    /// </summary>
    public abstract class IntegerStringValidationRule : IValidationRule<string>
    {
        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is contraned to a <see cref="string"/>
        /// <returns>True if the value is valid for this rule, false otherwise.</returns>
        public abstract bool Check(string value);

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Gets the integer value of the specified string, or null if it is not an integer value.
        /// </summary>
        protected int? GetIntegerValue(string value)
        {
            // Surrounding whitespace and a sign are accepted. "1.0", null, empty or a value beyond
            // the int range such as "2147483648" gives null.
            if (int.TryParse(value, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
