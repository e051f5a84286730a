/*
 * Builds one entry of the sport menu as a two-row grid, with the sport name in the top row and a
 * thin accent-colored bar in the bottom row whose visibility follows the selected item of
 * SportMenu.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.Views.Live;

namespace MELNOVIK.Views.Live
{
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
	{
		private View CreateSportMenuItem ()
		{
			var sportMenuItem = new Grid
			{
				StyleId = "SportMenuItem",
				RowSpacing = 0
			};
			sportMenuItem.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			sportMenuItem.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			var sportName = new Label
			{
				Margin = new Thickness (4, 8, 4, 0)
			};
			Grid.SetRow (sportName, 0);
			sportName.SetBinding (Label.TextProperty, "SportName");
			sportMenuItem.Children.Add (sportName);

			var selectionMarker = new BoxView
			{
				HeightRequest = 4,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetRow (selectionMarker, 1);
			// A dynamic resource reference makes the bar update if the ColorAccent resource is
			// replaced later.
			selectionMarker.SetDynamicResource (BoxView.ColorProperty, "ColorAccent");
			// The converter receives SportMenu's SelectedItem and this grid itself as its
			// parameter.
			selectionMarker.SetBinding (VisualElement.IsVisibleProperty, new Binding (
				"SelectedItem",
				converter: (IValueConverter) FindStaticResource ("EqualsParamBindingContext"),
				converterParameter: sportMenuItem,
				source: SportMenu));
			sportMenuItem.Children.Add (selectionMarker);

			return sportMenuItem;
		}
	}
}
