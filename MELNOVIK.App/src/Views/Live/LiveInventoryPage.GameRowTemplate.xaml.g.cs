#pragma warning disable 1591

namespace MELNOVIK.Views.Live {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/Live/LiveInventoryPage.xaml")]
    public partial class LiveInventoryPage : MELNOVIK.Views.BaseContentPage, MELNOVIK.ViewModels.IPageLifetime {
        
        private bool _InitComplete;

        private void __InitComponentRuntime() {
            if (_InitComplete)
                    return;
            _InitComplete = true;
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LiveInventoryPage));
            


            var ____Grid = this.FindByName<Grid>("____Grid");
            var ____BoxView = this.FindByName<BoxView>("____BoxView");
            var ____Grid0 = this.FindByName<Grid>("____Grid0");
            var ____Label = this.FindByName<Label>("____Label");
            var ____Label0 = this.FindByName<Label>("____Label0");
            var ____Label1 = this.FindByName<Label>("____Label1");
            var ____Label2 = this.FindByName<Label>("____Label2");
            var ____BoxView0 = this.FindByName<BoxView>("____BoxView0");
            var ____StackLayout = this.FindByName<StackLayout>("____StackLayout");
            var ____Label3 = this.FindByName<Label>("____Label3");
            var ____Label4 = this.FindByName<Label>("____Label4");
            var ____BoxView1 = this.FindByName<BoxView>("____BoxView1");
            var _mainPanel = this.FindByName<PropView>("_mainPanel");
        }

        private sealed class GameRowTemplate {
            internal object LoadDataTemplate() {
                var root = new Grid {
                    Padding = new Thickness(8, 0, 0, 0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var topSeparator = new BoxView {
                    Margin = new Thickness(-8, 0, 0, 0),
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.Fill
                };
                topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
                Grid.SetRow(topSeparator, 0);
                Grid.SetColumn(topSeparator, 0);
                Grid.SetColumnSpan(topSeparator, 2);
                root.Children.Add(topSeparator);

                var gameGrid = new Grid {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                Grid.SetRow(gameGrid, 1);
                Grid.SetColumn(gameGrid, 0);
                gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32) });
                gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

                var awayTeamLabel = new Label {
                    Margin = new Thickness(0, 4, 0, 0),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                awayTeamLabel.SetBinding(Label.TextProperty, "AwayTeam");
                Grid.SetRow(awayTeamLabel, 0);
                Grid.SetColumn(awayTeamLabel, 0);
                gameGrid.Children.Add(awayTeamLabel);

                var homeTeamLabel = new Label {
                    Margin = new Thickness(0, 0, 0, 4),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                homeTeamLabel.SetBinding(Label.TextProperty, "HomeTeam");
                Grid.SetRow(homeTeamLabel, 1);
                Grid.SetColumn(homeTeamLabel, 0);
                gameGrid.Children.Add(homeTeamLabel);

                var startLabel = new Label {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = (double)GetResource("FontSizeMicro")
                };
                startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
                startLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNotStarted");
                Grid.SetRow(startLabel, 0);
                Grid.SetColumn(startLabel, 1);
                Grid.SetRowSpan(startLabel, 2);
                Grid.SetColumnSpan(startLabel, 2);
                gameGrid.Children.Add(startLabel);

                var awayScoreLabel = new Label {
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 4, 4, 0)
                };
                awayScoreLabel.SetBinding(Label.TextProperty, "AwayScore");
                awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
                Grid.SetRow(awayScoreLabel, 0);
                Grid.SetColumn(awayScoreLabel, 1);
                gameGrid.Children.Add(awayScoreLabel);

                var homeScoreLabel = new Label {
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 0, 4, 4)
                };
                homeScoreLabel.SetBinding(Label.TextProperty, "HomeScore");
                homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
                Grid.SetRow(homeScoreLabel, 1);
                Grid.SetColumn(homeScoreLabel, 1);
                gameGrid.Children.Add(homeScoreLabel);

                var scoreSeparator = new BoxView {
                    WidthRequest = 1,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.End
                };
                scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
                scoreSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
                Grid.SetRow(scoreSeparator, 0);
                Grid.SetColumn(scoreSeparator, 1);
                Grid.SetRowSpan(scoreSeparator, 2);
                gameGrid.Children.Add(scoreSeparator);

                var statusPanel = new StackLayout {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Center
                };
                statusPanel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
                Grid.SetRow(statusPanel, 0);
                Grid.SetColumn(statusPanel, 2);
                Grid.SetRowSpan(statusPanel, 2);

                var status1Label = new Label {
                    FontSize = (double)GetResource("FontSizeMicro"),
                    HorizontalOptions = LayoutOptions.Center
                };
                status1Label.SetBinding(Label.TextProperty, "StatusText1");
                status1Label.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("StatusText1", converter: (IValueConverter)GetResource("IsNotNullOrEmpty")));
                statusPanel.Children.Add(status1Label);

                var status2Label = new Label {
                    FontSize = (double)GetResource("FontSizeMicro"),
                    HorizontalOptions = LayoutOptions.Center
                };
                status2Label.SetBinding(Label.TextProperty, "StatusText2");
                status2Label.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("StatusText2", converter: (IValueConverter)GetResource("IsNotNullOrEmpty")));
                statusPanel.Children.Add(status2Label);

                gameGrid.Children.Add(statusPanel);

                var statusSeparator = new BoxView {
                    WidthRequest = 1,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.End
                };
                statusSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
                Grid.SetRow(statusSeparator, 0);
                Grid.SetColumn(statusSeparator, 2);
                Grid.SetRowSpan(statusSeparator, 2);
                gameGrid.Children.Add(statusSeparator);

                root.Children.Add(gameGrid);

                var propView = new PropView();
                Grid.SetRow(propView, 1);
                Grid.SetColumn(propView, 1);
                propView.SetBinding(PropView.PropProperty, "PrincipalProp");
                propView.SetBinding(TemplatedView.ControlTemplateProperty,
                    new Binding("PrincipalProp", converter: (IValueConverter)GetResource("PropToControlTemplateConverter")));
                root.Children.Add(propView);

                return root;
            }

            private static object GetResource(string key) {
                object value = null;
                Application.Current?.Resources?.TryGetValue(key, out value);
                return value;
            }
        }
    }
}

#pragma warning restore 1591
