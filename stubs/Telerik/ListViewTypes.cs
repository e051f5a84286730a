// Stand-in for Telerik UI for Xamarin's RadListView (not served), written from the app's calls: the
// helper types of Telerik.XamarinForms.DataControls.ListView that the app names (template cell, tap and
// pull-to-refresh event arguments, selection mode, item style, group descriptors and the group a
// group header is bound to).
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView
{
    /// <summary>A list cell whose content is one view (a Xamarin.Forms ViewCell underneath).</summary>
    public class ListViewTemplateCell : ViewCell
    {
    }

    /// <summary>Arguments of RadListView.ItemTapped: the item whose row was tapped.</summary>
    public class ItemTapEventArgs : EventArgs
    {
        public ItemTapEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    /// <summary>Arguments of RadListView.RefreshRequested (the user pulled the list down).</summary>
    public class PullToRefreshRequestedEventArgs : EventArgs
    {
    }

    /// <summary>How rows may be selected. Multiple is taken as Single by this stand-in.</summary>
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    /// <summary>Look of the list's rows. A BackgroundColor is given to each row's view that sets none.</summary>
    public class ListViewItemStyle : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ListViewItemStyle), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ListViewItemStyle), Color.Default);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ListViewItemStyle), 0d);

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
    }

    /// <summary>Says by which key the list groups its items.</summary>
    public abstract class GroupDescriptorBase : BindableObject
    {
        /// <summary>The key of the group the item belongs to.</summary>
        public abstract object GetKey(object item);
    }

    /// <summary>Groups items by the key that KeyExtractor returns for each (a null key is a group too).</summary>
    public class DelegateGroupDescriptor : GroupDescriptorBase
    {
        public Func<object, object> KeyExtractor { get; set; }

        public override object GetKey(object item) => KeyExtractor?.Invoke(item);
    }

    /// <summary>
    /// One group of a grouped list: its items, and the binding context of its group header (Key,
    /// IsExpanded, Level, as Telerik's group header context has). Groups are always expanded here.
    /// </summary>
    public class GroupHeaderContext : List<object>
    {
        public GroupHeaderContext(object key)
        {
            Key = key;
        }

        public object Key { get; }

        public bool IsExpanded { get; set; } = true;

        public int Level => 0;

        public override string ToString() => Key?.ToString() ?? string.Empty;
    }
}
