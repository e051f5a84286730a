/*
 * Shows a header row above a scrolling list of item rows, and both use the same column widths.
 * ItemTemplate, or a selector, turns each item from ItemsSource into an ItemsGridRow. That row's
 * children are moved into one grid row and bound to the item. Each column has a hidden ruler
 * BoxView that fills its column in the item grid. The ruler's measured width is copied to the
 * matching header column, so header cells follow the body columns. A change to Columns rebuilds
 * rulers, spacers and column definitions, and a change to ItemsSource or ItemTemplate rebuilds
 * every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
	public class ItemsGrid : ContentView
	{
		/// <summary>
		/// Moves the ItemsSizeChanged subscription from the old column collection to the new one,
		/// so only the current collection drives OnColumnsChanged.
		/// </summary>
		public static readonly BindableProperty ColumnsProperty = 
			BindableProperty.Create("Columns", typeof(ItemsGridColumnCollection), typeof(ItemsGrid), propertyChanged:
				(bindable, oldValue, newValue) =>
				{
					if (oldValue != null)
					{
						var items = (ItemsGridColumnCollection)oldValue;
						items.ItemSizeChanged -= (bindable as ItemsGrid).OnColumnsChanged;
					}

					if (newValue != null)
					{
						var items = (ItemsGridColumnCollection)newValue;
						items.ItemSizeChanged += (bindable as ItemsGrid).OnColumnsChanged;
					}
				},
				defaultValueCreator: (bindable) =>
				{
					// The default collection is subscribed here as well, because it never passes
					// through the propertyChanged callback above.
					var value = new ItemsGridColumnCollection();
					value.ItemSizeChanged += (bindable as ItemsGrid).OnColumnsChanged;
					return value;
				});

		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ItemsGrid), propertyChanged: (bindable, oldValue, newValue) => (bindable as ItemsGrid).OnItemsSourceChanged());

		public static readonly BindableProperty HeaderTemplateProperty =
			BindableProperty.Create("HeaderTemplate", typeof(DataTemplate), typeof(ItemsGrid), propertyChanged: (bindable, oldValue, newValue) => (bindable as ItemsGrid).OnHeaderTemplateChanged());

		/// <summary>
		/// A new ItemTemplate rebuilds all item rows, just as a new ItemsSource does.
		/// </summary>
		public static readonly BindableProperty ItemTemplateProperty =
			BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ItemsGrid), propertyChanged: (bindable, oldValue, newValue) => (bindable as ItemsGrid).OnItemsSourceChanged());

		private readonly Grid _headerGrid;
		private readonly Grid _itemsGrid;
		/// <summary>
		/// _rulers[i] and _spacers[i] belong to column i, and both lists keep the same length as
		/// _headerGrid.ColumnDefinitions.
		/// </summary>
		private List<BoxView> _rulers = new List<BoxView>();
		private List<BoxView> _spacers = new List<BoxView>();

		public ItemsGrid()
		{
			// With zero spacing, a header column given a ruler's width lines up with the item
			// column below it.
			_headerGrid = new Grid() { ColumnSpacing = 0, RowSpacing = 0 };
			Grid.SetRow(_headerGrid, 0);

			_itemsGrid = new Grid() { ColumnSpacing = 0, RowSpacing = 0 };
			var scrollView = new ScrollView();
			Grid.SetRow(scrollView, 1);
			scrollView.Content = _itemsGrid;

			// The header sits outside the ScrollView in an Auto row, so it stays in place while
			// the items in the Star row scroll.
			var grid = new Grid() { ColumnSpacing = 0, RowSpacing = 0 };
			grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
			grid.Children.Add(_headerGrid);
			grid.Children.Add(scrollView);

			Content = grid;
		}

		/// <summary>
		/// Matches the header column count, _rulers and _spacers to Columns, then resets the item
		/// column widths. For example, growing from 2 to 4 columns creates a ruler and a spacer for
		/// indices 2 and 3, and shrinking from 4 to 2 removes index 3 and then index 2.
		/// </summary>
		private void OnColumnsChanged(object sender, EventArgs e)
		{
			while (Columns.Count > _headerGrid.ColumnDefinitions.Count)
			{
				// The ruler fills its column in item row 0, so its measured width equals that
				// column's actual width.
				var ruler = new BoxView() { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
				ruler.SizeChanged += Ruler_SizeChanged;
				Grid.SetRow(ruler, 0);
				Grid.SetColumn(ruler, _headerGrid.ColumnDefinitions.Count);
				_rulers.Add(ruler);
				_itemsGrid.Children.Add(ruler);

				// The left-aligned spacer in row 1 requests the column's MinimumWidth, so the
				// column must hold a view at least that wide.
				var spacer = new BoxView()
				{
					HeightRequest = 1, 
					HorizontalOptions = LayoutOptions.Start, 
					WidthRequest = Columns[_headerGrid.ColumnDefinitions.Count].MinimumWidth
				};
				Grid.SetRow(spacer, 1);
				Grid.SetColumn(spacer, _headerGrid.ColumnDefinitions.Count);
				_spacers.Add(spacer);
				_itemsGrid.Children.Add(spacer);

				// The header column is added last, so ColumnDefinitions.Count stays the index of
				// the column being built above.
				_headerGrid.ColumnDefinitions.Add(new ColumnDefinition());
			}

			while (_headerGrid.ColumnDefinitions.Count > Columns.Count)
			{
				var ruler = _rulers[_headerGrid.ColumnDefinitions.Count - 1];
				// Unhooks the handler so a removed ruler cannot write to a header column that no
				// longer exists.
				ruler.SizeChanged -= Ruler_SizeChanged;
				_rulers.Remove(ruler);
				_itemsGrid.Children.Remove(ruler);
				var spacer = _spacers[_headerGrid.ColumnDefinitions.Count - 1];
				_spacers.Remove(spacer);
				_itemsGrid.Children.Remove(spacer);

				_headerGrid.ColumnDefinitions.RemoveAt(_headerGrid.ColumnDefinitions.Count - 1);
			}

			// Item columns take each ItemsGridColumn.Width as given, while header columns take
			// absolute widths from the rulers.
			_itemsGrid.ColumnDefinitions.Clear();
			foreach (ItemsGridColumn item in Columns)
				_itemsGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = item.Width });

			// A width of -1 means the ruler has not been laid out yet, so that header column keeps
			// its width until Ruler_SizeChanged supplies one.
			for (int i = 0; i < _headerGrid.ColumnDefinitions.Count; i++)
				if (_rulers[i].Width != -1)
					_headerGrid.ColumnDefinitions[i].Width = _rulers[i].Width;
		}

		/// <summary>
		/// When the item grid's layout resizes a ruler, its width is copied to the header column at
		/// the same index. For example, a ruler measured at 120 gives header column i an absolute
		/// width of 120.
		/// </summary>
		private void Ruler_SizeChanged(object sender, EventArgs e)
		{
			var ruler = sender as BoxView;
			if (ruler == null) return;

			var i = _rulers.IndexOf(ruler);
			// Ignores senders that are not in _rulers, and negative widths such as the -1 a view
			// reports before layout.
			if (i != -1 && ruler.Width >= 0)
				_headerGrid.ColumnDefinitions[i].Width = ruler.Width;
		}

		public DataTemplate HeaderTemplate
		{
			get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
			set { SetValue(HeaderTemplateProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}

		/// <summary>
		/// Replaces all header cells. The template must create an ItemsGridRow, and each of its
		/// children goes to header row 0 at the column and span set by ItemsGridRow's attached
		/// properties. Any other content leaves the header empty.
		/// </summary>
		private void OnHeaderTemplateChanged()
		{
			_headerGrid.Children.Clear();
			if (HeaderTemplate != null)
			{
				var row = HeaderTemplate.CreateContent() as ItemsGridRow;
				if (row != null)
				{
					// Loops over a copy of the children because the views are being moved into
					// another layout.
					foreach (var item in row.Children.ToArray())
					{
						Grid.SetRow(item, 0);
						Grid.SetColumn(item, ItemsGridRow.GetColumn(item));
						Grid.SetColumnSpan(item, ItemsGridRow.GetColumnSpan(item));

						_headerGrid.Children.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the item grid from scratch: old views are removed and unbound, rows 0 and 1 are
		/// reserved for rulers and spacers, and each item that yields a row gets an Auto row.
		/// </summary>
		private void OnItemsSourceChanged()
		{
			var itemRows = _itemsGrid.Children.ToArray();
			_itemsGrid.Children.Clear();
			_itemsGrid.RowDefinitions.Clear();
			_itemsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
			_itemsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

			foreach (var itemRow in itemRows)
				itemRow.BindingContext = null;

			// Rulers and spacers are put back on every rebuild, so column measuring goes on
			// without OnColumnsChanged running again.
			foreach (var ruler in _rulers)
				_itemsGrid.Children.Add(ruler);

			foreach (var spacer in _spacers)
				_itemsGrid.Children.Add(spacer);

			// i starts at 2 and is incremented before children are placed, so the first item's
			// cells land in row 3 and the nth item's in row n+2. The row added after the loop
			// gives that last index a definition.
			var i = _itemsGrid.RowDefinitions.Count;

			if (ItemsSource != null)
			{
				foreach (var item in ItemsSource)
				{
					var itemRow = GetItemRow(item);
					if (itemRow != null)
					{
						_itemsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
						i++;

						foreach (var child in itemRow.Children.ToArray())
						{
							Grid.SetRow(child, i);
							Grid.SetColumn(child, ItemsGridRow.GetColumn(child));
							Grid.SetColumnSpan(child, ItemsGridRow.GetColumnSpan(child));

							// Each cell is bound to its item on its own, because it no longer sits
							// inside the ItemsGridRow the template created.
							child.BindingContext = item;

							_itemsGrid.Children.Add(child);
						}
					}
				}

				_itemsGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
				i++;
			}
		}

		/// <summary>
		/// Uses a per-item template when ItemTemplate is a DataTemplateSelector, and ItemTemplate
		/// itself otherwise. Returns null when there is no template or the content is not an
		/// ItemsGridRow, and the caller then skips that item.
		/// </summary>
		private ItemsGridRow GetItemRow(object item)
		{
			DataTemplate dataTemplate = null;

			var selector = ItemTemplate as DataTemplateSelector;
			if (selector != null)
			{
				dataTemplate = selector.SelectTemplate(item, this);
			}
			else
			{
				dataTemplate = ItemTemplate;
			}

			if (dataTemplate != null)
			{
				var row = dataTemplate.CreateContent() as ItemsGridRow;
				if (row != null)
					return row;
			}

			return null;
		}

		/// <summary>
		/// Changes reach the layout through the collection's ItemSizeChanged event, which is
		/// subscribed in ColumnsProperty.
		/// </summary>
		public ItemsGridColumnCollection Columns
		{
			get { return (ItemsGridColumnCollection)GetValue(ColumnsProperty); }
			set { SetValue(ColumnsProperty, value); }
		}

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

	}
}
