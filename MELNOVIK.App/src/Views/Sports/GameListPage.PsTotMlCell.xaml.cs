/*
 * Builds the cell template for the game list. Each cell is a ViewCell holding a separator and a
 * block of game content, and every binding resolves against the list item set as the cell's
 * BindingContext. The top of the block shows the date, an optional heading and banner, and a Props
 * button that passes GameId to MoreCommand. Below it, a two-row odds grid puts the visitor in row
 * 0 and the home team in row 1, with spread, total and moneyline buttons in columns 1 to 3. Each
 * LineButton gets the whole item plus a fixed GamePlay value, so it knows which market and side it
 * stands for.
 */
using System.Collections.Generic;
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// The factory lambda runs whenever the list needs a new cell, so every view and binding
        /// below is created per cell. A key missing from Application.Current.Resources throws at
        /// that point rather than when the page loads.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // Row 0 holds the separator and row 1 the game content; both rows are Auto, so the
                // cell height follows its content.
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                var separator = new BoxView
                {
                    Color = (Color)Application.Current.Resources["ColorSeparator"],
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.Fill,
                    Margin = new OnPlatform<Thickness>
                    {
                        Platforms =
                        {
                            new On
                            {
                                // Only iOS gets a 1-unit top margin. Other platforms match no
                                // entry, so OnPlatform falls back to its default Thickness.
                                Platform = new List<string> { Device.iOS },
                                Value = new Thickness(0, 1, 0, 0)
                            }
                        }
                    }
                };
                Grid.SetRow(separator, 0);
                grid.Children.Add(separator);

                var stack = new StackLayout
                {
                    Style = (Style)FindResource("GameStackStyle")
                };
                // The stack is assigned to row 1 here but added to the outer grid only after all
                // its children are built.
                Grid.SetRow(stack, 1);

                // The star column takes whatever width the Auto column leaves after sizing the
                // Props button, so long text truncates instead of pushing the button off.
                var gameGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                // Zero spacing keeps the three labels tight, and End alignment lines their bottom
                // up with the Props button, which also uses End.
                var infoStack = new StackLayout
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetColumn(infoStack, 0);

                // Game Date, Heading and Banner
                var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
                // The backslash makes the colon a literal character instead of the culture time
                // separator. For example, March 5 at 14:07 formats as "Mar 5, 2:07 PM" under an
                // English culture.
                dateLabel.SetBinding(Label.TextProperty, "GameDt", stringFormat: "{0:MMM d, h\\:mm tt}");
                infoStack.Children.Add(dateLabel);

                var headingLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                headingLabel.SetBinding(Label.TextProperty, "Heading");
                // Visibility binds to the same Heading path through the IsNotNullOrEmpty resource
                // converter, so the label's presence follows its own text rather than a separate
                // flag.
                headingLabel.SetBinding(VisualElement.IsVisibleProperty, "Heading",
                    converter: (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"]);
                infoStack.Children.Add(headingLabel);

                var bannerLabel = new Label
                {
                    FontSize = (double)Application.Current.Resources["FontSizeMicro"],
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                // Banner2 follows the same pattern as Heading: the same value feeds both the text
                // and, through the converter, the visibility.
                bannerLabel.SetBinding(Label.TextProperty, "Banner2");
                bannerLabel.SetBinding(VisualElement.IsVisibleProperty, "Banner2",
                    converter: (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"]);
                infoStack.Children.Add(bannerLabel);

                gameGrid.Children.Add(infoStack);

                // Details Button
                var propsButton = new Button
                {
                    VerticalOptions = LayoutOptions.End,
                    Text = "Props"
                };
                Grid.SetColumn(propsButton, 1);
                // These bindings have no Source, so HasPropsOrPeriods, MoreCommand and GameId are
                // all read from the list item, not from the page. The command must therefore live
                // on the item.
                propsButton.SetBinding(VisualElement.IsVisibleProperty, "HasPropsOrPeriods");
                propsButton.SetBinding(Button.CommandProperty, "MoreCommand");
                propsButton.SetBinding(Button.CommandParameterProperty, "GameId");
                gameGrid.Children.Add(propsButton);

                stack.Children.Add(gameGrid);

                // Column 0 stretches for team names, column 1 (60 wide) holds spreads, column 2
                // (64) holds totals and column 3 (64) holds moneylines. Both rows are a fixed 44,
                // so each team's label sits level with its buttons.
                var gridOdds = new Grid
                {
                    Style = (Style)FindResource("GameGridStyle"),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength (60) },
                        new ColumnDefinition { Width = new GridLength (64) },
                        new ColumnDefinition{ Width = new GridLength (64) }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength (44) },
                        new RowDefinition { Height = new GridLength (44) }
                    }
                };

                // This label pair is the visitor side in row 0; the matching home pair below uses
                // row 1.
                var visitorStack = new StackLayout
                {
                    Margin = new Thickness(0, 2, 0, 0)
                };
                Grid.SetRow(visitorStack, 0);
                Grid.SetColumn(visitorStack, 0);
                var visitorNumLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                visitorNumLabel.SetBinding(Label.TextProperty, "VNum");
                visitorStack.Children.Add(visitorNumLabel);
                // The negative top margin pulls the team name up under the number, offsetting the
                // stack's default spacing so the two lines fit the 44-high row.
                var visitorTeamLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, -8, 0, 0)
                };
                visitorTeamLabel.SetBinding(Label.TextProperty, "VTeam");
                visitorStack.Children.Add(visitorTeamLabel);
                gridOdds.Children.Add(visitorStack);

                // Mirrors the visitor stack in row 1 with the HNum and HTeam paths.
                var homeStack = new StackLayout
                {
                    Margin = new Thickness(0, 2, 0, 0)
                };
                Grid.SetRow(homeStack, 1);
                Grid.SetColumn(homeStack, 0);
                var homeNumLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                homeNumLabel.SetBinding(Label.TextProperty, "HNum");
                homeStack.Children.Add(homeNumLabel);
                var homeTeamLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, -8, 0, 0)
                };
                homeTeamLabel.SetBinding(Label.TextProperty, "HTeam");
                homeStack.Children.Add(homeTeamLabel);
                gridOdds.Children.Add(homeStack);

                // Both spread buttons bind visibility to the same HasSpread flag, so the visitor
                // and home spreads appear or disappear together.
                var vSpreadButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(vSpreadButton, 0);
                Grid.SetColumn(vSpreadButton, 1);
                vSpreadButton.SetBinding(VisualElement.IsVisibleProperty, "HasSpread");
                vSpreadButton.SetBinding(LineButton.PointsProperty, "VSpreadPoints");
                vSpreadButton.SetBinding(LineButton.OddsProperty, "VSpreadOdds");
                // The "." path passes the whole item as Game. GamePlay is set with SetValue as a
                // constant because it depends on the button's position, not on the data.
                vSpreadButton.SetBinding(LineButton.GameProperty, ".");
                vSpreadButton.SetValue(LineButton.GamePlayProperty, GamePlay.VSpread);
                // Selection state comes from a separate flag on the item for each button, so more
                // than one button in a cell can show as selected if the item sets several flags.
                vSpreadButton.SetBinding(LineButton.IsSelectedProperty, "VSpreadIsSelected");
                gridOdds.Children.Add(vSpreadButton);

                var hSpreadButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(hSpreadButton, 1);
                Grid.SetColumn(hSpreadButton, 1);
                hSpreadButton.SetBinding(VisualElement.IsVisibleProperty, "HasSpread");
                hSpreadButton.SetBinding(LineButton.PointsProperty, "HSpreadPoints");
                hSpreadButton.SetBinding(LineButton.OddsProperty, "HSpreadOdds");
                hSpreadButton.SetBinding(LineButton.GameProperty, ".");
                hSpreadButton.SetValue(LineButton.GamePlayProperty, GamePlay.HSpread);
                hSpreadButton.SetBinding(LineButton.IsSelectedProperty, "HSpreadIsSelected");
                gridOdds.Children.Add(hSpreadButton);

                // The totals column puts Over in the visitor row and Under in the home row, both
                // governed by HasTotal.
                var overButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(overButton, 0);
                Grid.SetColumn(overButton, 2);
                overButton.SetBinding(VisualElement.IsVisibleProperty, "HasTotal");
                overButton.SetBinding(LineButton.PointsProperty, "OverPoints");
                overButton.SetBinding(LineButton.OddsProperty, "OverOdds");
                overButton.SetBinding(LineButton.GameProperty, ".");
                overButton.SetValue(LineButton.GamePlayProperty, GamePlay.Over);
                overButton.SetBinding(LineButton.IsSelectedProperty, "OverIsSelected");
                gridOdds.Children.Add(overButton);

                var underButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(underButton, 1);
                Grid.SetColumn(underButton, 2);
                underButton.SetBinding(VisualElement.IsVisibleProperty, "HasTotal");
                underButton.SetBinding(LineButton.PointsProperty, "UnderPoints");
                underButton.SetBinding(LineButton.OddsProperty, "UnderOdds");
                underButton.SetBinding(LineButton.GameProperty, ".");
                underButton.SetValue(LineButton.GamePlayProperty, GamePlay.Under);
                underButton.SetBinding(LineButton.IsSelectedProperty, "UnderIsSelected");
                gridOdds.Children.Add(underButton);

                // Moneyline buttons bind only Odds and leave Points unbound, because a moneyline
                // has no points value on the item.
                var vmlButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(vmlButton, 0);
                Grid.SetColumn(vmlButton, 3);
                vmlButton.SetBinding(VisualElement.IsVisibleProperty, "HasMoneyLine");
                vmlButton.SetBinding(LineButton.OddsProperty, "VOdds");
                vmlButton.SetBinding(LineButton.GameProperty, ".");
                vmlButton.SetValue(LineButton.GamePlayProperty, GamePlay.VML);
                vmlButton.SetBinding(LineButton.IsSelectedProperty, "VmlIsSelected");
                gridOdds.Children.Add(vmlButton);

                // The home moneyline reads HOdds and HmlIsSelected and uses GamePlay.HML,
                // mirroring the visitor button in row 1.
                var hmlButton = new LineButton
                {
                    Style = (Style)Application.Current.Resources["LineButtonStyle"]
                };
                Grid.SetRow(hmlButton, 1);
                Grid.SetColumn(hmlButton, 3);
                hmlButton.SetBinding(VisualElement.IsVisibleProperty, "HasMoneyLine");
                hmlButton.SetBinding(LineButton.OddsProperty, "HOdds");
                hmlButton.SetBinding(LineButton.GameProperty, ".");
                hmlButton.SetValue(LineButton.GamePlayProperty, GamePlay.HML);
                hmlButton.SetBinding(LineButton.IsSelectedProperty, "HmlIsSelected");
                gridOdds.Children.Add(hmlButton);

                // The odds grid goes into the same stack after gameGrid, so the info row always
                // renders above the odds.
                stack.Children.Add(gridOdds);

                grid.Children.Add(stack);

                // The finished grid becomes the ViewCell's view; the list sets the cell's
                // BindingContext, which all the paths above resolve against.
                return new ViewCell { View = grid };
            });
        }
    }
}
