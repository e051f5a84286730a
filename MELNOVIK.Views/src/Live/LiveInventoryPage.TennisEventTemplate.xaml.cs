/*
 * Builds the data template for one live tennis event row in the inventory list, entirely in code.
 * Each row has a one-unit separator on top, a score block in the left 45% and a prop view in the
 * right 55%. Every element binds by property name to the item the template is applied to, so that
 * item must expose properties such as IsStarted, HomeTeam and TennisCurrentSet. Font sizes and the
 * prop converter come from FindTemplateResource, which checks the page's resources before the
 * application's. Colors are dynamic resources, so they follow theme changes.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.Model.Core;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using EVROLIN.Model;

namespace MELNOVIK.Views.Live;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
{
	/// <summary>
	/// The factory passed to DataTemplate runs each time a row is created, so every row gets its
	/// own element tree and bindings. Only the resolved resource values are common to all rows.
	/// </summary>
	private DataTemplate CreateLiveEventTemplate()
	{
		return new DataTemplate(() =>
		{
			// Row 0 is exactly one unit tall and holds only the separator, while row 1 sizes to
			// its content. The star columns share the width 45:55. For example, a 400-unit row
			// minus the 8-unit left padding leaves 392 units, split into about 176 and 216.
			var root = new Grid
			{
				Padding = new Thickness(8, 0, 0, 0),
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions =
				{
					new RowDefinition(new GridLength(1)),
					new RowDefinition(GridLength.Auto)
				},
				ColumnDefinitions =
				{
					new ColumnDefinition(new GridLength(45, GridUnitType.Star)),
					new ColumnDefinition(new GridLength(55, GridUnitType.Star))
				}
			};

			// The -8 left margin cancels the root's 8-unit left padding, so the separator reaches
			// the row's left edge.
			var separator = new BoxView
			{
				Margin = new Thickness(-8, 0, 0, 0),
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.Fill
			};
			separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
			Grid.SetColumnSpan(separator, 2);
			root.Add(separator, column: 0, row: 0);

			// Row 0 holds headers, row 1 the home side and row 2 the away side. The columns are
			// the team name (stretches), the serve marker (auto width), the match score (20), the
			// set score (20) and the game score (32).
			var scoreGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				Margin = new Thickness(0),
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star),
					new RowDefinition(GridLength.Star)
				},
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(new GridLength(20)),
					new ColumnDefinition(new GridLength(20)),
					new ColumnDefinition(new GridLength(32))
				}
			};

			// The status label and the start label share cell (0,0). Their visibility is bound to
			// IsStarted and IsNotStarted, so only one shows as long as the item keeps those two
			// values opposite. The -2 bottom margin pulls the header row closer to the team rows.
			var statusLabel = new Label { Margin = new Thickness(0, 2, 0, -2) };
			statusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			statusLabel.SetBinding(Label.TextProperty, new Binding("StatusText1"));
			statusLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			// The cast requires the resource to be a double and throws on any other type.
			statusLabel.FontSize = (double)FindTemplateResource("FontSizeMicro");
			scoreGrid.Add(statusLabel, column: 0, row: 0);

			var startLabel = new Label { Margin = new Thickness(0, 2, 0, -2) };
			// The backslash-escaped colon is a literal separator in the time format. A DateTime of
			// 14:05 shows as "2:05 PM" in an English culture.
			startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
			startLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotStarted"));
			startLabel.FontSize = (double)FindTemplateResource("FontSizeMicro");
			scoreGrid.Add(startLabel, column: 0, row: 0);

			var homeTeamLabel = new Label
			{
				Margin = new Thickness(0),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			homeTeamLabel.SetBinding(Label.TextProperty, new Binding("HomeTeam"));
			scoreGrid.Add(homeTeamLabel, column: 0, row: 1);

			var awayTeamLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 2),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			awayTeamLabel.SetBinding(Label.TextProperty, new Binding("AwayTeam"));
			scoreGrid.Add(awayTeamLabel, column: 0, row: 2);

			// A small 4 by 8 marker next to the home team name. Its Value follows IsHomeServing.
			var homeServing = new PossessionIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 4,
				HeightRequest = 8
			};
			homeServing.SetDynamicResource(PossessionIndicator.ColorProperty, "ColorForeground");
			homeServing.SetBinding(PossessionIndicator.ValueProperty, new Binding("IsHomeServing"));
			scoreGrid.Add(homeServing, column: 1, row: 1);

			var awayServing = new PossessionIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 2),
				WidthRequest = 4,
				HeightRequest = 8
			};
			awayServing.SetDynamicResource(PossessionIndicator.ColorProperty, "ColorForeground");
			awayServing.SetBinding(PossessionIndicator.ValueProperty, new Binding("IsAwayServing"));
			scoreGrid.Add(awayServing, column: 1, row: 2);

			// The fixed "M" header labels the match score column and, like the scores under it,
			// shows only once the event has started.
			var matchHeader = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 2, 0, -2),
				Text = "M"
			};
			matchHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			matchHeader.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			matchHeader.FontSize = (double)FindTemplateResource("FontSizeMicro");
			scoreGrid.Add(matchHeader, column: 2, row: 0);

			var homeScore = new Label { HorizontalOptions = LayoutOptions.Center };
			homeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			homeScore.SetBinding(Label.TextProperty, new Binding("HomeScore"));
			homeScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(homeScore, column: 2, row: 1);

			var awayScore = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 2)
			};
			awayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			awayScore.SetBinding(Label.TextProperty, new Binding("AwayScore"));
			awayScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(awayScore, column: 2, row: 2);

			var setHeader = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 2, 0, -2)
			};
			// The whole set column is hidden unless HasTennisCurrentSet is true. Its header
			// prefixes the set number, so a TennisCurrentSet of 3 reads "S3".
			setHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			setHeader.SetBinding(Label.TextProperty, new Binding("TennisCurrentSet", stringFormat: "S{0}"));
			setHeader.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			setHeader.FontSize = (double)FindTemplateResource("FontSizeMicro");
			scoreGrid.Add(setHeader, column: 3, row: 0);

			var setHomeScore = new Label { HorizontalOptions = LayoutOptions.Center };
			setHomeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			setHomeScore.SetBinding(Label.TextProperty, new Binding("TennisSetHomeScore"));
			setHomeScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(setHomeScore, column: 3, row: 1);

			var setAwayScore = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 2)
			};
			setAwayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			setAwayScore.SetBinding(Label.TextProperty, new Binding("TennisSetAwayScore"));
			setAwayScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(setAwayScore, column: 3, row: 2);

			var gameHeader = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 2, 0, -2)
			};
			// The game column depends on HasTennisGameScore, not on the set flag, so it can show
			// or hide on its own. A TennisCurrentGame of 2 reads "G2".
			gameHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameHeader.SetBinding(Label.TextProperty, new Binding("TennisCurrentGame", stringFormat: "G{0}"));
			gameHeader.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			gameHeader.FontSize = (double)FindTemplateResource("FontSizeMicro");
			scoreGrid.Add(gameHeader, column: 4, row: 0);

			var gameHomeScore = new Label { HorizontalOptions = LayoutOptions.Center };
			gameHomeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameHomeScore.SetBinding(Label.TextProperty, new Binding("TennisGameHomeScore"));
			gameHomeScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(gameHomeScore, column: 4, row: 1);

			var gameAwayScore = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 2)
			};
			gameAwayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameAwayScore.SetBinding(Label.TextProperty, new Binding("TennisGameAwayScore"));
			gameAwayScore.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
			scoreGrid.Add(gameAwayScore, column: 4, row: 2);

			// The separator sits in the game column with End alignment and spans all three rows.
			// It draws a full-height line at the right edge of the score block, against the prop
			// view. It is added after the game labels, so it is drawn above them.
			var verticalSeparator = new BoxView
			{
				WidthRequest = 1,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.End
			};
			verticalSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
			Grid.SetRowSpan(verticalSeparator, 3);
			scoreGrid.Add(verticalSeparator, column: 4, row: 0);

			root.Add(scoreGrid, column: 0, row: 1);

			var propView = new PropView();
			propView.SetBinding(PropView.PropProperty, new Binding("PrincipalProp"));
			// PrincipalProp is bound twice: once as the prop data itself, and once through this
			// converter to choose the ControlTemplate that renders it.
			var templateConverter = (IValueConverter)FindTemplateResource("PropToControlTemplateConverter");
			propView.SetBinding(TemplatedView.ControlTemplateProperty, new Binding("PrincipalProp", converter: templateConverter));
			root.Add(propView, column: 1, row: 1);

			return root;
		});
	}

	/// <summary>
	/// Page-level resources take precedence, which lets this page override application-wide values.
	/// If the key is in neither dictionary, the application dictionary's indexer throws
	/// KeyNotFoundException.
	/// </summary>
	private object FindTemplateResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		return Application.Current.Resources[key];
	}
}
