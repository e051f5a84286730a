/*
 * Gives ObservableRecipient view models RaisePropertyChanged and Set overloads that take a name,
 * the caller's member name, or a lambda such as () => Title. Each overload ends in the toolkit's
 * OnPropertyChanged or SetProperty, and Cleanup deactivates the recipient.
 */
using System;
using System.Linq.Expressions;
using CommunityToolkit.Mvvm.ComponentModel;

namespace MELNOVIK.Ioc
{
    public class ViewModelBase : ObservableRecipient, ICleanup
    {
        public virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        public virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Throws for a null lambda, a non-member body or a field; for example, () => Title
            // yields "Title".
            var propertyName = GetPropertyName(propertyExpression);
            if (!string.IsNullOrEmpty(propertyName))
            {
                RaisePropertyChanged(propertyName);
            }
        }

        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            // The body must be a direct member access, so a call such as () => GetTitle() fails
            // here.
            var body = propertyExpression.Body as MemberExpression
                ?? throw new ArgumentException("Invalid argument", "propertyExpression");

            // A field access is also a MemberExpression, so it passes the check above and is
            // rejected here.
            var property = body.Member as System.Reflection.PropertyInfo
                ?? throw new ArgumentException("Argument is not a property", "propertyExpression");

            return property.Name;
        }

        protected bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            // Unlike GetPropertyName this never throws: a null, non-member or field lambda gives a
            // null name, and SetProperty still runs with it.
            var propertyName = (propertyExpression?.Body as MemberExpression)?.Member is System.Reflection.PropertyInfo property
                ? property.Name
                : null;
            // SetProperty compares using EqualityComparer<T>.Default and assigns and notifies only
            // on change, returning whether a change happened.
            return SetProperty(ref field, newValue, propertyName);
        }

        protected bool Set<T>(string propertyName, ref T field, T newValue)
        {
            return SetProperty(ref field, newValue, propertyName);
        }

        protected bool Set<T>(ref T field, T newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling member, so Set(ref _title, value) inside the
            // Title setter reports "Title".
            return Set(propertyName, ref field, newValue);
        }

        public virtual void Cleanup()
        {
            // Calls the hook directly, so IsActive is left unchanged.
            OnDeactivated();
        }
    }
}
