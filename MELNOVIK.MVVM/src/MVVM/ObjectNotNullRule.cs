namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating an object is not null.
    /// </summary>
    /// <typeparam name="T">The type parameter that must be a reference type.</typeparam>
    public class ObjectNotNullRule<T> : IValidationRule<T> where T : class
    {
        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the specifed value is not null.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> when the object is not null.</returns>
        public bool Check(T value)
        {
            // The string rules let null pass, but this rule rejects it, so it is the one that
            // makes an object required.
            return value != null;
        }
    }
}
