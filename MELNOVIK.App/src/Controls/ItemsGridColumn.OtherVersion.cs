/*
 * Holds a column's bindable GridLength width and minimum width. OnSizeChanged raises SizeChanged,
 * which ItemsGridColumnCollection forwards as ItemSizeChanged so that ItemsGrid can size its
 * headers again.
 */
using System;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    ///     Columns in an Items Grid.
    /// </summary>
    public partial class ItemsGridColumn : BindableObject
    {
        public GridLength Width
        {
            get => (GridLength) GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        public double MinimumWidth
        {
            get => (double) GetValue(MinimumWidthProperty);
            set => SetValue(MinimumWidthProperty, value);
        }

        void OnSizeChanged()
        {
            SizeChanged?.Invoke(this, new EventArgs());
        }

        public event EventHandler SizeChanged;
    }
}
