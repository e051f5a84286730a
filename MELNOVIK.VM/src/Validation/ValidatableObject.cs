/*
 * Holds one value of type T together with a list of rules, and reports its validity through
 * change-notifying properties. Setting Value does not revalidate, so callers must call Validate
 * after a change. Validate runs every rule against the current Value and collects the messages of
 * the rules that fail. Before the first Validate, IsValid is true and Errors is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;

namespace MELNOVIK.Validation
{
	public class ValidatableObject<T> : ObservableObject, IValidity
	{
		private readonly List<IValidationRule<T>> _validations;

		private List<String> _errors;
		private T _value;
		private Boolean _isValid;

		public ValidatableObject()
		{
			this._isValid = true;
			this._errors = new List<String>();
			this._validations = new List<IValidationRule<T>>();
		}

		public List<IValidationRule<T>> Validations
		{
			get { return _validations; }
		}

		public List<String> Errors
		{
			get { return _errors; }
			private set
			{
				_errors = value;
				base.RaisePropertyChanged("Errors");
			}
		}

		public T Value
		{
			get { return _value; }
			set
			{
				_value = value;
				base.RaisePropertyChanged("Value");
			}
		}

		public Boolean IsValid
		{
			get { return _isValid; }
			private set
			{
				_isValid = value;
				base.RaisePropertyChanged("IsValid");
			}
		}

		public Boolean Validate()
		{
			// The query is deferred and only runs when ToList is called on the next line.
			var errors = this._validations.Where(v => !v.Check(this.Value))
			                              .Select(v => v.ValidationMessage);

			// Each call assigns a new list, so bound views get a change notification even when the
			// messages are unchanged.
			this.Errors = errors.ToList();
			// IsValid is true only when no rule failed, including when no rules were added.
			this.IsValid = !this.Errors.Any();

			return this.IsValid;
		}    
	}
}
