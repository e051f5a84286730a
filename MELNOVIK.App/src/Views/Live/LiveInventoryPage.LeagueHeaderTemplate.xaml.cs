/*
 * Builds the data template for the league group headers in the live inventory list. Each header
 * has a 1-unit separator row above a tappable row that holds an expand icon, the league name and,
 * while collapsed, an item count. The bindings resolve against each group's binding context.
 * Converters and font sizes come from LookupResource, which looks in the page's resources first
 * and then in the application's.
 */
using MELNOVIK.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
	public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
	{
		private DataTemplate CreateLeagueHeaderTemplate ()
		{
			// The factory runs once per header, so each group gets its own views and gesture
			// recognizer.
			return new DataTemplate (() =>
			{
				var grid = new Grid { RowSpacing = 0 };
				grid.SetDynamicResource (VisualElement.BackgroundColorProperty, "ColorPrimaryDark");
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
				// The fixed 1-unit row holds only the separator, and the Auto row sizes to the
				// icon and title.
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1) });
				grid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

				var tap = new TapGestureRecognizer ();
				// A tap anywhere on the header runs the group's toggle command.
				tap.SetBinding (TapGestureRecognizer.CommandProperty, "ToggleIsExpandedCommand");
				grid.GestureRecognizers.Add (tap);

				var separator = new BoxView
				{
					HeightRequest = 1,
					HorizontalOptions = LayoutOptions.Fill
				};
				Grid.SetRow (separator, 0);
				Grid.SetColumn (separator, 0);
				Grid.SetColumnSpan (separator, 2);
				separator.SetDynamicResource (BoxView.ColorProperty, "ColorSeparator");
				grid.Children.Add (separator);

				var expandIcon = new PathImage
				{
					HeightRequest = 16,
					WidthRequest = 16,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness (16, 12, 8, 12)
				};
				Grid.SetRow (expandIcon, 1);
				Grid.SetColumn (expandIcon, 0);
				// If the key is missing, the null casts fine and the binding runs with no
				// converter.
				expandIcon.SetBinding (PathImage.PathProperty, "IsExpanded", converter: (IValueConverter)LookupResource ("IsExpandedToIconPath"));
				expandIcon.SetDynamicResource (PathImage.FillColorProperty, "ColorPrimaryDarkText");
				grid.Children.Add (expandIcon);

				var titleStack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow (titleStack, 1);
				Grid.SetColumn (titleStack, 1);

				var leagueLabel = new Label { VerticalOptions = LayoutOptions.Center };
				leagueLabel.SetBinding (Label.TextProperty, "League.LeagueName");
				leagueLabel.SetDynamicResource (Label.TextColorProperty, "ColorPrimaryDarkText");
				// This key must resolve to a boxed double, because unboxing null or any other type
				// throws.
				leagueLabel.FontSize = (double)LookupResource ("FontSizeMedium");
				titleStack.Children.Add (leagueLabel);

				var countLabel = new Label ();
				countLabel.SetBinding (Label.TextProperty, "Count", stringFormat: "({0})");
				// With the "Not" converter, the count shows only while the group is collapsed.
				countLabel.SetBinding (VisualElement.IsVisibleProperty, "IsExpanded", converter: (IValueConverter)LookupResource ("Not"));
				countLabel.SetDynamicResource (Label.TextColorProperty, "ColorPrimaryDarkText");
				countLabel.FontSize = (double)LookupResource ("FontSizeMedium");
				titleStack.Children.Add (countLabel);

				grid.Children.Add (titleStack);
				return grid;
			});
		}

		/// <summary>
		/// Page resources take precedence over application resources, and the method returns null
		/// when neither has the key.
		/// </summary>
		private object LookupResource (string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}
	}
}
