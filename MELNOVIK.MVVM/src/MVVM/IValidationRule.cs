namespace MELNOVIK.MVVM
{
    /// <summary>
    /// Represents a validation rule for a specific <typeparamref name="T"/>.
    /// </summary>
    public interface IValidationRule<T>
    {
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        string ValidationMessage { get; set; }

        /// <summary>
        /// Checks the given value.
        /// </summary>
        /// <param name="value">The value to check. It is restricted to a <typeparamref name="T"/>
        /// <returns>True if the value is valid for this rule, false otherwise.</returns>
        bool Check(T value);
    }
}
