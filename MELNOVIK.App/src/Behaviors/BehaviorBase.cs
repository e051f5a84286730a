using System;
using System.Linq;

using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    /// <summary>
    /// Base class that allows for common code for behaviors.
    /// It inherits properties from Behavior.  Ref https://docs.microsoft.com/en-us/xamarin/xamarin-forms/app-fundamentals/behaviors/creating
    /// 
    /// In addition to the discussions in above doc, pay close note to this in OnAttached:
    ///
    /// bindable.BindingContextChanged += OnBindingContextChanged;
    /// 
    /// This necessary because in XAML you are assigning the behavior like this...
    /// <Entry x:Name="entry1">
    ///     <Entry.Behaviors>
    ///         <local:EntryDecimalValidateBehavior/>
    ///     </Entry.Behaviors>
    /// </Entry>
    /// 
    /// ...not like this...
    /// <Entry x:Name="entry1">
    ///   <Entry.Behaviors>
    ///     <local:EntryDecimalValidateBehavior EntryFormat="WholeNumber"/>
    ///   </Entry.Behaviors>
    /// </Entry>
    ///  
    /// ...hence EntryFormat="WholeNumber" won't attach until a new behavior is created.
    /// </summary>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        /// <summary>
        /// Keeps the behavior's BindingContext in step with the attached object, so bindings
        /// declared on the behavior resolve against the same view model as the control.
        /// </summary>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            // Only a context that already exists is copied here. A later one arrives through
            // BindingContextChanged.
            if (bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// Unhooks so that later context changes on the control no longer reach this behavior.
        /// </summary>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= OnBindingContextChanged;
        }

        void OnBindingContextChanged(object sender, EventArgs e) => OnBindingContextChanged();

        /// <summary>
        /// Runs on every context change of the attached object, including a change to null.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
