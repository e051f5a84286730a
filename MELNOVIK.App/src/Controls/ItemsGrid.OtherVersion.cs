/*
 * Shows items as a scrollable grid. A header ruler comes first in a vertical stack, then one
 * ItemsGridRow per item of ItemsSource, each with one view per column made from ItemTemplate.
 * Column changes reach OnColumnsChanged through the Columns collection's ItemSizeChanged, and that
 * method marks, sizes and places each header. OnHeaderTemplateChanged makes one header per column,
 * sets the column widths and then calls OnColumnsChanged. OnItemsSourceChanged rebuilds the rows,
 * and a size change of the ruler makes every row lay out again.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    public partial class ItemsGrid : ContentView
    {
        public ItemsGrid()
        {
            // This goes through the Columns setter, so the new collection's ItemSizeChanged
            // already runs OnColumnsChanged.
            Columns = new ItemsGridColumnCollection();
            HeaderRuler.SizeChanged += Ruler_SizeChanged;
            // OnItemsSourceChanged keeps the ruler first by re-adding it right after each clear.
            ItemsStackLayout.Children.Add(HeaderRuler);
            ScrollView.Content = ItemsStackLayout;
            Content = ScrollView;
        }


        void OnColumnsChanged(object sender, System.EventArgs e)

        {
            // The first pass clears every header's mark and hides the header, so the marks set
            // below start fresh on each call.
            foreach (var column in HeaderRuler.Children)
            {
                column.ClassId = null;
                column.IsVisible = false;
            }
            foreach (var header in HeaderRuler.Children)
            {
                if (header.ClassId == null)
                {
                    // Each row overwrites the mark, so the last row decides. The mark is Taken
                    // when that row's child at the header's column has the header's span, and Span
                    // otherwise. Each row needs at least column plus one children.
                    foreach (var item in ItemsStackLayout.Children)
                    {
                        if (item is ItemsGridRow row)
                        {
                            header.ClassId =
                                (int) row.Children[(int) header.GetValue(ItemsGridRow.ColumnProperty)].GetValue(ItemsGridRow.ColumnSpanProperty) ==
                                (int) header.GetValue(ItemsGridRow.ColumnSpanProperty) ? "Taken" : "Span";
                        }
                    }
                }
            }
            var nextLeft = 0.0;
            foreach (var header in HeaderRuler.Children)
            {
                if (header.ClassId == "Taken")
                {
                    // For example, a star column of width 1 with MinimumWidth 10 gives a header 10
                    // wide. Widths of 50 and then 40 give left margins of 0 and 50.
                    header.WidthRequest = Columns[(int)header.GetValue(ItemsGridRow.ColumnProperty)].Width.Value;
                    if (header.WidthRequest < Columns[(int)header.GetValue(ItemsGridRow.ColumnProperty)].MinimumWidth)
                    {
                        header.WidthRequest = Columns[(int)header.GetValue(ItemsGridRow.ColumnProperty)].MinimumWidth;
                    }
                    header.IsVisible = true;
                    // The right margin reads the column at index column plus span, or zero when
                    // that index is past the last column. The next left offset is the running sum
                    // of the header widths.
                    var nextIndex = (int)header.GetValue(ItemsGridRow.ColumnProperty) + (int)header.GetValue(ItemsGridRow.ColumnSpanProperty);
                    header.Margin = new Thickness(nextLeft, 0,
                        nextIndex < Columns.Count ? Columns[nextIndex].Width.Value : 0,
                        0);
                    nextLeft += header.WidthRequest;
                    continue;
                }
                else if (header.ClassId == "Span")
                {
                    // Span headers stay hidden and add nothing to the running left offset.
                    continue;
                }
                // With no rows the mark stays null, and such a header is shown one unit wide.
                header.WidthRequest = 1;
                header.IsVisible = true;
            }
        }

        void Ruler_SizeChanged(object sender, System.EventArgs e)
        {
            if (ItemsStackLayout == null || ItemsStackLayout.Children == null)
                return;
            foreach (var child in ItemsStackLayout.Children)
            {
                if (child is ItemsGridRow row)
                {
                    // ForceLayout makes the row run LayoutChildren again, which places each child
                    // at its own X and Width.
                    row.ForceLayout();
                }
            }
        }

        /// <summary>
        ///     Template for the header rows
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate) GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>
        ///     The Template used to display each item.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        void OnHeaderTemplateChanged()
        {
            // Does nothing without a template or without columns, and leaves the old headers in
            // place.
            if (HeaderTemplate == null || Columns.Count < 1) return;
            HeaderRuler.Children.Clear();
            for (var i = 0; i < Columns.Count; i++)
            {
                var presentation = (View)HeaderTemplate.CreateContent();
                ItemsGridRow.SetColumn(presentation, i);
                ItemsGridRow.SetColumnSpan(presentation, 1);
                HeaderRuler.Children.Add(presentation);
                // If the header view's type has a public SizeRequest property, its value becomes
                // the column width, and it must be a GridLength for the cast. Otherwise the width
                // is absolute 1.
                if (presentation.GetType().GetProperty("SizeRequest") != null)
                {
                    Columns[i].Width = (GridLength)presentation.GetType().GetProperty("SizeRequest").GetValue(presentation, null);
                }
                else
                {
                    Columns[i].Width = new GridLength(1, GridUnitType.Absolute);
                }
            }
            // Called directly so the headers get marked and sized even if no column raised a size
            // change.
            OnColumnsChanged(this, new System.EventArgs());
        }


        void OnItemsSourceChanged()
        {
            // Needs both a source and a template; otherwise the old rows stay.
            if (ItemsSource == null || ItemTemplate == null) return;
            if (Columns.Count < 1)
            {
                // A lone star column with minimum width 10 is added, so each row gets one view.
                // Insert also hooks its SizeChanged.
                Columns.Insert(0,
                    new ItemsGridColumn {Width = new GridLength(1, GridUnitType.Star), MinimumWidth = 10});
            }
            ItemsStackLayout.Children.Clear();
            ItemsStackLayout.Children.Add(HeaderRuler);
            foreach (var item in ItemsSource)
            {
                var row = new ItemsGridRow();
                // Cell views get no context of their own, so they inherit the item from the row.
                row.BindingContext = item;

                for (var i = 0; i < Columns.Count; i++)
                {
                    var presentation = (View) ItemTemplate.CreateContent();
                    ItemsGridRow.SetColumn(presentation, i);
                    ItemsGridRow.SetColumnSpan(presentation, 1);
                    row.Children.Add(presentation);
                }

                ItemsStackLayout.Children.Add(row);
            }
        }

        public ItemsGridColumnCollection Columns
        {
            get => (ItemsGridColumnCollection) GetValue(ColumnsProperty);
            set
            {
                SetValue(ColumnsProperty, value);
                if (value != null) value.ItemSizeChanged += OnColumnsChanged;
            }
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
