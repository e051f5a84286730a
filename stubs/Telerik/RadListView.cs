// Stand-in for Telerik UI for Xamarin's RadListView (not served), written from the app's calls: a
// ContentView hosting a Xamarin.Forms ListView, so rows are real cells built from the item template
// (or the template selector's pick), a row tap raises ItemTapped with the item, a pull raises
// RefreshRequested and EndRefresh ends it, SelectionMode maps to the ListView's selection, and a group
// descriptor groups the items under GroupHeaderTemplate (one level, groups in first-seen order).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;
using Telerik.XamarinForms.DataControls.ListView;
using FormsListView = Xamarin.Forms.ListView;
using SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode;

namespace Telerik.XamarinForms.DataControls
{
    public class RadListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).RefreshTemplates());

        public static readonly BindableProperty ItemTemplateSelectorProperty =
            BindableProperty.Create(nameof(ItemTemplateSelector), typeof(DataTemplateSelector), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).RefreshTemplates());

        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).RefreshTemplates());

        public static readonly BindableProperty ItemStyleProperty =
            BindableProperty.Create(nameof(ItemStyle), typeof(ListViewItemStyle), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).RefreshTemplates());

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(RadListView), SelectionMode.Single,
                propertyChanged: (b, o, n) => ((RadListView)b).OnSelectionModeChanged((SelectionMode)n));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadListView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((RadListView)b).OnSelectedItemChanged(n));

        public static readonly BindableProperty IsPullToRefreshEnabledProperty =
            BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(RadListView), false,
                propertyChanged: (b, o, n) => ((RadListView)b).list.IsPullToRefreshEnabled = (bool)n);

        private readonly FormsListView list;

        public RadListView()
        {
            list = new FormsListView(ListViewCachingStrategy.RetainElement)
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.Single,
                IsPullToRefreshEnabled = false,
                ItemTemplate = new CellTemplateSelector(
                    () => (DataTemplate)ItemTemplateSelector ?? ItemTemplate, () => ItemStyle),
            };
            list.ItemTapped += (s, e) => ItemTapped?.Invoke(this, new ItemTapEventArgs(e.Item));
            list.ItemSelected += (s, e) =>
            {
                if (SelectionMode != SelectionMode.None)
                    SelectedItem = e.SelectedItem;
            };
            list.Refreshing += (s, e) => RefreshRequested?.Invoke(this, new PullToRefreshRequestedEventArgs());

            GroupDescriptors = new ObservableCollection<GroupDescriptorBase>();
            GroupDescriptors.CollectionChanged += (s, e) => UpdateSource();

            Content = list;
        }

        /// <summary>Raised when a row is tapped; Item is the row's item.</summary>
        public event EventHandler<ItemTapEventArgs> ItemTapped;

        /// <summary>Raised when the user pulls the list to refresh it; EndRefresh ends the refresh.</summary>
        public event EventHandler<PullToRefreshRequestedEventArgs> RefreshRequested;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Builds each row: a ListViewTemplateCell (or a bare view, which is put in a cell).</summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>When set, picks each row's template instead of ItemTemplate.</summary>
        public DataTemplateSelector ItemTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty);
            set => SetValue(ItemTemplateSelectorProperty, value);
        }

        /// <summary>Builds the header view of each group; its binding context is the GroupHeaderContext.</summary>
        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public ListViewItemStyle ItemStyle
        {
            get => (ListViewItemStyle)GetValue(ItemStyleProperty);
            set => SetValue(ItemStyleProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public bool IsPullToRefreshEnabled
        {
            get => (bool)GetValue(IsPullToRefreshEnabledProperty);
            set => SetValue(IsPullToRefreshEnabledProperty, value);
        }

        /// <summary>How the items are grouped; the first descriptor is used.</summary>
        public ObservableCollection<GroupDescriptorBase> GroupDescriptors { get; }

        /// <summary>Ends a refresh started by a pull (the spinner stops).</summary>
        public void EndRefresh(bool shouldAnimate)
        {
            list.EndRefresh();
        }

        private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldNotifier)
                oldNotifier.CollectionChanged -= ItemsSource_CollectionChanged;
            if (newValue is INotifyCollectionChanged newNotifier)
                newNotifier.CollectionChanged += ItemsSource_CollectionChanged;
            UpdateSource();
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ungrouped, the ListView follows the collection itself; grouped, the groups are rebuilt.
            if (GroupDescriptors.Count > 0)
                UpdateSource();
        }

        /// <summary>Gives the ListView the items, or the items grouped by the first group descriptor.</summary>
        private void UpdateSource()
        {
            var descriptor = GroupDescriptors.FirstOrDefault();
            var items = ItemsSource;
            if (descriptor == null || items == null)
            {
                if (list.IsGroupingEnabled)
                {
                    list.ItemsSource = null;
                    list.IsGroupingEnabled = false;
                }
                list.ItemsSource = items;
                return;
            }

            var groups = new ObservableCollection<GroupHeaderContext>();
            foreach (var item in items)
            {
                var key = descriptor.GetKey(item);
                var group = groups.FirstOrDefault(g => Equals(g.Key, key));
                if (group == null)
                {
                    group = new GroupHeaderContext(key);
                    groups.Add(group);
                }
                group.Add(item);
            }

            list.ItemsSource = null;
            list.IsGroupingEnabled = true;
            RefreshTemplates();
            list.ItemsSource = groups;
        }

        private void RefreshTemplates()
        {
            // The row template is a selector that reads ItemTemplate(Selector) and ItemStyle when a cell
            // is made; new cells are made by resetting the source.
            if (list.IsGroupingEnabled)
            {
                if (GroupHeaderTemplate == null)
                {
                    list.GroupHeaderTemplate = null;
                    list.GroupDisplayBinding = new Binding(nameof(GroupHeaderContext.Key));
                }
                else if (!(list.GroupHeaderTemplate is CellTemplateSelector))
                {
                    list.GroupHeaderTemplate = new CellTemplateSelector(() => GroupHeaderTemplate, () => null);
                }
            }

            var source = list.ItemsSource;
            if (source != null)
            {
                list.ItemsSource = null;
                list.ItemsSource = source;
            }
        }

        private void OnSelectionModeChanged(SelectionMode mode)
        {
            if (mode == SelectionMode.None)
            {
                list.SelectedItem = null;
                SelectedItem = null;
            }
            list.SelectionMode = mode == SelectionMode.None ? ListViewSelectionMode.None : ListViewSelectionMode.Single;
        }

        private void OnSelectedItemChanged(object item)
        {
            if (SelectionMode != SelectionMode.None && !Equals(list.SelectedItem, item))
                list.SelectedItem = item;
        }
    }
}
