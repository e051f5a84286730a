/*
 * Builds, in code, a list cell for one game: a thin separator, a header with the game time,
 * optional heading and banner texts and a Props button, then a two-row grid pairing the visiting
 * and home teams with their money-line, total and spread buttons. Every binding uses relative
 * paths, so all the values come from whatever object becomes the cell's binding context.
 * FindResource resolves each style, color, font size and converter by key, and the two
 * static-looking helpers build the repeated team and line cells.
 */
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GameListPage : ContentPage, IPageLifetime
	{
		public GameListPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Looks in the page's own resources first and falls back to the application-wide
		/// dictionary, so a page-level entry with the same key overrides the global one.
		/// </summary>
		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// Returns a fresh ViewCell holding a two-row grid: row 0 is the separator and row 1 is the
		/// game stack, with both rows sized to their content.
		/// </summary>
		private object LoadGameDataTemplate()
		{
			var cell = new ViewCell();
			var cellGrid = new Grid();
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			// The separator gets a one-unit top margin on iOS only and no margin on other
			// platforms.
			var separator = new BoxView
			{
				HeightRequest = 1d,
				HorizontalOptions = LayoutOptions.Fill,
				Color = (Color)FindResource("ColorSeparator"),
				Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 1, 0, 0) : default(Thickness)
			};
			Grid.SetRow(separator, 0);
			cellGrid.Children.Add(separator);

			var gameStack = new StackLayout
			{
				Style = (Style)FindResource("GameStackStyle")
			};
			Grid.SetRow(gameStack, 1);

			var headerGrid = new Grid();
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var headerStack = new StackLayout
			{
				Spacing = 0d,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(headerStack, 0);

			var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
			// The escaped colon is printed literally rather than as the culture's time separator,
			// so 3:05 PM on March 7 renders as "Mar 7, 3:05 PM" under English month names.
			dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
			headerStack.Children.Add(dateLabel);

			var headingLabel = new Label
			{
				FontAttributes = FontAttributes.Bold,
				FontFamily = "CustomBoldFont"
			};
			headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
			// Visibility is derived from the same Heading value through the IsNotNullOrEmpty
			// converter resource; Banner2 below uses the same pairing.
			headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			headerStack.Children.Add(headingLabel);

			var bannerLabel = new Label
			{
				FontSize = (double)FindResource("FontSizeMicro"),
				FontAttributes = FontAttributes.Bold,
				FontFamily = "CustomBoldFont"
			};
			bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
			bannerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Banner2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			headerStack.Children.Add(bannerLabel);

			headerGrid.Children.Add(headerStack);

			var propsButton = new Button
			{
				Text = "Props",
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(propsButton, 1);
			// The button appears only when HasPropsOrPeriods is true, and pressing it runs the
			// item's MoreCommand with the item's GameId as the parameter.
			propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
			propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
			propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));
			headerGrid.Children.Add(propsButton);

			gameStack.Children.Add(headerGrid);

			var linesGrid = new Grid
			{
				Style = (Style)FindResource("GameGridStyle")
			};
			// Column 0 stretches for team names; columns 1 to 3 are fixed at 64, 64 and 60 units
			// for the money-line, total and spread buttons.
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
			linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
			linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });

			// Row 0 is always the visiting side and row 1 the home side, matching the row argument
			// of every line button below.
			linesGrid.Children.Add(CreateTeamStack("VNum", "VTeam", 0));
			linesGrid.Children.Add(CreateTeamStack("HNum", "HTeam", 1));

			// Money-line buttons pass a null points path, so only their odds are bound.
			linesGrid.Children.Add(CreateLineButton(0, 1, "HasMoneyLine", null, "VOdds", GamePlay.VMoneyLine, "VmlIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 1, "HasMoneyLine", null, "HOdds", GamePlay.HMoneyLine, "HmlIsSelected"));
			linesGrid.Children.Add(CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"));
			linesGrid.Children.Add(CreateLineButton(0, 3, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 3, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"));

			gameStack.Children.Add(linesGrid);
			cellGrid.Children.Add(gameStack);

			cell.View = cellGrid;
			return cell;
		}

		private static StackLayout CreateTeamStack(string numberPath, string teamPath, int row)
		{
			var stack = new StackLayout
			{
				Margin = new Thickness(0d, 2d, 0d, 0d)
			};
			Grid.SetRow(stack, row);
			Grid.SetColumn(stack, 0);

			var numberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
			numberLabel.SetBinding(Label.TextProperty, new Binding(numberPath));
			stack.Children.Add(numberLabel);

			// The negative top margin pulls the team name up toward the number label above it.
			var teamLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				Margin = new Thickness(0d, -8d, 0d, 0d)
			};
			teamLabel.SetBinding(Label.TextProperty, new Binding(teamPath));
			stack.Children.Add(teamLabel);

			return stack;
		}

		/// <summary>
		/// Places a LineButton at the given grid cell and binds its visibility, points, odds and
		/// selection state to the named item properties.
		/// </summary>
		private LineButton CreateLineButton(int row, int column, string visiblePath, string pointsPath, string oddsPath, GamePlay gamePlay, string selectedPath)
		{
			var button = new LineButton
			{
				Style = (Style)FindResource("LineButtonStyle")
			};
			Grid.SetRow(button, row);
			Grid.SetColumn(button, column);
			button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
			// When no points path is given, PointsProperty is left unbound and keeps whatever
			// value the style or control supplies.
			if (pointsPath != null)
			{
				button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath));
			}
			button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
			// The "." path binds the whole item, so each button carries the game it belongs to.
			button.SetBinding(LineButton.GameProperty, new Binding("."));
			// The play kind is set as a fixed value rather than a binding, because it depends on
			// the button's position and not on the data.
			button.SetValue(LineButton.GamePlayProperty, gamePlay);
			button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));
			return button;
		}
	}
}
