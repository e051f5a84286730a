/*
 * Builds in code the list cell for a closed game: an optional heading, a row with the game time
 * and teams, and a fixed closed notice, all bound to the cell's data item. Style values come from
 * a lookup that checks page resources before application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ServiceModel;
using MELNOVIK.Controls;
using Telerik.XamarinForms.DataControls.ListView;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
	{
		private ListViewTemplateCell CreateGameCell()
		{
			var heading = new Label();
			heading.SetBinding(Label.TextProperty, new Binding("Heading"));
			// The heading collapses when Heading is null or empty, so games without one leave no
			// blank line.
			heading.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindStaticResource("IsNotNullOrEmpty")));
			heading.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			// The unboxing cast needs FontSizeMicro to resolve to a boxed double.
			heading.FontSize = (double)FindStaticResource("FontSizeMicro");

			var gameTime = new Label();
			// The colon is escaped so it stays literal in the custom format, so 19:05 shows as
			// "7:05 PM".
			gameTime.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt}"));

			var visitingTeam = new Label();
			visitingTeam.SetBinding(Label.TextProperty, new Binding("VTeam"));

			var atLabel = new Label { Text = "at" };

			var homeTeam = new Label();
			homeTeam.SetBinding(Label.TextProperty, new Binding("HTeam"));

			var matchup = new StackLayout { Orientation = StackOrientation.Horizontal };
			matchup.Children.Add(gameTime);
			matchup.Children.Add(visitingTeam);
			matchup.Children.Add(atLabel);
			matchup.Children.Add(homeTeam);

			var closedLabel = new Label { Text = "Game is closed", FontAttributes = FontAttributes.Italic };
			closedLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");

			var content = new StackLayout
			{
				Spacing = 0,
				Padding = new Thickness(12, 8)
			};
			content.Children.Add(heading);
			content.Children.Add(matchup);
			content.Children.Add(closedLabel);

			return new ListViewTemplateCell { View = content };
		}

		private object FindStaticResource(string key)
		{
			// Page resources win over application resources with the same key, and a key in
			// neither returns null.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
