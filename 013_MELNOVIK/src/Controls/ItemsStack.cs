using System;
using System.Collections;
using System.Collections.Specialized;
using MELNOVIK.Controls;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ItemsStack : StackLayout
    {
        /// <summary>
        /// Unsubscribes from the old collection before switching, so an old collection cannot
        /// trigger rebuilds any more. Sources that do not raise change events are rendered once.
        /// </summary>
        static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ItemsStack) bindable;
            if (control.NotifyCollection != null)
            {
                control.NotifyCollection.CollectionChanged -=
                    control.NotifyCollection_CollectionChanged;
            }
            control.NotifyCollection = newValue as INotifyCollectionChanged;
            control.SetItems();
            if (control.NotifyCollection != null)
            {
                control.NotifyCollection.CollectionChanged +=
                    control.NotifyCollection_CollectionChanged;
            }
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        ///     Set the template for managing the separator
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public SeparatorVisibility SeparatorVisibility
        {
            get => (SeparatorVisibility) GetValue(SeparatorVisibilityProperty);
            set => SetValue(SeparatorVisibilityProperty, value);
        }

        static void SeparatorVisibilityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var itemStack = (ItemsStack) bindable;
            var visibility = (SeparatorVisibility) newValue;
            // Default and None take the separator out of the spacing control. Every other value
            // also removes it if it is there, so no value adds it back.
            if (visibility == SeparatorVisibility.Default || visibility == SeparatorVisibility.None)
            {
                itemStack.SpacingControl.Children.Remove(itemStack.Separator);
            }
            else
            {
                if (itemStack.SpacingControl.Children.Contains(itemStack.Separator))
                {
                    itemStack.SpacingControl.Children.Remove(itemStack.Separator);
                }
            }
        }

        public Color SeparatorColor
        {
            get => (Color) GetValue(SeparatorColorProperty);
            set => SetValue(SeparatorColorProperty, value);
        }

        static void SeparatorColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var itemStack = (ItemsStack) bindable;
            itemStack.Separator.BackgroundColor = (Color) newValue;
        }

        /// <summary>
        ///     Determines whether binding contexts are created only once or every time the property is applied.
        /// </summary>
        /// <value>
        ///     <c>true</c> if assign a copy of the same binding context to all children otherwise, <c>false</c>
        /// </value>
        public bool EnableJiggleChildBindingContext
        {
            set
            {
                jiggleChildBindingContext = value;
                // Reapplies the binding context to the children only when WasAssigned is set.
                // Otherwise the value is just stored.
                if (WasAssigned) JiggleChildBindingContext();
            }
        }

        /// <summary>
        /// A new binding context rebuilds the children, because SetItems does nothing while
        /// BindingContext is null.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == BindingContextProperty.PropertyName)
            {
                SetItems();
            }
        }

        /// <summary>
        ///     Set the new children objects.
        /// </summary>
        protected virtual void SetItems()
        {
            // The items source, the template and the binding context must all be set. If any is
            // missing, the children already shown stay in place.
            if (ItemsSource == null)
            {
                return;
            }
            if (ItemTemplate == null)
            {
                return;
            }
            if (BindingContext == null)
            {
                return;
            }
            if (Children != null)
            {
                Children.Clear();

                var i = 0;

                foreach (var source in ItemsSource)
                {
                    // A separator goes only between items: with three items there are two
                    // separators. The same Separator or SpacingControl instance is added each
                    // time.
                    if (i > 0)
                    {
                        if (SpacingControl == null)
                        {
                            Children.Add(Separator);
                        }
                        else if (!SpacingControl.Children.Contains(Separator))
                        {
                            SpacingControl.Children.Add(Separator);
                            Children.Add(SpacingControl);
                        }
                        else
                        {
                            Children.Add(SpacingControl);
                        }
                    }
                    // Every VmGameOU item is forced to multi-line display before its view is
                    // created.
                    var treatedAsOnePage = false;
                    if (source is MELNOVIK.ViewModels.Sports.VmGameOU)
                    {
                        (source as MELNOVIK.ViewModels.Sports.VmGameOU).OneLineDisplay = treatedAsOnePage;
                    }

                    var presentation = (View) ItemTemplate.CreateContent();
                    presentation.BindingContext = source;
                    Children.Add(presentation);
                    i++;
                }
            }
        }

        protected INotifyCollectionChanged NotifyCollection { get; set; }

        /// <summary>
        /// Any change to the collection, whatever kind it is, rebuilds the whole list.
        /// </summary>
        void NotifyCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetItems();
        }
    }
}
