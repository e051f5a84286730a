/*
 * Builds in code the data template for a row showing two pick choices side by side. Each row
 * becomes a two-column grid with one button per item, bound to the row's LeftItem and RightItem;
 * selection state sets colors through converters looked up by resource key.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
	{
		private DataTemplate CreatePickPairTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					ColumnSpacing = 0
				};
				// Two star columns of equal weight split the row width evenly between the buttons.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

				// The margins leave an 8-unit gap between the buttons (4 on each inner side) and 8
				// below the row.
				grid.Children.Add(CreatePickButton("LeftItem", 0, new Thickness(0, 0, 4, 8)));
				grid.Children.Add(CreatePickButton("RightItem", 1, new Thickness(4, 0, 0, 8)));

				return grid;
			});
		}

		private ButtonEx CreatePickButton(string itemPath, int column, Thickness margin)
		{
			var button = new ButtonEx();
			button.SetValue(Grid.ColumnProperty, column);
			button.SetValue(ButtonEx.HorizontalTextAlignmentProperty, TextAlignment.Start);
			button.SetValue(View.MarginProperty, margin);
			// Paths are relative to the row's binding context, so "LeftItem" gives
			// "LeftItem.Description".
			button.SetBinding(Button.TextProperty, new Binding(itemPath + ".Description"));
			button.SetBinding(VisualElement.BackgroundColorProperty,
				new Binding(itemPath + ".IsSelected", converter: FindConverter("SelectionBackgroundColorConverter")));
			button.SetBinding(Button.TextColorProperty,
				new Binding(itemPath + ".IsSelected", converter: FindConverter("SelectionForegroundColorConverter")));
			button.SetValue(Button.BorderWidthProperty, 2d);
			// This binds to the row itself, not the item, so both buttons share one border color.
			button.SetBinding(Button.BorderColorProperty,
				new Binding("MandatoryPickStatus", converter: FindConverter("MandatoryPickStatusColorConverter")));
			button.SetBinding(Button.CommandProperty, new Binding(itemPath + ".ToggleSelectedCommand"));
			return button;
		}

		/// <summary>
		/// Page resources are checked before application resources. A missing key or a value that
		/// is not a converter returns null.
		/// </summary>
		private IValueConverter FindConverter(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value as IValueConverter;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as IValueConverter;
			return null;
		}
	}
}
