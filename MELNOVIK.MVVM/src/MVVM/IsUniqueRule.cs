using System;
using System.Collections.Generic;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// A validation rule for validating that a string value is unique compared to known existing values
    /// (though not taking new invalid values into account).
    /// </summary>
    public class IsUniqueRule : IValidationRule<string>
    {
        private readonly bool _caseInsensitive;
        /// <summary>
        /// When case-insensitive, entries are stored lower-cased, and Check and
        /// AddKnownInvalidValue lower-case incoming text the same way before the lookup.
        /// </summary>
        private readonly HashSet<string> _knownInvalidValues = new HashSet<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="IsUniqueRule"/> class.
        /// </summary>
        /// <param name="knownExistingValues">A list of known existing values.</param>
        /// <param name="caseInsensitive">if set to <c>true</c> the check is case insensitive.</param>
        public IsUniqueRule(IEnumerable<string> knownExistingValues, bool caseInsensitive)
        {
            _caseInsensitive = caseInsensitive;

            if (knownExistingValues != null)
            {
                foreach (var value in knownExistingValues)
                {
                    _knownInvalidValues.Add(caseInsensitive ? value.ToLower() : value);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsUniqueRule"/> class.
        /// </summary>
        /// <param name="caseInsensitive">if set to <c>true</c> the check is case insensitive.</param>
        public IsUniqueRule(bool caseInsensitive) : this(null, caseInsensitive)
        {
        }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Checks if the value is unique, compared to the known list of invalid values. New invalid
        /// values are not yet taken into account when performing the check.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value is unique, <c>false</c> otherwise.</returns>
        public bool Check(string value)
        {
            // Null, empty and whitespace-only text always passes, so this rule does not check that
            // a value is present.
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            if (_caseInsensitive)
            {
                // Surrounding whitespace and case are ignored: with "Red" known, " red " fails.
                return !_knownInvalidValues.Contains(value.Trim().ToLower());
            }
            else
            {
                return !_knownInvalidValues.Contains(value.Trim());
            }
        }

        /// <summary>
        /// Adds a know invalid value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddKnownInvalidValue(string value)
        {
            // A value added here only affects later Check calls. Fields validated earlier are not
            // re-checked.
            var val = value.Trim();
            if (_caseInsensitive)
            {
                val = val.ToLower();
            }

            if (!_knownInvalidValues.Contains(val))
            {
                _knownInvalidValues.Add(val);
            }
        }
    }
}
