/*
 * Serves as the container that ItemsGrid templates must produce, and its children's Column and
 * ColumnSpan values are copied to Grid.Column and Grid.ColumnSpan.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ItemsGridRow : Layout<View>
    {
		/// <summary>
		/// Validation keeps Column at 0 or more and ColumnSpan at 1 or more, and SetValue rejects
		/// any value that fails.
		/// </summary>
		public static readonly BindableProperty ColumnProperty = 
			BindableProperty.CreateAttached("Column", typeof(int), typeof(ItemsGridRow), 0, 
				validateValue: (bindable, value) => (int)value >= 0);

		public static readonly BindableProperty ColumnSpanProperty = 
			BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(ItemsGridRow), 1, 
				validateValue: (bindable, value) => (int)value >= 1);

		public static int GetColumn(BindableObject view)
		{
			return (int)view.GetValue(ColumnProperty);
		}

		public static void SetColumn(BindableObject view, int value)
		{
			view.SetValue(ColumnProperty, value);
		}

		public static int GetColumnSpan(BindableObject view)
		{
			return (int)view.GetValue(ColumnSpanProperty);
		}

		public static void SetColumnSpan(BindableObject view, int value)
		{
			view.SetValue(ColumnSpanProperty, value);
		}

		/// <summary>
		/// Lays out nothing, because ItemsGrid places the children itself.
		/// </summary>
		protected override void LayoutChildren(double x, double y, double width, double height)
		{
		}
	}
}
