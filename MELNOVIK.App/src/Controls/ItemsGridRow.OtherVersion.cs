/*
 * Lays out each visible child at its current X and Width, at the row's y and full height, so a
 * child's horizontal place is kept as it is. SetColumn and SetColumnSpan store the attached values
 * that ItemsGrid reads.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ItemsGridRow : Layout<View>
    {
        public static void SetColumn(BindableObject view, int value)
        {
            view.SetValue(ColumnProperty, value);
        }

        public static void SetColumnSpan(BindableObject view, int value)
        {
            view.SetValue(ColumnSpanProperty, value);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children)
            {
                if (child is VisualElement)
                {
                    if (child.IsVisible) child.Layout(new Rectangle(child.X,y,child.Width,height));
                }
            }
        }
    }
}
