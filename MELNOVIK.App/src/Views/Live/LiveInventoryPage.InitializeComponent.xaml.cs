/*
 * Builds the live inventory page in code instead of XAML: it creates the named elements, fills the
 * page resource dictionary with converters and lazily loaded templates, and then lays out a
 * three-row grid. The grid holds a header with a connection-state icon and a sport menu, a market
 * bar, and a grouped game list, with overlay layers stacked on top of all three rows. Every
 * binding uses a path on the page's BindingContext, which is not set here. GetStaticResource reads
 * the page resources first, so each converter and template has to be added before any line looks
 * it up.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.Controls;
using MELNOVIK.Converters;

namespace MELNOVIK.Views.Live {
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime {
		/// <summary>
		/// Call this once per page instance. The name scope is reused if one already exists, and
		/// registering the same names again in that scope would throw.
		/// </summary>
		private void InitializeComponent () {
			// Reuses a name scope already attached to the page, or creates one, so the elements
			// registered below can be found by name.
			INameScope nameScope = NameScope.GetNameScope (this) ?? new NameScope ();
			NameScope.SetNameScope (this, nameScope);

			// These four elements are stored in page fields, so code outside this method can reach
			// them without a lookup.
			SportMenu = new HVScrollGridView { StyleId = "SportMenu" };
			BetSlipOverlay = new BoxView { StyleId = "BetSlipOverlay" };
			BetSlip = new ScrollView { StyleId = "BetSlip" };
			UnusedRegion = new TapGestureRecognizer { StyleId = "UnusedRegion" };
			nameScope.RegisterName ("SportMenu", SportMenu);
			nameScope.RegisterName ("BetSlipOverlay", BetSlipOverlay);
			nameScope.RegisterName ("BetSlip", BetSlip);
			nameScope.RegisterName ("UnusedRegion", UnusedRegion);

			// A dynamic resource keeps the title in step with later changes to the
			// "LiveInventory.Title" entry, which a static lookup would not do.
			SetDynamicResource (TitleProperty, "LiveInventory.Title");

			// Page resources
			Resources.Add ("ConnStateColorConverter", new HubConnStateToColorConverter {
				Disconnected = Color.Red,
				Connecting = Color.Orange,
				Connected = Color.Green,
				Reconnecting = Color.Orange,
				Slow = Color.Yellow
			});
			// This converter has to be in the page resources before the market picker asks for
			// "MarketDisplayNameConverter" further down.
			Resources.Add ("MarketDisplayNameConverter", new LiveMarketIdToStringConverter ());
			// The colors are looked up once, here, as static values, so later changes to the color
			// resources will not reach this converter. A value that is not a Color makes the cast
			// throw.
			Resources.Add ("SelectionBackgroundColorConverter", new BoolToColorConverter {
				FalseColor = (Color)GetStaticResource ("ColorBackground"),
				TrueColor = (Color)GetStaticResource ("ColorSelButtonSelected")
			});
			Resources.Add ("SelectionTextColorConverter", new BoolToColorConverter {
				FalseColor = (Color)GetStaticResource ("ColorForeground"),
				TrueColor = (Color)GetStaticResource ("ColorSelButtonTextSelected")
			});

			// The loader's LoadDataTemplate is called only when the template is used. Its
			// parentValues array holds the template itself and the page, and its root field points
			// back at this page.
			var oddsOnlyOutcomeTemplate = new ControlTemplate ();
			((IDataTemplate)oddsOnlyOutcomeTemplate).LoadTemplate = new OddsOnlyOutcomeTemplateLoader { root = this, parentValues = new object[] { oddsOnlyOutcomeTemplate, this } }.LoadDataTemplate;
			Resources.Add ("OddsOnlyOutcomeTemplate", oddsOnlyOutcomeTemplate);

			var totalPointsTemplate = new ControlTemplate ();
			((IDataTemplate)totalPointsTemplate).LoadTemplate = new TotalPointsTemplateLoader { root = this, parentValues = new object[] { totalPointsTemplate, this } }.LoadDataTemplate;
			Resources.Add ("TotalPointsTemplate", totalPointsTemplate);

			var pointSpreadOutcomeTemplate = new ControlTemplate ();
			((IDataTemplate)pointSpreadOutcomeTemplate).LoadTemplate = new PointSpreadOutcomeTemplateLoader { root = this, parentValues = new object[] { pointSpreadOutcomeTemplate, this } }.LoadDataTemplate;
			Resources.Add ("PointSpreadOutcomeTemplate", pointSpreadOutcomeTemplate);

			var instanceTemplate = new ControlTemplate ();
			((IDataTemplate)instanceTemplate).LoadTemplate = new PropertySummaryTemplate { root = this, parentValues = new object[] { instanceTemplate, this } }.LoadDataTemplate;
			Resources.Add ("InstanceTemplate", instanceTemplate);

			// Each prop template below gets the converter in its parentValues and is assigned to
			// one of the converter's template properties. The converter goes into Resources only
			// after all six are set.
			var propToControlTemplateConverter = new PropToControlTemplateConverter ();

			var emptyPropTemplate = new ControlTemplate ();
			((IDataTemplate)emptyPropTemplate).LoadTemplate = new EmptyGridTemplate { root = this, parentValues = new object[] { emptyPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.EmptyTemplate = emptyPropTemplate;

			var threeWayPropTemplate = new ControlTemplate ();
			((IDataTemplate)threeWayPropTemplate).LoadTemplate = new ThreeWayPropTemplateLoader { root = this, parentValues = new object[] { threeWayPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.ThreeWayTemplate = threeWayPropTemplate;

			var twoWayPropTemplate = new ControlTemplate ();
			((IDataTemplate)twoWayPropTemplate).LoadTemplate = new TwoWayPropTemplateLoader { root = this, parentValues = new object[] { twoWayPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.TwoWayTemplate = twoWayPropTemplate;

			var twoWayReversedPropTemplate = new ControlTemplate ();
			((IDataTemplate)twoWayReversedPropTemplate).LoadTemplate = new TwoWayReversedPropTemplateLoader { root = this, parentValues = new object[] { twoWayReversedPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.TwoWayReversedTemplate = twoWayReversedPropTemplate;

			var twoWayInstancedReversedPropTemplate = new ControlTemplate ();
			((IDataTemplate)twoWayInstancedReversedPropTemplate).LoadTemplate = new TwoWayInstancedReversedPropTemplateLoader { root = this, parentValues = new object[] { twoWayInstancedReversedPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.TwoWayInstancedReversedTemplate = twoWayInstancedReversedPropTemplate;

			var pointSpreadPropTemplate = new ControlTemplate ();
			((IDataTemplate)pointSpreadPropTemplate).LoadTemplate = new PointSpreadPropTemplateLoader { root = this, parentValues = new object[] { pointSpreadPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.PointSpreadTemplate = pointSpreadPropTemplate;

			var overUnderPropTemplate = new ControlTemplate ();
			((IDataTemplate)overUnderPropTemplate).LoadTemplate = new OverUnderPropTemplateLoader { root = this, parentValues = new object[] { overUnderPropTemplate, propToControlTemplateConverter, this } }.LoadDataTemplate;
			propToControlTemplateConverter.OverUnderTemplate = overUnderPropTemplate;

			Resources.Add ("PropToControlTemplateConverter", propToControlTemplateConverter);

			// Toolbar
			var menuItem = new ToolbarItem {
				Order = ToolbarItemOrder.Primary,
				Icon = "ic_menu.png"
			};
			// The command binds by path to MenuCommand on the binding context, so the toolbar
			// button does nothing until a context supplies that command.
			menuItem.SetBinding (Xamarin.Forms.MenuItem.CommandProperty, "MenuCommand");
			ToolbarItems.Add (menuItem);

			// Layout
			var mainGrid = new Grid {
				RowSpacing = 0,
				RowDefinitions = {
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star }
				}
			};

			// The first column is sized to the 16-unit icon plus its 8-unit margin on each side,
			// 32 units in all, and the sport menu takes the rest of the width.
			var headerGrid = new Grid {
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Fill,
				ColumnDefinitions = {
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = GridLength.Star }
				}
			};
			Grid.SetRow (headerGrid, 0);

			var connStateImage = new PathImage {
				HeightRequest = 16,
				WidthRequest = 16,
				Margin = new Thickness (8),
				VerticalOptions = LayoutOptions.Center,
				Path = (string)GetStaticResource ("IconPathFeed")
			};
			Grid.SetColumn (connStateImage, 0);
			// The converter is resolved from the page resources added above, so the icon's fill
			// follows ConnState. For example, Connected gives green and Reconnecting gives orange.
			connStateImage.SetBinding (PathImage.FillColorProperty, "ConnState", converter: (IValueConverter)GetStaticResource ("ConnStateColorConverter"));
			headerGrid.Children.Add (connStateImage);

			Grid.SetColumn (SportMenu, 1);
			SportMenu.ListOrientation = StackOrientation.Horizontal;
			SportMenu.SetBinding (HVScrollGridView.ItemsSourceProperty, "Sports");
			// This binding is two-way, so tapping a sport updates SelectedSport, and setting
			// SelectedSport in the view model moves the menu's selection.
			SportMenu.SetBinding (HVScrollGridView.SelectedItemProperty, "SelectedSport", BindingMode.TwoWay);
			// The sport item template's parentValues also carry the menu, the header grid and the
			// main grid.
			var sportItemTemplate = new DataTemplate ();
			((IDataTemplate)sportItemTemplate).LoadTemplate = new SportMenuItemTemplateLoader { root = this, parentValues = new object[] { sportItemTemplate, SportMenu, headerGrid, mainGrid, this } }.LoadDataTemplate;
			SportMenu.SetValue (HVScrollGridView.ItemTemplateProperty, sportItemTemplate);
			headerGrid.Children.Add (SportMenu);
			mainGrid.Children.Add (headerGrid);

			var marketBar = new ContentView {
				Padding = new Thickness (8, 0, 8, 0)
			};
			// The market bar sits in the second, auto-sized row. It collapses when SelectedSport
			// is null because of the IsNotNull converter.
			Grid.SetRow (marketBar, 1);
			marketBar.SetDynamicResource (BackgroundColorProperty, "ColorPrimary");
			// "IsNotNull" is not added to the page resources here, so GetStaticResource resolves
			// it from the application resources.
			marketBar.SetBinding (IsVisibleProperty, "SelectedSport", converter: (IValueConverter)GetStaticResource ("IsNotNull"));

			// Two equal star columns split the bar in half. For a 360-unit width, the 8-unit
			// padding on each side leaves 344, so each column gets 172.
			var marketGrid = new Grid {
				HorizontalOptions = LayoutOptions.Fill,
				ColumnDefinitions = {
					new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
					new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) }
				}
			};

			var sportNameLabel = new Label {
				Margin = new Thickness (0, 8),
				VerticalOptions = LayoutOptions.Center,
				FontSize = (double)GetStaticResource ("FontSizeMedium")
			};
			Grid.SetColumn (sportNameLabel, 0);
			// The path runs through SelectedSport, so the label shows no text while no sport is
			// selected. The whole bar is hidden in that case anyway.
			sportNameLabel.SetBinding (Label.TextProperty, "SelectedSport.SportName");
			sportNameLabel.SetDynamicResource (Label.TextColorProperty, "ColorPrimaryText");
			marketGrid.Children.Add (sportNameLabel);

			var marketPicker = new LiveMarketPicker {
				DisplayValueConverter = (IValueConverter)GetStaticResource ("MarketDisplayNameConverter")
			};
			Grid.SetColumn (marketPicker, 1);
			marketPicker.SetBinding (LiveMarketPicker.MarketsProperty, "SportPrincipalMarkets");
			// This binding is two-way, so a market chosen in the picker is written back to
			// SelectedSportPrincipalMarket.
			marketPicker.SetBinding (LiveMarketPicker.SelectedMarketProperty, "SelectedSportPrincipalMarket", BindingMode.TwoWay);
			marketGrid.Children.Add (marketPicker);

			marketBar.Content = marketGrid;
			mainGrid.Children.Add (marketBar);

			// Setting IsGrouped means each item in GameGroups is treated as a group whose own
			// items are the games. Each group gets the header template below.
			var gameList = new CollectionView {
				SelectionMode = SelectionMode.None,
				IsGrouped = true
			};
			Grid.SetRow (gameList, 2);
			gameList.SetBinding (ItemsView.ItemsSourceProperty, "GameGroups");

			var gameGroupHeaderTemplate = new DataTemplate ();
			((IDataTemplate)gameGroupHeaderTemplate).LoadTemplate = new GameGroupHeaderTemplateLoader { root = this, parentValues = new object[] { gameGroupHeaderTemplate, gameList, mainGrid, this } }.LoadDataTemplate;
			gameList.GroupHeaderTemplate = gameGroupHeaderTemplate;

			// The selector holds one template per sport plus an empty template, and each
			// template's parentValues include the selector. Its choice of template per item
			// happens in the selector class.
			var gameTemplateSelector = new Sports.GameListDataTemplateSelector ();

			var emptyGameTemplate = new DataTemplate ();
			((IDataTemplate)emptyGameTemplate).LoadTemplate = new EmptyGameTemplateLoader { root = this, parentValues = new object[] { emptyGameTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.EmptyTemplate = emptyGameTemplate;

			var soccerTemplate = new DataTemplate ();
			((IDataTemplate)soccerTemplate).LoadTemplate = new SoccerGameTemplateLoader { root = this, parentValues = new object[] { soccerTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.SoccerTemplate = soccerTemplate;

			var footballTemplate = new DataTemplate ();
			((IDataTemplate)footballTemplate).LoadTemplate = new FootballGameTemplateLoader { root = this, parentValues = new object[] { footballTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.FootballTemplate = footballTemplate;

			var baseballTemplate = new DataTemplate ();
			((IDataTemplate)baseballTemplate).LoadTemplate = new BaseballGameTemplateLoader { root = this, parentValues = new object[] { baseballTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.BaseballTemplate = baseballTemplate;

			var basketballTemplate = new DataTemplate ();
			((IDataTemplate)basketballTemplate).LoadTemplate = new BasketballGameTemplateLoader { root = this, parentValues = new object[] { basketballTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.BasketballTemplate = basketballTemplate;

			var hockeyTemplate = new DataTemplate ();
			((IDataTemplate)hockeyTemplate).LoadTemplate = new HockeyGameTemplateLoader { root = this, parentValues = new object[] { hockeyTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.HockeyTemplate = hockeyTemplate;

			var tennisTemplate = new DataTemplate ();
			((IDataTemplate)tennisTemplate).LoadTemplate = new TennisGameTemplateLoader { root = this, parentValues = new object[] { tennisTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.TennisTemplate = tennisTemplate;

			var rugbyTemplate = new DataTemplate ();
			((IDataTemplate)rugbyTemplate).LoadTemplate = new RugbyGameTemplateLoader { root = this, parentValues = new object[] { rugbyTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.RugbyTemplate = rugbyTemplate;

			var cricketTemplate = new DataTemplate ();
			((IDataTemplate)cricketTemplate).LoadTemplate = new CricketGameTemplateLoader { root = this, parentValues = new object[] { cricketTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.CricketTemplate = cricketTemplate;

			var volleyballTemplate = new DataTemplate ();
			((IDataTemplate)volleyballTemplate).LoadTemplate = new VolleyballGameTemplateLoader { root = this, parentValues = new object[] { volleyballTemplate, gameTemplateSelector, gameList, mainGrid, this } }.LoadDataTemplate;
			gameTemplateSelector.VolleyballTemplate = volleyballTemplate;

			// The selector is assigned only after every one of its template properties has been
			// set.
			gameList.ItemTemplate = gameTemplateSelector;
			// The footer is a one-unit separator line drawn after the last group.
			gameList.Footer = new BoxView {
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.Fill,
				Color = (Color)GetStaticResource ("ColorSeparator")
			};
			mainGrid.Children.Add (gameList);

			var emptyLabel = new Label {
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Fill,
				Margin = new Thickness (20, 60, 20, 0),
				FontSize = (double)GetStaticResource ("FontSizeMedium"),
				FontAttributes = FontAttributes.Italic,
				HorizontalTextAlignment = TextAlignment.Center
			};
			emptyLabel.SetDynamicResource (Label.TextColorProperty, "ColorForegroundSecondary");
			emptyLabel.SetDynamicResource (Label.TextProperty, "LiveInventory.EmptyText");

			// Elements added later to the same grid cells are drawn above earlier ones. Each
			// overlay below spans all three rows, so the stacking order is the empty view, the bet
			// slip overlay, the bet slip, and then the two busy indicators on top.
			var emptyView = new ContentView ();
			Grid.SetRow (emptyView, 0);
			Grid.SetRowSpan (emptyView, 3);
			// The empty message shows over the whole page when the view model's IsEmpty is true.
			emptyView.SetBinding (IsVisibleProperty, "IsEmpty");
			emptyView.Content = emptyLabel;
			mainGrid.Children.Add (emptyView);

			Grid.SetRow (BetSlipOverlay, 0);
			Grid.SetRowSpan (BetSlipOverlay, 3);
			// The overlay color comes from a dynamic resource, so a theme change in
			// "ColorLiveBetSlipOverlay" is picked up without rebuilding the page.
			BetSlipOverlay.SetDynamicResource (BackgroundColorProperty, "ColorLiveBetSlipOverlay");
			mainGrid.Children.Add (BetSlipOverlay);

			Grid.SetRow (BetSlip, 0);
			Grid.SetRowSpan (BetSlip, 3);
			// The star row fills whatever height the bet slip view in the auto row leaves free.
			var betSlipGrid = new Grid {
				RowDefinitions = {
					new RowDefinition { Height = GridLength.Star },
					new RowDefinition { Height = GridLength.Auto }
				}
			};

			// This box fills the empty area above the slip. The UnusedRegion recognizer attached
			// to it is what reports taps on that area.
			var unusedRegionBox = new BoxView {
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			Grid.SetRow (unusedRegionBox, 0);
			unusedRegionBox.GestureRecognizers.Add (UnusedRegion);
			betSlipGrid.Children.Add (unusedRegionBox);

			var betSlipView = new BetSlipView {
				Margin = new Thickness (8, 0, 8, 0)
			};
			Grid.SetRow (betSlipView, 1);
			// The slip view's BindingContext is bound to the BetSlip property of the page's
			// context, so the view's own bindings resolve against that object.
			betSlipView.SetBinding (BindingContextProperty, "BetSlip");
			betSlipGrid.Children.Add (betSlipView);

			BetSlip.Content = betSlipGrid;
			mainGrid.Children.Add (BetSlip);

			// This indicator follows the page-level IsBusy and BusyMessage. Its style comes from
			// the dynamic resource "BusyIndicatorWithOverlayStyle".
			var busyIndicator = new BusyIndicator ();
			Grid.SetRow (busyIndicator, 0);
			Grid.SetRowSpan (busyIndicator, 3);
			busyIndicator.SetDynamicResource (VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
			busyIndicator.SetBinding (BusyIndicator.IsBusyProperty, "IsBusy");
			busyIndicator.SetBinding (BusyIndicator.BusyMessageProperty, "BusyMessage");
			mainGrid.Children.Add (busyIndicator);

			var betSlipBusyIndicator = new BusyIndicator ();
			Grid.SetRow (betSlipBusyIndicator, 0);
			Grid.SetRowSpan (betSlipBusyIndicator, 3);
			betSlipBusyIndicator.SetDynamicResource (VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
			// Unlike the page indicator, this one also ties IsVisible to BetSlip.IsBusy, so its
			// layer is present only while the bet slip is busy.
			betSlipBusyIndicator.SetBinding (IsVisibleProperty, "BetSlip.IsBusy");
			betSlipBusyIndicator.SetBinding (BusyIndicator.IsBusyProperty, "BetSlip.IsBusy");
			betSlipBusyIndicator.SetBinding (BusyIndicator.BusyMessageProperty, "BetSlip.BusyMessage");
			mainGrid.Children.Add (betSlipBusyIndicator);

			// Content is assigned last, once the whole tree is built.
			Content = mainGrid;
		}

		/// <summary>
		/// Looks up a resource by key in the page's own dictionary, and falls back to the
		/// application's resources when the page has no such key. Page entries therefore take
		/// precedence over application entries with the same key.
		/// </summary>
		private object GetStaticResource (string key) {
			// A page resource with a null value is returned as null here. It does not fall through
			// to the application lookup.
			if (Resources.TryGetValue (key, out object value))
				return value;
			return Application.Current.Resources [key];
		}
	}
}
