/*
 * Builds the game list page and its game row template in code. When the template-load event fires,
 * the view model is told to hide and then reload its items while the selection handler is
 * detached. When the selection changes, the one selected GameVm, or null, is forwarded to the view
 * model. Each row stacks a separator, a header with date, heading, banner and a Props button, and
 * a two-row grid of team labels and line buttons bound by property path. Styles, colors and
 * converters come from FindResource, which checks page resources before application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Diagnostics;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Services;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CommunityToolkit.Mvvm.Input;
using MELNOVIK.Api;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using PELNEREN.MVVM.Mobile;
using MELNOVIK.Ioc;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Models.Sports;
using MELNOVIK.Models.UserSys;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.Views.UserSys;
using MELNOVIK.Views.Wagers.WagerTypes;
using MELNOVIK.VM;
using MELNOVIK.VM.UserSys;
using MELNOVIK.VM.Sports;
using MELNOVIK.VM.Wagers;
using MELNOVIK.Views.Wagers;
using MELNOVIK.Views.Pop_ups;
using Newtonsoft.Json;
using EVROLIN.Model;
using CLDR = SkiaSharp.Views.Maui;

namespace MELNOVIK.Views.Sports;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GameListPage : ContentPage, IPageLifetime
{
	public GameListPage()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Returns without doing anything unless the binding context is a SportsViewModel.
    /// </summary>
    private async void OnLoadDataTemplate(object? sender, EventArgs arg) {
        if (BindingContext is not SportsViewModel vm) { return;  }
		// Regardless of killed state, call OnHide (this removes from hub(s)
		await vm.OnHide();
		// Detaching first means selection changes raised while the items source is being replaced
		// don't reach SelectGame; the handler is attached again only after loading finishes.
		collectionView.SelectionChanged -= CollectionView_SelectionChanged;
		// Now load the collection view...
		await vm.LoadItemsSourceAsync();
		collectionView.SelectionChanged += CollectionView_SelectionChanged;
    }

    private async void CollectionView_SelectionChanged(object? sender, SelectionChangedEventArgs e) {
        var cv = sender as CollectionView;
        if (BindingContext is not SportsViewModel vm) { return;  }
		Debug.WriteLine($"GameListPage:CvSelectionChanged to {cv.SelectedItem}");
        // The list pattern matches only a selection of exactly one GameVm. For example, [g] yields
        // g, while an empty selection, two items or a non-GameVm item all yield null, and that
        // null is still passed to SelectGame.
        var game = e.CurrentSelection is not [GameVm gameVm] ? null : gameVm;
        // ConfigureAwait(false) lets the continuation run off the UI thread, which is harmless
        // here because nothing follows the await.
        await vm.SelectGame(game).ConfigureAwait(false);
    }

	// Template of one game row: a separator line, the game heading and the betting lines.
	private DataTemplate CreateGameTemplate() => new DataTemplate(() => {
		// Looked up once per created row and shared by the heading and banner visibility bindings,
		// so an empty text hides its label.
		var isNotNullOrEmpty = FindResource<IValueConverter>("IsNotNullOrEmpty");

		var separator = new BoxView {
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill,
			Color = FindResource<Color>("ColorSeparator"),
			Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(0, 1, 0, 0) : new Thickness()
		};
		// The outer grid has two auto rows: the separator in row 0 and the game stack, set further
		// down, in row 1.
		Grid.SetRow(separator, 0);

		var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
		// The escaped colon keeps the colon literal in the time part. Under an English culture, a
		// GameDt of 5 March 14:07 shows as "Mar 5, 2:07 PM".
		dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));

		var headingLabel = new Label { FontAttributes = FontAttributes.Bold, FontFamily = "CustomBoldFont" };
		headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
		headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: isNotNullOrEmpty));

		var bannerLabel = new Label {
			FontSize = FindResource<double>("FontSizeMicro"),
			FontAttributes = FontAttributes.Bold,
			FontFamily = "CustomBoldFont"
		};
		bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
		bannerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Banner2", converter: isNotNullOrEmpty));

		var headerStack = new StackLayout {
			Spacing = 0,
			VerticalOptions = LayoutOptions.End,
			Children = { dateLabel, headingLabel, bannerLabel }
		};
		Grid.SetColumn(headerStack, 0);

		var propsButton = new Button { Text = "Props", Padding = new Thickness(4), VerticalOptions = LayoutOptions.End };
		Grid.SetColumn(propsButton, 1);
		// The button shows only when HasPropsOrPeriods is true, and pressing it runs the row's
		// MoreCommand with that row's GameId as the parameter.
		propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
		propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
		propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));

		var headerGrid = new Grid {
			ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
			Children = { headerStack, propsButton }
		};

		// Column 0 stretches to hold the team stacks. Columns 1 to 3, 64, 64 and 60 units wide,
		// hold the money-line, total and spread buttons. Row 0 binds the V-prefixed and Over
		// paths, and row 1 the H-prefixed and Under paths, each row 44 units high.
		var lineGrid = new Grid {
			Style = FindResource<Style>("GameGridStyle"),
			ColumnDefinitions = {
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(64)),
				new ColumnDefinition(new GridLength(64)),
				new ColumnDefinition(new GridLength(60))
			},
			RowDefinitions = { new RowDefinition(new GridLength(44)), new RowDefinition(new GridLength(44)) },
			Children = {
				CreateTeamStack(0, "VNum", "VTeam"),
				CreateTeamStack(1, "HNum", "HTeam"),
				CreateLineButton(0, 1, "HasMoneyLine", null, "VOdds", GamePlay.VMoneyLine, "VmlIsSelected"),
				CreateLineButton(1, 1, "HasMoneyLine", null, "HOdds", GamePlay.HMoneyLine, "HmlIsSelected"),
				CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"),
				CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"),
				CreateLineButton(0, 3, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"),
				CreateLineButton(1, 3, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected")
			}
		};

		var gameStack = new StackLayout {
			Style = FindResource<Style>("GameStackStyle"),
			Children = { headerGrid, lineGrid }
		};
		Grid.SetRow(gameStack, 1);

		return new Grid {
			RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
			Children = { separator, gameStack }
		};
	});

	private static StackLayout CreateTeamStack(int row, string numberPath, string teamPath) {
		var numberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
		numberLabel.SetBinding(Label.TextProperty, new Binding(numberPath));

		// The -8 top margin outweighs the stack's spacing of 6, so the team label sits 2 units
		// into the number label's bottom edge.
		var teamLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, -8, 0, 0) };
		teamLabel.SetBinding(Label.TextProperty, new Binding(teamPath));

		var stack = new StackLayout {
			Margin = new Thickness(0, 2, 0, 0),
			Spacing = 6,
			Children = { numberLabel, teamLabel }
		};
		Grid.SetRow(stack, row);
		Grid.SetColumn(stack, 0);
		return stack;
	}

	/// <summary>
	/// Pass a null pointsPath to leave Points unbound, as the money-line buttons do. Binding "."
	/// gives the button the whole row object as its Game. GamePlay is set as a fixed value rather
	/// than bound.
	/// </summary>
	private LineButton CreateLineButton(int row, int column, string visiblePath, string? pointsPath, string oddsPath, GamePlay gamePlay, string selectedPath) {
		var button = new LineButton();
		Grid.SetRow(button, row);
		Grid.SetColumn(button, column);
		button.Style = FindResource<Style>("LineButtonStyle");
		button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
		if (pointsPath != null) { button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath)); }
		button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
		button.SetBinding(LineButton.GameProperty, new Binding("."));
		button.SetValue(LineButton.GamePlayProperty, gamePlay);
		button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));
		return button;
	}

	private T FindResource<T>(string key) {
		// The application dictionary is consulted only when the page dictionary lacks the key, and
		// it writes into the same value variable. The cast throws if the stored value is not a T.
		if (Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true) {
			return (T)value;
		}
		// If neither dictionary has the key, the result is default: null for styles and
		// converters, 0 for a double such as FontSizeMicro.
		return default!;
	}
}
