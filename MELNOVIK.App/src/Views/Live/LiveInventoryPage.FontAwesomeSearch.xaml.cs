/*
 * Filters the inventory list from the search bar and builds a live-event row layout in code. A
 * single letter from A to F picks one FontAwesome glyph and shows only groups whose Name equals
 * it; any other text, including empty or lowercase, shows the groups whose Name is none of the six
 * glyphs. The two snapshot fields start out null, and whichever is filled first seeds the other,
 * so both branches filter the same captured list rather than the output of the last filter.
 * LoadLiveEventTemplate builds its rows with AddLabel and reads sizes and converters through
 * FindResource, which looks in page resources before application resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
        public LiveInventoryPage()
        {
            InitializeComponent();
		}

		/// <summary>
		/// Snapshot used by the letter branch; it is copied from the other snapshot when that one
		/// already exists.
		/// </summary>
		private IList<object> _originalData;
		/// <summary>
		/// Snapshot used by the non-letter branch; it is seeded from the letter snapshot when that
		/// was taken first.
		/// </summary>
		private IList<object> _originalData2;
		void OnSearchBarTextChanged(object sender, TextChangedEventArgs e)
		{
			// Until the list has items, typing does nothing and neither snapshot is taken.
			if (inventoryList.ItemsSource != null)
			{
				// The match is exact and case-sensitive: "a" or "AB" goes to the other branch, and
				// a null Text is not in the array, so it does too.
				if (new[] { "F", "E", "D", "C", "B", "A" }.Contains(searchInventory.Text))
				{
					if (_originalData == null)
						_originalData = _originalData2 ?? ((IEnumerable<object>)inventoryList.ItemsSource).ToList();

					// The empty default is never used, since the Contains check only lets these
					// six letters reach the switch.
					object cur = "";
					switch (searchInventory.Text)
					{
						case "F":
							cur = FontAwesome.Fonts.FutbolO;
							break;
						case "E":
							cur = FontAwesome.Fonts.BaseballBallO;
							break;
						case "D":
							cur = FontAwesome.Fonts.ClockO;
							break;
						case "C":
							cur = FontAwesome.Fonts.Shield;
							break;
						case "B":
							cur = FontAwesome.Fonts.SoccerBallO;
							break;
						case "A":
							cur = FontAwesome.Fonts.StarO;
							break;
					}

					// Every item must be a PackagingTypeGroup or Cast throws while the list is
					// built; ToList then makes a fresh list for ItemsSource.
					var searchResult = _originalData.Cast<PackagingTypeGroup>().Where(x => x.Name == cur.ToString());
					inventoryList.ItemsSource = searchResult.ToList();
				}
				else
				{
					// This snapshot is taken the first time non-letter text is entered; if the
					// category snapshot already exists it is reused, so it always holds the full
					// list.
					if (_originalData2 == null)
					_originalData2 = _originalData ?? ((IEnumerable<object>)inventoryList.ItemsSource).ToList();

					// This is the complement of the letter filter: groups named after any of the
					// six glyphs are hidden, and every other group is shown.
					var searchResult2 = _originalData2.Cast<PackagingTypeGroup>().Where(x => x.Name != FontAwesome.Fonts.FutbolO.ToString() && x.Name != FontAwesome.Fonts.BaseballBallO.ToString() && x.Name != FontAwesome.Fonts.ClockO.ToString() && x.Name != FontAwesome.Fonts.Shield.ToString() && x.Name != FontAwesome.Fonts.SoccerBallO.ToString() && x.Name != FontAwesome.Fonts.StarO.ToString());
					inventoryList.ItemsSource = searchResult2.ToList();
				}
			}
		}

		void OnSearchBarTextChangedsss(object sender, TextChangedEventArgs e)
		{
		}

		private View LoadLiveEventTemplate()
		{
			// The root has a one-unit row for the top separator and an auto-height content row,
			// with columns split 45:55 by star weight; at a width of 408, less the 8 of left
			// padding, that gives 180 and 220.
			var root = new Grid
			{
				Padding = new Thickness(8, 0, 0, 0),
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
			root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(55, GridUnitType.Star) });

			// The -8 left margin cancels the root's left padding, so the line reaches the row's
			// left edge.
			var separator = new BoxView
			{
				Margin = new Thickness(-8, 0, 0, 0),
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(separator, 0);
			Grid.SetColumn(separator, 0);
			Grid.SetColumnSpan(separator, 2);
			separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
			root.Children.Add(separator);

			// Row 0 holds the small headers and rows 1 and 2 hold home and away. The columns are
			// team names (star), serve markers (auto), then fixed widths of 20, 20 and 32 for the
			// match, set and game scores.
			var scoreGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				Margin = new Thickness(0)
			};
			Grid.SetRow(scoreGrid, 1);
			Grid.SetColumn(scoreGrid, 0);
			scoreGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			scoreGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			scoreGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
			scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
			scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32) });

			// The status and start labels share cell (0,0); IsStarted and IsNotStarted decide
			// which one shows.
			var statusLabel = AddLabel(scoreGrid, 0, 0, "ColorForegroundSecondary");
			// A top margin of 2 and a bottom margin of -2 move the header down by 2 without
			// changing the height it takes.
			statusLabel.Margin = new Thickness(0, 2, 0, -2);
			statusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			statusLabel.SetBinding(Label.TextProperty, new Binding("StatusText1"));
			// The unboxing cast throws if FontSizeMicro is missing from both resource sets,
			// because FindResource then returns null.
			statusLabel.FontSize = (double)FindResource("FontSizeMicro");

			var startLabel = AddLabel(scoreGrid, 0, 0, null);
			startLabel.Margin = new Thickness(0, 2, 0, -2);
			// The escaped colon reaches the format string as a literal, so, in an English culture,
			// a DateTime of 19:05 shows as 7:05 PM.
			startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
			startLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotStarted"));
			startLabel.FontSize = (double)FindResource("FontSizeMicro");

			var homeTeamLabel = AddLabel(scoreGrid, 1, 0, null);
			homeTeamLabel.SetBinding(Label.TextProperty, new Binding("HomeTeam"));
			homeTeamLabel.Margin = new Thickness(0);
			homeTeamLabel.LineBreakMode = LineBreakMode.TailTruncation;

			var awayTeamLabel = AddLabel(scoreGrid, 2, 0, null);
			awayTeamLabel.SetBinding(Label.TextProperty, new Binding("AwayTeam"));
			awayTeamLabel.Margin = new Thickness(0, 0, 0, 2);
			awayTeamLabel.LineBreakMode = LineBreakMode.TailTruncation;

			var homeServing = new PossessionIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 4,
				HeightRequest = 8
			};
			Grid.SetRow(homeServing, 1);
			Grid.SetColumn(homeServing, 1);
			homeServing.SetDynamicResource(PossessionIndicator.ColorProperty, "ColorForeground");
			homeServing.SetBinding(PossessionIndicator.ValueProperty, new Binding("IsHomeServing"));
			scoreGrid.Children.Add(homeServing);

			var awayServing = new PossessionIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 2),
				WidthRequest = 4,
				HeightRequest = 8
			};
			Grid.SetRow(awayServing, 2);
			Grid.SetColumn(awayServing, 1);
			awayServing.SetDynamicResource(PossessionIndicator.ColorProperty, "ColorForeground");
			awayServing.SetBinding(PossessionIndicator.ValueProperty, new Binding("IsAwayServing"));
			scoreGrid.Children.Add(awayServing);

			var matchHeader = AddLabel(scoreGrid, 0, 2, "ColorForegroundSecondary");
			matchHeader.HorizontalOptions = LayoutOptions.Center;
			matchHeader.Margin = new Thickness(0, 2, 0, -2);
			matchHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			matchHeader.Text = "M";
			matchHeader.FontSize = (double)FindResource("FontSizeMicro");

			var homeScore = AddLabel(scoreGrid, 1, 2, "ColorForeground");
			homeScore.HorizontalOptions = LayoutOptions.Center;
			homeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			homeScore.SetBinding(Label.TextProperty, new Binding("HomeScore"));

			var awayScore = AddLabel(scoreGrid, 2, 2, "ColorForeground");
			awayScore.HorizontalOptions = LayoutOptions.Center;
			awayScore.Margin = new Thickness(0, 0, 0, 2);
			awayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			awayScore.SetBinding(Label.TextProperty, new Binding("AwayScore"));

			var setHeader = AddLabel(scoreGrid, 0, 3, "ColorForegroundSecondary");
			setHeader.HorizontalOptions = LayoutOptions.Center;
			setHeader.Margin = new Thickness(0, 2, 0, -2);
			setHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			// The bound set number gets an S prefix, so set 2 shows as S2; the G format below
			// works the same way for games.
			setHeader.SetBinding(Label.TextProperty, new Binding("TennisCurrentSet", stringFormat: "S{0}"));
			setHeader.FontSize = (double)FindResource("FontSizeMicro");

			var setHomeScore = AddLabel(scoreGrid, 1, 3, "ColorForeground");
			setHomeScore.HorizontalOptions = LayoutOptions.Center;
			setHomeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			setHomeScore.SetBinding(Label.TextProperty, new Binding("TennisSetHomeScore"));

			var setAwayScore = AddLabel(scoreGrid, 2, 3, "ColorForeground");
			setAwayScore.HorizontalOptions = LayoutOptions.Center;
			setAwayScore.Margin = new Thickness(0, 0, 0, 2);
			setAwayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisCurrentSet"));
			setAwayScore.SetBinding(Label.TextProperty, new Binding("TennisSetAwayScore"));

			var gameHeader = AddLabel(scoreGrid, 0, 4, "ColorForegroundSecondary");
			gameHeader.HorizontalOptions = LayoutOptions.Center;
			gameHeader.Margin = new Thickness(0, 2, 0, -2);
			gameHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameHeader.SetBinding(Label.TextProperty, new Binding("TennisCurrentGame", stringFormat: "G{0}"));
			gameHeader.FontSize = (double)FindResource("FontSizeMicro");

			var gameHomeScore = AddLabel(scoreGrid, 1, 4, "ColorForeground");
			gameHomeScore.HorizontalOptions = LayoutOptions.Center;
			gameHomeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameHomeScore.SetBinding(Label.TextProperty, new Binding("TennisGameHomeScore"));

			var gameAwayScore = AddLabel(scoreGrid, 2, 4, "ColorForeground");
			gameAwayScore.HorizontalOptions = LayoutOptions.Center;
			gameAwayScore.Margin = new Thickness(0, 0, 0, 2);
			gameAwayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTennisGameScore"));
			gameAwayScore.SetBinding(Label.TextProperty, new Binding("TennisGameAwayScore"));

			// Placed in column 4 and spanning all three rows, the line sits at the right edge of
			// the game-score column.
			var columnSeparator = new BoxView
			{
				WidthRequest = 1,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(columnSeparator, 0);
			Grid.SetColumn(columnSeparator, 4);
			Grid.SetRowSpan(columnSeparator, 3);
			columnSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
			scoreGrid.Children.Add(columnSeparator);

			root.Children.Add(scoreGrid);

			// Both bindings read PrincipalProp, so the converter picks a control template to match
			// the prop it receives.
			var propView = new PropView();
			Grid.SetRow(propView, 1);
			Grid.SetColumn(propView, 1);
			propView.SetBinding(PropView.PropProperty, new Binding("PrincipalProp"));
			propView.SetBinding(TemplatedView.ControlTemplateProperty,
				new Binding("PrincipalProp", converter: (IValueConverter)FindResource("PropToControlTemplateConverter")));
			root.Children.Add(propView);

			return root;
		}

		/// <summary>
		/// Places a new label in the given cell and adds it to the grid; with a null key the label
		/// keeps its default text color.
		/// </summary>
		private static Label AddLabel(Grid grid, int row, int column, string textColorKey)
		{
			var label = new Label();
			Grid.SetRow(label, row);
			Grid.SetColumn(label, column);
			if (textColorKey != null)
				label.SetDynamicResource(Label.TextColorProperty, textColorKey);
			grid.Children.Add(label);
			return label;
		}

		/// <summary>
		/// A key in the page's own resources takes precedence over the same key in the
		/// application's; null is returned when neither has it.
		/// </summary>
		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}

	}
}
