/*
 * A Grid that lays out one templated view per item of ItemsSource, in a single row or column, and
 * tracks which item was tapped. SetItems rebuilds everything: it clears the grid, reads
 * orientation, spacing and template from their bindable properties, then adds one auto-sized row
 * or column per item. Rebuilds happen only when ItemsSource is replaced or a change-notifying
 * source raises CollectionChanged, so orientation, spacing and template must be set before
 * ItemsSource to take effect. Tapping a view writes its BindingContext to SelectedItem, whose
 * change callback raises SelectedItemChanged and then runs SelectedCommand.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// HVScroll grid view.
    /// </summary>
    public partial class HVScrollGridView : Grid
    {
        public HVScrollGridView()
        {
        }

        /// <summary>
        /// Raised after SelectedItem changes and before SelectedCommand runs.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Vertical by default, so items stack down one column unless Horizontal is set.
        /// </summary>
        public static readonly BindableProperty ListOrientationProperty =
            BindableProperty.Create(nameof(ListOrientation), typeof(StackOrientation), typeof(HVScrollGridView), StackOrientation.Vertical);

        /// <summary>
        /// One value used for both row and column spacing.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(HVScrollGridView), 0.0);

        public static readonly BindableProperty SelectedCommandProperty =
            BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(HVScrollGridView));

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(HVScrollGridView), propertyChanged: ItemsSourceChanged);

        /// <summary>
        /// Two-way by default, so a tap writes the selection back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(HVScrollGridView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(HVScrollGridView));

        /// <summary>
        /// Write-only wrappers: every value is stored in its BindableProperty, so bindings and
        /// styles can set it.
        /// </summary>
        public StackOrientation ListOrientation
        {
            set => SetValue(ListOrientationProperty, value);
        }

        public double Spacing
        {
            set => SetValue(SpacingProperty, value);
        }

        public ICommand SelectedCommand
        {
            set => SetValue(SelectedCommandProperty, value);
        }

        /// <summary>
        /// Unhooking the old collection stops it from rebuilding this grid after it has been
        /// replaced; the grid is then rebuilt from the new value.
        /// </summary>
        private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (HVScrollGridView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= view.NotifyCollection_CollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += view.NotifyCollection_CollectionChanged;
            view.SetItems();
        }

        /// <summary>
        /// Any IEnumerable is accepted; a collection that raises change notifications can be
        /// followed through NotifyCollection_CollectionChanged.
        /// </summary>
        public IEnumerable ItemsSource
        {
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Selection is held as a bindable value that the items' markers read, and changes to it
        /// route through OnSelectedItemChanged.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            set => SetValue(ItemTemplateProperty, value);
        }

        protected virtual void SetItems()
        {
            Children.Clear();
            ColumnDefinitions.Clear();
            RowDefinitions.Clear();
            // Read here at rebuild time; changing the orientation alone does not rebuild.
            var horizontal = (StackOrientation)GetValue(ListOrientationProperty) == StackOrientation.Horizontal;
            ColumnSpacing = RowSpacing = (double)GetValue(SpacingProperty);
            var template = (DataTemplate)GetValue(ItemTemplateProperty);
            // The grid has already been cleared, so a null source or a missing template leaves it
            // empty.
            if (!(GetValue(ItemsSourceProperty) is IEnumerable items) || template == null)
                return;
            var index = 0;
            foreach (var item in items)
            {
                // A DataTemplateSelector picks a template per item; the created content must be a
                // View or the cast throws.
                var view = (View)(template is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : template).CreateContent();
                // Each view binds to its own item, and a tap later reads that item back from
                // BindingContext.
                view.BindingContext = item;
                AddGesture(view, new TapGestureRecognizer());
                if (horizontal)
                    ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                else
                    RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // With three items laid out horizontally, they go to columns 0, 1 and 2 of row 0;
                // laid out vertically, to rows 0, 1 and 2 of column 0.
                Children.Add(view, horizontal ? index : 0, horizontal ? 0 : index);
                index++;
            }
        }

        private void NotifyCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change rebuilds all views from scratch, with new tap handlers.
            SetItems();
        }

        private void AddGesture(View view, TapGestureRecognizer gesture)
        {
            // Tapping the item that is already selected stores an equal value, so no change
            // callback, event or command follows.
            gesture.Tapped += (sender, e) => SelectedItem = view.BindingContext;
            view.GestureRecognizers.Add(gesture);
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (HVScrollGridView)bindable;
            // The event fires before the command, so handlers see the new SelectedItem first.
            view.SelectedItemChanged?.Invoke(view, EventArgs.Empty);
            var command = (ICommand)view.GetValue(SelectedCommandProperty);
            // CanExecute receives the new item, which is null when the selection is cleared.
            if (command != null && command.CanExecute(newValue))
                command.Execute(newValue);
        }
    }
}
