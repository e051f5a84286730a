using System.Collections.Generic;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// Represents an object that can be checked for validity, such as a validation result.
    /// </summary>
    public interface IValidity
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IValidity"/> instance is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        List<string> Errors { get; }

        /// <summary>
        /// Performs validation on the value of this validity object.
        /// </summary>
        bool Validate();
    }
}
