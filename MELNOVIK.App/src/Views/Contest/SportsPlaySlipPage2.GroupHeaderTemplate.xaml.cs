/*
 * Builds the header template for a grouped list on the play slip page. Each header is a ViewCell
 * holding a two-column grid, with an expand/collapse glyph on the left and the date above the
 * league name on the right. Tapping anywhere on the grid runs the group's ToggleIsExpandedCommand,
 * and the glyph follows IsExpanded through a converter.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using EVROLIN.Model;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
	{
		/// <summary>
		/// Each header cell runs the factory lambda, so every cell gets its own recognizer, image
		/// and labels, and its bindings resolve against that group's object.
		/// </summary>
		internal DataTemplate LoadDataTemplate(object[] parentValues)
		{
			return new DataTemplate(() =>
			{
				TapGestureRecognizer tapGesture = new TapGestureRecognizer();
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsExpandedCommand"));

				PathImage pathImage = new PathImage
				{
					HeightRequest = 16,
					WidthRequest = 16,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(16, 12, 8, 12),
				};
				Grid.SetColumn(pathImage, 0);
				// The converter is taken from the page's own Resources, while the font sizes below
				// come from application resources.
				pathImage.SetBinding(PathImage.PathProperty, new Binding("IsExpanded", BindingMode.Default,
					Resources["IsExpandedToIconPath"] as IValueConverter // Converting collapsed glyph to a expanded glyph based on Bool
				));
				// Dynamic resources keep colors tied to their keys, so a theme change also
				// recolors headers that already exist.
				pathImage.SetDynamicResource(PathImage.FillColorProperty, "ColorPrimaryDarkText");

				Label dateLabel = new Label
				{
					FontSize = (double)Application.Current.Resources["FontSizeSmall"]
				};
				// The format shows the full weekday, the full month name and the day without a
				// leading zero, with no year, in the current culture.
				dateLabel.SetBinding(Label.TextProperty, new Binding("GameDate", stringFormat: "{0:dddd, MMMM d}"));
				dateLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");

				Label leagueLabel = new Label
				{
					FontSize = (double)Application.Current.Resources["FontSizeMedium"]
				};
				leagueLabel.SetBinding(Label.TextProperty, new Binding("LeagueName"));
				leagueLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");

				StackLayout stackLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Center,
					Spacing = 0,
					Children =
					{
						dateLabel,
						leagueLabel,
					},
				};
				Grid.SetColumn(stackLayout, 1);

				// The Auto column fits the 16-unit glyph plus its 8 left and right margins, 40 in
				// total, and the star column takes the rest.
				Grid grid = new Grid
				{
					RowSpacing = 0,
					ColumnDefinitions =
					{
						new ColumnDefinition{Width=new GridLength(1, GridUnitType.Auto)},
						new ColumnDefinition{Width=new GridLength(1, GridUnitType.Star)},
					},

					GestureRecognizers =
					{
						tapGesture
					},
					Children =
					{
						pathImage,
						stackLayout,
					},
				};
				grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryDark");

				return new ViewCell { View = grid };
			});
		}
	}
}
