/*
 * Turns each item of ItemsSource into a child view made from ItemTemplate, or from the template a
 * DataTemplateSelector picks for that item, with a separator view in each gap between items.
 * SetItems clears and rebuilds all children. It runs when ItemsSource, ItemTemplate or
 * BindingContext changes, and on every CollectionChanged of a source that raises it. It does
 * nothing until all three are non-null. The shared Separator and SpacingControl views serve the
 * first gap, and later gaps get copies.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using MELNOVIK.Controls;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ItemsStack : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ItemsStack), propertyChanged: ItemsSourceChanged);

        /// <summary>
        /// Any new template, null included, goes straight to SetItems; a null template leaves the
        /// current children.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsStack),
                propertyChanged: (bindable, oldValue, newValue) => ((ItemsStack) bindable).SetItems());

        public static readonly BindableProperty SeparatorVisibilityProperty =
            BindableProperty.Create(nameof(SeparatorVisibility), typeof(SeparatorVisibility), typeof(ItemsStack),
                SeparatorVisibility.Default, propertyChanged: SeparatorVisibilityChanged);

        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(ItemsStack), Color.Default,
                propertyChanged: SeparatorColorChanged);

        /// <summary>
        /// The callback copies the new value into the CLR property, whose setter stores it in the
        /// field and sets the child contexts again once items are shown. Setting the CLR property
        /// directly updates only the field, not this bindable value.
        /// </summary>
        public static readonly BindableProperty EnableJiggleChildBindingContextProperty =
            BindableProperty.Create(nameof(EnableJiggleChildBindingContext), typeof(bool), typeof(ItemsStack), false,
                propertyChanged: (bindable, oldValue, newValue) => ((ItemsStack) bindable).EnableJiggleChildBindingContext = (bool) newValue);

        public ItemsStack()
        {
            InitializeComponent();
        }

        bool jiggleChildBindingContext;

        /// <summary>
        /// True once items have been laid out as children.
        /// </summary>
        bool WasAssigned => ItemsSource != null && ItemTemplate != null && BindingContext != null;

        /// <summary>
        /// Sets every child's binding context again (through null), so bindings inside the item
        /// views are re-evaluated against the same items.
        /// </summary>
        void JiggleChildBindingContext()
        {
            // Children includes the separator views, so their contexts are reset too.
            foreach (var child in Children)
            {
                var context = child.BindingContext;
                child.BindingContext = null;
                child.BindingContext = context;
            }
        }

        static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ItemsStack) bindable;
            // Detaches from the stored previous source first, so a replaced collection no longer
            // triggers rebuilds here.
            if (control.NotifyCollection != null)
            {
                control.NotifyCollection.CollectionChanged -=
                    control.NotifyCollection_CollectionChanged;
            }
            // A source that does not raise CollectionChanged leaves NotifyCollection null, so
            // later changes to it show only on the next rebuild from another trigger.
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
            // Only the shared Separator is set here; the copies made in SetItems bind their
            // BackgroundColor to SeparatorColor and follow it.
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
            get => jiggleChildBindingContext;
            set
            {
                jiggleChildBindingContext = value;
                // Sets the contexts again only when SetItems would have built children; with a
                // null source, template or binding context only the field changes.
                if (WasAssigned) JiggleChildBindingContext();
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A new BindingContext rebuilds the items, and the rebuilt item views keep their own
            // item as context, set explicitly below.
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
            // When any of the three is null the method returns before clearing, so the previous
            // children stay. For example, setting ItemsSource to null leaves the old item views
            // shown.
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
                // Clearing also frees Separator and SpacingControl from the previous build, so
                // they can be added again without having two parents.
                Children.Clear();

                var i = 0;

                foreach (var source in ItemsSource)
                {
                    // A separator goes only between items: with three items there are two
                    // separators. A view can have only one parent, so the first gap takes the
                    // Separator or SpacingControl itself and each later gap a copy of the
                    // separator, coloured by SeparatorColor as the Separator is.
                    if (i > 0)
                    {
                        if (i > 1)
                        {
                            var separator = new BoxView { HeightRequest = Separator.HeightRequest, HorizontalOptions = Separator.HorizontalOptions };
                            separator.SetBinding(BackgroundColorProperty, new Binding(nameof(SeparatorColor), source: this));
                            Children.Add(separator);
                        }
                        else if (SpacingControl == null)
                        {
                            Children.Add(Separator);
                        }
                        else if (!SpacingControl.Children.Contains(Separator))
                        {
                            // Separator is put into SpacingControl only when it is missing from
                            // it, so the first gap shows SpacingControl holding the Separator.
                            SpacingControl.Children.Add(Separator);
                            Children.Add(SpacingControl);
                        }
                        else
                        {
                            Children.Add(SpacingControl);
                        }
                    }
                    // The selector is asked with this control as the container and must return a
                    // template, since CreateContent is called on the result.
                    var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(source, this) : ItemTemplate;
                    var presentation = (View) template.CreateContent();
                    // Set explicitly so the item view binds to its item instead of inheriting the
                    // stack's BindingContext.
                    presentation.BindingContext = source;
                    Children.Add(presentation);
                    // i counts items, not children, so the gap tests above see 1 at the second
                    // item and more than 1 from the third item on.
                    i++;
                }
            }
        }

        /// <summary>
        /// Holds the source currently subscribed to, so ItemsSourceChanged can detach from it when
        /// ItemsSource changes.
        /// </summary>
        protected INotifyCollectionChanged NotifyCollection { get; set; }

        void NotifyCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every change action rebuilds everything. Adding one item to a source of 100
            // recreates 101 item views and 100 gaps.
            SetItems();
        }
    }
}
