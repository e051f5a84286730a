/*
 * Builds in code the view tree for one game row in a pitcher-game list: a separator, a header with
 * date, heading, banner and a Props button, and a two-row grid of team details and betting-line
 * buttons. Every shown value is bound against the row's binding context, so one tree serves any
 * game item. Resources are looked up on the page first, then on the application. CreateTeamStack
 * and CreateLineButton build the repeated cells of the lines grid.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Sports;

public partial class GameListPage : ContentPage, IPageLifetime
{
	/// <summary>
	/// The page dictionary wins when both dictionaries hold the key; a missing key throws instead
	/// of returning a default, and a value of another type fails at the cast.
	/// </summary>
	private T FindStaticResource<T>(string key)
	{
		if (Resources != null && Resources.TryGetValue(key, out var value))
			return (T)value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return (T)value;
		throw new KeyNotFoundException($"Resource '{key}' was not found.");
	}

	private object LoadGameTemplate()
	{
		var separator = new BoxView
		{
			HeightRequest = 1d,
			HorizontalOptions = LayoutOptions.Fill,
			Color = FindStaticResource<Color>("ColorSeparator"),
			Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(0d, 1d, 0d, 0d) : new Thickness(0d),
		};

		var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
		// The escaped colon keeps it a literal character; in an English culture a date-time gives
		// text such as "Mar 5, 7:05 PM".
		dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));

		var headingLabel = new Label { FontAttributes = FontAttributes.Bold, FontFamily = "CustomBoldFont" };
		headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
		// The heading and banner labels show or hide according to the converter keyed
		// IsNotNullOrEmpty applied to their own text path.
		headingLabel.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("Heading", converter: FindStaticResource<IValueConverter>("IsNotNullOrEmpty")));

		var bannerLabel = new Label
		{
			FontSize = FindStaticResource<double>("FontSizeMicro"),
			FontAttributes = FontAttributes.Bold,
			FontFamily = "CustomBoldFont",
		};
		bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
		bannerLabel.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("Banner2", converter: FindStaticResource<IValueConverter>("IsNotNullOrEmpty")));

		var infoStack = new StackLayout
		{
			Spacing = 0d,
			VerticalOptions = LayoutOptions.End,
			Children = { dateLabel, headingLabel, bannerLabel },
		};

		var propsButton = new Button
		{
			Text = "Props",
			Padding = new Thickness(4d),
			VerticalOptions = LayoutOptions.End,
		};
		propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
		propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
		// MoreCommand and GameId both resolve on the row's context, so the command runs with that
		// game's id as parameter.
		propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));

		var headerGrid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
			},
		};
		headerGrid.Add(infoStack, 0, 0);
		headerGrid.Add(propsButton, 1, 0);

		// Column 0 takes the width left after the fixed 64, 64 and 60 unit columns; each of the
		// two rows is 56 units high.
		var linesGrid = new Grid
		{
			Style = FindStaticResource<Style>("GameGridStyle"),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(64d)),
				new ColumnDefinition(new GridLength(64d)),
				new ColumnDefinition(new GridLength(60d)),
			},
			RowDefinitions =
			{
				new RowDefinition(new GridLength(56d)),
				new RowDefinition(new GridLength(56d)),
			},
		};
		// Grid.Add takes column before row, so visitor cells sit in row 0 and home cells in row 1,
		// with money line, total and spread in columns 1 to 3.
		linesGrid.Add(CreateTeamStack("VNum", "VTeam", "VPitch"), 0, 0);
		linesGrid.Add(CreateTeamStack("HNum", "HTeam", "HPitch"), 0, 1);
		// Money-line buttons pass no points path, so their PointsProperty stays unbound.
		linesGrid.Add(CreateLineButton("HasMoneyLine", null, "VOdds", GamePlay.VMoneyLine, "VmlIsSelected"), 1, 0);
		linesGrid.Add(CreateLineButton("HasMoneyLine", null, "HOdds", GamePlay.HMoneyLine, "HmlIsSelected"), 1, 1);
		linesGrid.Add(CreateLineButton("HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"), 2, 0);
		linesGrid.Add(CreateLineButton("HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"), 2, 1);
		linesGrid.Add(CreateLineButton("HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"), 3, 0);
		linesGrid.Add(CreateLineButton("HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"), 3, 1);

		var gameStack = new StackLayout
		{
			Style = FindStaticResource<Style>("GameStackStyle"),
			Children = { headerGrid, linesGrid },
		};

		// Both rows size to content, placing the separator directly above the game content.
		var root = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
			},
		};
		root.Add(separator, 0, 0);
		root.Add(gameStack, 0, 1);
		return root;
	}

	/// <summary>
	/// The -8 top margins on the team and pitch labels outweigh the stack spacing of 6, leaving a
	/// net overlap of 2 units between lines.
	/// </summary>
	private static StackLayout CreateTeamStack(string numPath, string teamPath, string pitchPath)
	{
		var numLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
		numLabel.SetBinding(Label.TextProperty, new Binding(numPath));

		var teamLabel = new Label
		{
			LineBreakMode = LineBreakMode.TailTruncation,
			Margin = new Thickness(0d, -8d, 0d, 0d),
		};
		teamLabel.SetBinding(Label.TextProperty, new Binding(teamPath));

		var pitchLabel = new Label
		{
			LineBreakMode = LineBreakMode.TailTruncation,
			Margin = new Thickness(0d, -8d, 0d, 0d),
		};
		pitchLabel.SetBinding(Label.TextProperty, new Binding(pitchPath));

		return new StackLayout
		{
			Margin = new Thickness(0d, 2d, 0d, 0d),
			Spacing = 6d,
			Children = { numLabel, teamLabel, pitchLabel },
		};
	}

	/// <summary>
	/// The button binds Game to the whole row context through ".", while GamePlay is set as a
	/// constant so each button keeps which play it stands for.
	/// </summary>
	private LineButton CreateLineButton(string visiblePath, string pointsPath, string oddsPath, GamePlay play, string selectedPath)
	{
		var button = new LineButton { Style = FindStaticResource<Style>("LineButtonStyle") };
		button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
		if (pointsPath != null)
			button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath));
		button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
		button.SetBinding(LineButton.GameProperty, new Binding("."));
		button.SetValue(LineButton.GamePlayProperty, play);
		button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));
		return button;
	}
}
