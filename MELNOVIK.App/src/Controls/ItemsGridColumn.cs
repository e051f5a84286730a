/*
 * Describes one ItemsGrid column. Width, one star by default, becomes the item grid's
 * ColumnDefinition width, and MinimumWidth, 0 by default, sets the requested width of that
 * column's spacer.
 */
using System;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class ItemsGridColumn : BindableObject
    {
		public static readonly BindableProperty WidthProperty =
			BindableProperty.Create("Width", typeof(GridLength), typeof(ItemsGridColumn), new GridLength(1, GridUnitType.Star), propertyChanged: (bindable, oldValue, newValue) => (bindable as ItemsGridColumn).OnSizeChanged());

		/// <summary>
		/// ItemsGrid reads this only when it creates the column's spacer.
		/// </summary>
		public static readonly BindableProperty MinimumWidthProperty =
			BindableProperty.Create("MinimumWidth", typeof(double), typeof(ItemsGridColumn), 0d);

		public event EventHandler SizeChanged;
		private void OnSizeChanged()
		{
		}

		public GridLength Width
		{
			get { return (GridLength)GetValue(WidthProperty); }
			set { SetValue(WidthProperty, value); }
		}

		public double MinimumWidth
		{
			get { return (double)GetValue(MinimumWidthProperty); }
			set { SetValue(MinimumWidthProperty, value); }
		}

	}
}
