/*
 * Keeps DataAnnotations validation errors per property name and reports them through
 * INotifyDataErrorInfo. ValidateProperty and ValidateObject run the Validator, drop the errors
 * already stored (raising ErrorsChanged for each dropped property), then pass the results to
 * HandleValidationResults. That method groups the messages by member name, stores them and raises
 * ErrorsChanged once per property. The error dictionary is created on the first stored error, so
 * HasErrors and GetErrors first check for null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace PELNEREN.MVVM;


public abstract class NotifyDataErrorInfoViewModel: ViewModelBase, INotifyDataErrorInfo
{
    private Dictionary<string, List<string>>? _errors = null;

    private void HandleValidationResults(List<ValidationResult> validationResults)
    {
        // A result naming two members goes into both groups; for example, one result for "A" and
        // "B" stores its message under A and under B. Results with no member names are dropped
        // here.
        var errorsByProp = validationResults.SelectMany(res => res.MemberNames, (res, mname) => new { res, mname }).GroupBy(g => g.mname, g => g.res);

        foreach (var prop in errorsByProp)
        {
            var propErrors = prop.Select(r => r.ErrorMessage!).ToList();

            if (propErrors != null && propErrors.Count > 0)
            {
                if (this._errors == null)
                    this._errors = new();
                
                // Add needs the key to be absent, so callers clear the stored errors before
                // handing over new results.
                this._errors.Add(prop.Key, propErrors);
                this.RaiseErrorsChanged(prop.Key);
            }
        }
    }

    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

    public void RaiseErrorsChanged(string propertyName)
    {
        this.ErrorsChanged?.Invoke(this, new(propertyName));
    }

    public bool HasErrors
        => this._errors is not null && this._errors.Any(propErrors => propErrors.Value is not null && propErrors.Value.Count > 0);


    public IEnumerable GetErrors(string? propertyName)
    {
        // Null is returned, not an empty sequence, when nothing was ever stored and also for an
        // unknown property or an empty list.
        if (this._errors is null)
            return null!;

        // A null or empty name returns the messages of every property flattened into one sequence.
        if (!string.IsNullOrEmpty(propertyName))
        {
            if (this._errors.ContainsKey(propertyName) && this._errors[propertyName] is not null && this._errors[propertyName].Count > 0)
                return this._errors[propertyName].ToList();
            else
                return null!;
        }
        else
            return this._errors.SelectMany(err => err.Value.ToList());
    }


    /// <summary>
    /// Validates a single property value against the validation attributes of the given instance,
    /// replacing any errors previously stored for that property.
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="propertyName"></param>
    /// <param name="value"></param>
    public void ValidateProperty(object instance, string propertyName, object value)
    {
        var context = new ValidationContext(instance) { MemberName = propertyName };
        List<ValidationResult> validationResults = new();
        Validator.TryValidateProperty(value, context, validationResults);

        // ErrorsChanged is raised for the removal even if the property is still invalid;
        // HandleValidationResults then raises it again with the new errors.
        if (_errors != null && _errors.ContainsKey(propertyName))
        {
            this._errors.Remove(propertyName);
            this.RaiseErrorsChanged(propertyName);
        }
        
        this.HandleValidationResults(validationResults);
    }


    public void ValidateObject(object instance)
    {
        var context = new ValidationContext(instance);
        List<ValidationResult> validationResults = new();

        // Passing true checks every validation attribute, not only Required.
        Validator.TryValidateObject(instance, context, validationResults, true);

        if (_errors is not null)
        {
            // The keys are copied before Clear so that each property that had errors can be
            // notified after they are gone.
            var propertiesWithErrors = this._errors.Keys.ToList();
            this._errors.Clear();

            foreach (var prop in propertiesWithErrors)
                this.RaiseErrorsChanged(prop);
        }

        this.HandleValidationResults(validationResults);
    }
}
