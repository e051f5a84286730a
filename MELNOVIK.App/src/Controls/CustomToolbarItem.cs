using System;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// Toolbar item that can be hidden. A hidden item is taken out of its page's ToolbarItems and
    /// put back, at its old position, when it becomes visible again.
    /// </summary>
    public class CustomToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(CustomToolbarItem), true,
                propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        private Page _page;
        private int _index;

        /// <summary>
        /// The page is known only once the item has been added to it.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent is Page page)
            {
                _page = page;
                UpdateVisibility();
            }
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomToolbarItem)bindable).UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            if (_page == null)
                return;

            var items = _page.ToolbarItems;
            if (IsVisible && !items.Contains(this))
            {
                items.Insert(Math.Min(_index, items.Count), this);
            }
            else if (!IsVisible && items.Contains(this))
            {
                _index = items.IndexOf(this);
                items.Remove(this);
            }
        }
    }
}
