/*
 * Builds in code the visual tree for one game row: a separator line, a header with date, heading,
 * banner and a Props button, and a grid of team names and betting-line buttons. LoadDataTemplate
 * assembles the tree and calls CreateTeamStack once per team and CreateLineButton once per line
 * button. Every binding is relative to the row's binding context, so one tree serves any game
 * item. Styles, colors, converters and font sizes come from FindResource, which searches
 * parentValues first and then the application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Views.Sports;

public partial class GameListPage : ContentPage, MELNOVIK.ViewModels.IPageLifetime
{
	private sealed partial class de
	{
		internal object LoadDataTemplate()
		{
			// Row 0 holds the one-unit separator and row 1 the game content; both rows size to
			// their content.
			Grid rootGrid = new Grid();
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			BoxView separator = new BoxView();
			Grid.SetRow(separator, 0);
			separator.HeightRequest = 1.0;
			separator.HorizontalOptions = LayoutOptions.Fill;
			separator.Color = (Color)FindResource("ColorSeparator");
			// On iOS the separator gets one unit of top margin; every other platform gets a zero
			// margin.
			separator.Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(0, 1, 0, 0) : default(Thickness);
			rootGrid.Children.Add(separator);

			StackLayout gameStack = new StackLayout();
			Grid.SetRow(gameStack, 1);
			gameStack.Style = (Style)FindResource("GameStackStyle");

			Grid headerGrid = new Grid();
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			StackLayout headerStack = new StackLayout();
			Grid.SetColumn(headerStack, 0);
			headerStack.Spacing = 0.0;
			headerStack.VerticalOptions = LayoutOptions.End;

			Label dateLabel = new Label();
			// The colon is escaped so it is taken literally; in an English culture, 5 March at
			// 19:30 shows as "Mar 5, 7:30 PM".
			dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
			dateLabel.LineBreakMode = LineBreakMode.TailTruncation;
			headerStack.Children.Add(dateLabel);

			Label headingLabel = new Label();
			headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
			// The same Heading path drives both the text and the visibility through the converter
			// resource, so the label takes no space when the converter yields false.
			headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			headingLabel.FontAttributes = FontAttributes.Bold;
			headingLabel.FontFamily = "CustomBoldFont";
			headerStack.Children.Add(headingLabel);

			Label bannerLabel = new Label();
			bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
			bannerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Banner2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			bannerLabel.FontSize = (double)FindResource("FontSizeMicro");
			bannerLabel.FontAttributes = FontAttributes.Bold;
			bannerLabel.FontFamily = "CustomBoldFont";
			headerStack.Children.Add(bannerLabel);
			headerGrid.Children.Add(headerStack);

			Button propsButton = new Button();
			Grid.SetColumn(propsButton, 1);
			propsButton.Text = "Props";
			propsButton.Padding = new Thickness(4d);
			// Tapping runs the row's MoreCommand with the row's GameId as its parameter.
			propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
			propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
			propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));
			propsButton.VerticalOptions = LayoutOptions.End;
			headerGrid.Children.Add(propsButton);
			gameStack.Children.Add(headerGrid);

			// Column 0 takes the remaining width for team names, and three fixed 64-unit columns
			// hold spread, total and money line; row 0 is the visitor and row 1 the home side,
			// each 44 units tall.
			Grid linesGrid = new Grid();
			linesGrid.Style = (Style)FindResource("GameGridStyle");
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
			linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
			linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
			linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });

			linesGrid.Children.Add(CreateTeamStack(0, "VNum", "VTeam"));
			linesGrid.Children.Add(CreateTeamStack(1, "HNum", "HTeam"));

			// Visitor and over buttons go in row 0 and home and under in row 1; spread sits in
			// column 1, total in column 2 and money line in column 3.
			linesGrid.Children.Add(CreateLineButton(0, 1, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 1, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"));
			linesGrid.Children.Add(CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"));
			// Money-line buttons pass a null points path, so their PointsProperty is left unbound.
			linesGrid.Children.Add(CreateLineButton(0, 3, "HasMoneyLine", null, "VOdds", GamePlay.VMoneyLine, "VmlIsSelected"));
			linesGrid.Children.Add(CreateLineButton(1, 3, "HasMoneyLine", null, "HOdds", GamePlay.HMoneyLine, "HmlIsSelected"));

			gameStack.Children.Add(linesGrid);
			rootGrid.Children.Add(gameStack);
			return rootGrid;
		}

		/// <summary>
		/// Stacks the number label above the team label in column 0 of the given row. The team
		/// label's -8 top margin against the 6 spacing gives a net overlap of 2 units.
		/// </summary>
		private static StackLayout CreateTeamStack(int row, string numberPath, string teamPath)
		{
			StackLayout teamStack = new StackLayout();
			Grid.SetRow(teamStack, row);
			Grid.SetColumn(teamStack, 0);
			teamStack.Margin = new Thickness(0d, 2d, 0d, 0d);
			teamStack.Spacing = 6.0;

			Label numberLabel = new Label();
			numberLabel.SetBinding(Label.TextProperty, new Binding(numberPath));
			numberLabel.LineBreakMode = LineBreakMode.TailTruncation;
			teamStack.Children.Add(numberLabel);

			Label teamLabel = new Label();
			teamLabel.SetBinding(Label.TextProperty, new Binding(teamPath));
			teamLabel.LineBreakMode = LineBreakMode.TailTruncation;
			teamLabel.Margin = new Thickness(0d, -8d, 0d, 0d);
			teamStack.Children.Add(teamLabel);
			return teamStack;
		}

		/// <summary>
		/// Visibility, points, odds and selection bind to the given paths. Game receives the whole
		/// binding context through SelfPath, and GamePlay is set as a fixed value, so each button
		/// carries both the game and the market side it stands for.
		/// </summary>
		private LineButton CreateLineButton(int row, int column, string visiblePath, string pointsPath, string oddsPath, GamePlay gamePlay, string selectedPath)
		{
			LineButton button = new LineButton();
			Grid.SetRow(button, row);
			Grid.SetColumn(button, column);
			button.Style = (Style)FindResource("LineButtonStyle");
			button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
			if (pointsPath != null)
				button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath));
			button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
			button.SetBinding(LineButton.GameProperty, new Binding(Binding.SelfPath));
			button.SetValue(LineButton.GamePlayProperty, gamePlay);
			button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));
			return button;
		}

		/// <summary>
		/// The first entry in parentValues that is a VisualElement holding the key in its own
		/// Resources wins. Other entries are skipped.
		/// </summary>
		private object FindResource(string key)
		{
			foreach (object parent in parentValues)
			{
				if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
					return value;
			}
			// The application-level dictionary is consulted only after every entry in parentValues
			// has missed.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
				return appValue;
			// Callers cast this result directly to the type they expect.
			return null;
		}
	}
}
