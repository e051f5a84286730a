
/*
 * Turns a StackLayout into a simple items control. Setting ItemsSource or ItemTemplate rebuilds
 * the children: one view per item is created from the template and bound to that item. No
 * collection-change events are subscribed, so only assigning a new property value triggers a
 * rebuild.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class BindableStackLayout : StackLayout
    {
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(BindableStackLayout),
            propertyChanged: OnItemTemplateChanged);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<object>), typeof(BindableStackLayout), null, BindingMode.OneWay, propertyChanged: OnItemsSourceChanged);

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) this.GetValue(ItemTemplateProperty);
            set => this.SetValue(ItemTemplateProperty, value);
        }

        public IEnumerable<object> ItemsSource
        {
            get => (IEnumerable<object>) this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        static void OnItemTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BindableStackLayout view)
                view.PopulateItems();
        }

        static void OnItemsSourceChanged(BindableObject bindable
            , object oldValue, object newValue)
        {
            if (bindable is BindableStackLayout view)
                view.PopulateItems();
        }

        void PopulateItems()
        {
            // Clearing first means a null source or template leaves the layout empty instead of
            // keeping stale children.
            this.Children.Clear();

            if (this.ItemsSource == null || this.ItemTemplate == null)
                return;

            foreach (var item in ItemsSource)
            {
                View view;

                // A DataTemplateSelector picks a template for each item, and CreateContent is
                // called on its result directly, so it must not return null.
                if (ItemTemplate is DataTemplateSelector selector)
                    view = (View) selector.SelectTemplate(item, this).CreateContent();
                else
                    view = (View) ItemTemplate.CreateContent();
                // Template content must be a View, or the cast above throws. Null content just
                // skips that item.
                if (view == null)
                    continue;

                // Each view gets its item as BindingContext before it joins the layout.
                view.BindingContext = item;
                this.Children.Add(view);
            }
        }
    }
}
