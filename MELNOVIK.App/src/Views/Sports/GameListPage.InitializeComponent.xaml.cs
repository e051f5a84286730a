/*
 * Builds the game list page in code: registers styles and a selector choosing among six cell
 * templates, binds the title, menu button and a grouped pull-to-refresh list to the binding
 * context, then stacks two busy overlays on top.
 */
using MELNOVIK.ViewModels.Sports;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage : ContentPage, ViewModels.IPageLifetime
    {
        public GameListPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var gameStackStyle = new Style(typeof(StackLayout));
            gameStackStyle.Setters.Add(new Setter { Property = StackLayout.SpacingProperty, Value = 5d });
            gameStackStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(5d) });
            gameStackStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new Xamarin.Forms.Internals.DynamicResource("ColorBackground") });

            var gameGridStyle = new Style(typeof(Grid));
            gameGridStyle.Setters.Add(new Setter { Property = Grid.RowSpacingProperty, Value = 2d });
            gameGridStyle.Setters.Add(new Setter { Property = Grid.ColumnSpacingProperty, Value = 2d });

            var gameTemplateSelector = new GameListDataTemplateSelector
            {
                PsTotMlTemplate = new DataTemplate(CreatePsTotMlCell),
                BaseballTemplate = new DataTemplate(CreateBaseballCell),
                MatchupTemplate = new DataTemplate(CreateMatchupCell),
                SoccerTemplate = new DataTemplate(CreateSoccerCell),
                TntTemplate = new DataTemplate(CreateTntCell),
                TntLineTemplate = new DataTemplate(CreateTntLineCell)
            };

            Resources = new ResourceDictionary
            {
                { "GameStackStyle", gameStackStyle },
                { "GameGridStyle", gameGridStyle },
                { "GameTemplateSelector", gameTemplateSelector }
            };

            this.SetBinding(TitleProperty, "Title");

            var menuItem = new ToolbarItem
            {
                Order = ToolbarItemOrder.Primary,
                Icon = "ic_menu.png"
            };
            menuItem.SetBinding(MenuItem.CommandProperty, "MenuCommand");
            ToolbarItems.Add(menuItem);

            var layout = new Grid
            {
                RowSpacing = 0d,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var header = new SportsHeaderView();
            Grid.SetRow(header, 0);
            layout.Children.Add(header);

            var footer = new BoxView
            {
                HeightRequest = 1d,
                HorizontalOptions = LayoutOptions.Fill
            };
            footer.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");

            var gameList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                IsGroupingEnabled = true,
                IsPullToRefreshEnabled = true,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = gameTemplateSelector,
                SeparatorColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                GroupHeaderTemplate = new DataTemplate(CreateGroupHeaderCell),
                Footer = footer
            };
            Grid.SetRow(gameList, 1);
            gameList.SetBinding(ListView.ItemsSourceProperty, "Groups");
            gameList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            gameList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            layout.Children.Add(gameList);

            layout.Children.Add(CreateBusyOverlay("IsNavigating", "Please wait..."));
            layout.Children.Add(CreateBusyOverlay("IsLocating", "Acquiring location..."));

            Content = layout;
        }

        /// <summary>
        /// One boolean path drives both the overlay's visibility and the spinner, so they show and
        /// hide together.
        /// </summary>
        private static ContentView CreateBusyOverlay(string visibilityPath, string message)
        {
            var indicator = new ActivityIndicator();
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, visibilityPath);

            var label = new Label
            {
                Text = message,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            label.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryText");

            // This colour is read once when the overlay is created, so later changes to the
            // resource do not reach it.
            var overlay = new ContentView
            {
                BackgroundColor = (Color)Application.Current.Resources["BusyOverlayColor"],
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Children = { indicator, label }
                }
            };
            // Spanning both rows, and being added after the list, lets the overlay cover the
            // header and the list.
            Grid.SetRow(overlay, 0);
            Grid.SetRowSpan(overlay, 2);
            overlay.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            return overlay;
        }
    }
}
