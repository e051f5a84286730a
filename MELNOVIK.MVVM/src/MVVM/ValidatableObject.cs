using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Linq;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// Represents a value that can be validated through a series of <see cref="IValidationRule{T}"/> rules added to the
    /// <see cref="Validations"/> lists.
    /// </summary>
    /// <seealso cref="ObservableObject" />
    /// <seealso cref="IValidity" />
    public class ValidatableObject<T> : ObservableObject, IValidity
    {
        private List<string> _errors;
        private T _value;
        private bool _isValid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatableObject{T}" /> class.
        /// </summary>
        public ValidatableObject(bool autoValidate = true)
        {
            AutoValidate = autoValidate;
            // A new field starts valid with no errors, even if its default value would fail the
            // rules, until Validate runs.
            _isValid = true;
            _errors = new List<string>();
            Validations = new List<IValidationRule<T>>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance auto validates when value changes.
        /// </summary>
        public bool AutoValidate { get; set; }

        /// <summary>
        /// Gets the list of validations applied by the <see cref="Validate"/> method.
        /// </summary>
        public List<IValidationRule<T>> Validations { get; }

        /// <summary>
        /// Gets the errors found after the last call to <see cref="Validate"/>.
        /// </summary>
        public List<string> Errors
        {
            get { return _errors; }
            private set
            {
                _errors = value;
                RaisePropertyChanged(nameof(Errors));
            }
        }

        /// <summary>
        /// Gets or sets the field value.
        /// </summary>
        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Assigning an equal value does nothing: no validation and no notification.
                if (Equals(_value, value))
                {
                    return;
                }

                _value = value;

                if (AutoValidate)
                {
                    // Validation runs before the Value notification, so Errors and IsValid are
                    // already current when Value listeners react.
                    Validate();
                }

                RaisePropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the field value has been Validated.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            private set
            {
                _isValid = value;
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Initializes the field in general, assigning the value without triggering the <see cref="Value"/> setter's
        /// auto-validate logic.
        /// </summary>
        /// <param name="value">The value to initialize with.</param>
        public void Initialize(T value)
        {
            // This resets the field to valid with an empty error list without running any rule.
            // Value is only raised when it actually changes.
            Errors = new List<string>();
            IsValid = true;

            if (!Equals(_value, value))
            {
                _value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Validates this instance over the validations supplied through <see cref="Validations"/>.
        /// </summary>
        public bool Validate()
        {
            // Build a list of all the validation rules that fails as a list of error messages
            Errors.Clear();
            // The old list is cleared before the new one is assigned, so any holder of the
            // previous Errors list sees it emptied. Messages keep the order of Validations, one
            // per failing rule.
            Errors = Validations
                .Where(v => !v.Check(Value))
                .Select(v => v.ValidationMessage)
                .ToList();

            // Errors is raised before IsValid, so an Errors listener still reads the previous
            // IsValid.
            IsValid = !Errors.Any();

            return IsValid;
        }
    }
}
