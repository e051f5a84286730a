using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MELNOVIK.MVVM
{
    /// <summary>
    /// Collects validation errors from a set of <see cref="IValidity"/> objects.
    /// </summary>
    public class ValidationSummarySource : ObservableObject
    {
        /// <summary>
        /// Insertion order fixes the order of ErrorMessages. With no items, IsValid is true.
        /// </summary>
        private readonly List<ValidatableItem> _validatables = new List<ValidatableItem>();
        private readonly Dictionary<string, ValidatableItem> _index = new Dictionary<string, ValidatableItem>();
        /// <summary>
        /// This stays null until the first add, remove or ValidateAll.
        /// </summary>
        private IReadOnlyList<string> _errorMessages;
        private bool _suppressValidatablePropertyChangedHandling;

        /// <summary>
        /// Gets a list of error messages for this object, collected from all the validatable objects added.
        /// </summary>
        public IReadOnlyList<string> ErrorMessages
        {
            get { return _errorMessages; }
            private set
            {
                _errorMessages = value;
                RaisePropertyChanged(nameof(ErrorMessages));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid, which is true if all validatable objects added are valid too.
        /// </summary>
        public bool IsValid { get => _validatables.All(x => x.Validatable.IsValid); }

        /// <summary>
        /// Adds a value to be watched to this summary list.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public ValidationSummarySource AddValidatable(string name, IValidity value)
        {
            var item = new ValidatableItem(name, value);
            // The index is filled first, so a duplicate name throws before the list changes. Names
            // are case-sensitive keys.
            _index.Add(name, item);
            _validatables.Add(item);

            // Update error list and valid indicator
            GenerateErrors();
            RaisePropertyChanged(() => IsValid);

            if (value is INotifyPropertyChanged propertyChangedValue)
            {
                // Only INotifyPropertyChanged items update the summary live. Others are refreshed
                // only by ValidateAll or by another add or remove.
                propertyChangedValue.PropertyChanged += Validatable_PropertyChanged;
            }

            return this;
        }

        /// <summary>
        /// Removes an existing validatable item from this summary list.
        /// </summary>
        /// <param name="name">The name.</param>
        public void RemoveValidatable(string name)
        {
            // An unknown name is ignored.
            if (_index.TryGetValue(name, out var validatable))
            {
                _validatables.Remove(validatable);
                _index.Remove(name);

                // Update error list and valid indicator
                GenerateErrors();
                RaisePropertyChanged(() => IsValid);

                if (validatable.Validatable is INotifyPropertyChanged propertyChangedValue)
                {
                    // Unsubscribing stops the removed field from refreshing this summary.
                    propertyChangedValue.PropertyChanged -= Validatable_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Performs validation on all underlying validitable objects, returning true if all fields passed validation,
        /// and false otherwise.
        /// </summary>
        public bool ValidateAll()
        {
            // Per-field notifications are ignored while this runs, so the message list is built
            // once at the end instead of after every field.
            _suppressValidatablePropertyChangedHandling = true;

            try
            {
                var valid = true;
                foreach (var validatable in _validatables)
                {
                    // The loop never stops early, so every field is validated and gets its own
                    // errors even after one fails.
                    if (!validatable.Validatable.Validate())
                    {
                        valid = false;
                    }
                }

                GenerateErrors();
                RaisePropertyChanged(() => IsValid);

                return valid;
            }
            finally
            {
                // This is reset in finally so that a throwing rule does not leave live updates
                // switched off.
                _suppressValidatablePropertyChangedHandling = false;
            }
        }

        private void Validatable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_suppressValidatablePropertyChangedHandling)
            {
                return;
            }

            if (sender is IValidity)
            {
                // An Errors change rebuilds all messages. An IsValid change only re-raises the
                // summary IsValid, which is recomputed on each read.
                if (e.PropertyName == nameof(IValidity.Errors))
                {
                    GenerateErrors();
                }
                else if (e.PropertyName == nameof(IValidity.IsValid))
                {
                    RaisePropertyChanged(() => IsValid);
                }
            }
        }

        private void GenerateErrors()
        {
            var errorMessages = new List<string>();
            foreach (var validatable in _validatables)
            {
                foreach (var error in validatable.Validatable.Errors)
                {
                    // Each message is prefixed with its field name: field "Email" with error
                    // "Required" gives "Email: Required".
                    errorMessages.Add(validatable.Name + ": " + error);
                }
            }

            ErrorMessages = errorMessages;
        }

        private class ValidatableItem
        {
            public ValidatableItem(string name, IValidity validatable)
            {
                Name = name;
                Validatable = validatable;
            }

            public string Name { get; }

            public IValidity Validatable { get; }
        }
    }
}
