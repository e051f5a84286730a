/*
 * Builds, in code, the list cell for one soccer game: a separator line above a stack holding a
 * header (date, optional heading and banner, a Props button) and a three-row grid of team rows and
 * betting-line buttons. LoadDataTemplate assembles the tree, CreateTeamStack and CreateLineButton
 * fill the grid's cells, and FindResource looks up styles, colors, sizes and converters by key.
 * Every binding is relative to the cell's binding context, so the game item the list assigns
 * drives all labels, visibility and buttons. Page-level resources are found only if parentValues
 * is set before LoadDataTemplate runs.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage
    {
        private sealed partial class ac
        {
            /// <summary>
            /// Searched in array order by FindResource; only entries that are VisualElements with a
            /// resource dictionary are consulted, and the first one holding the key wins.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a fresh, independent view tree and returns the ViewCell typed as
            /// object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                // Row 0 holds the separator and row 1 the game content; both rows size to their
                // content.
                var rootGrid = new Grid();
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // Only iOS gets the 1-unit top margin; other platforms fall back to the default
                // Thickness, which is zero.
                var separatorMargin = new OnPlatform<Thickness>();
                separatorMargin.Platforms.Add(new On
                {
                    Platform = new List<string> { "iOS" },
                    Value = new Thickness(0, 1, 0, 0)
                });

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.Fill,
                    Color = (Color)FindResource("ColorSeparator"),
                    Margin = separatorMargin
                };
                Grid.SetRow(separator, 0);
                rootGrid.Children.Add(separator);

                var gameStack = new StackLayout
                {
                    Style = (Style)FindResource("GameStackStyle")
                };
                // gameStack is filled first and added to rootGrid only after its children are
                // complete.
                Grid.SetRow(gameStack, 1);

                var headerGrid = new Grid();
                // The star column takes whatever width the auto-sized Props button leaves.
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var headerStack = new StackLayout
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetColumn(headerStack, 0);

                var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
                // The format gives an abbreviated month, a day without leading zero and a 12-hour
                // time with AM/PM; the colon is escaped so it prints literally instead of as the
                // culture's time separator.
                dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
                headerStack.Children.Add(dateLabel);

                var headingLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
                // Visibility binds the same Heading value through the converter stored under that
                // key, so text and visibility follow one source property.
                headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                headerStack.Children.Add(headingLabel);

                var bannerLabel = new Label
                {
                    FontSize = (double)FindResource("FontSizeMicro"),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
                bannerLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Banner2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                headerStack.Children.Add(bannerLabel);

                headerGrid.Children.Add(headerStack);

                var propsButton = new Button
                {
                    Text = "Props",
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetColumn(propsButton, 1);
                // Tapping runs the item's MoreCommand with its GameId as the parameter; the button
                // is shown only while HasPropsOrPeriods is true.
                propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
                propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
                propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));
                headerGrid.Children.Add(propsButton);

                gameStack.Children.Add(headerGrid);

                var lineGrid = new Grid
                {
                    Style = (Style)FindResource("GameGridStyle")
                };
                lineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // Column 0 holds the team stacks; columns 1, 2 and 3 hold money-line, total and
                // spread buttons in fixed widths of 64, 64 and 60.
                lineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
                lineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
                lineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                // Rows 0, 1 and 2 are visitor, home and draw, each 44 units high.
                lineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
                lineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
                lineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });

                var visitorStack = CreateTeamStack(0, new Binding("VNum"), new Binding("VTeam"), null);
                lineGrid.Children.Add(visitorStack);

                var homeStack = CreateTeamStack(1, new Binding("HNum"), new Binding("HTeam"), null);
                lineGrid.Children.Add(homeStack);

                // The draw row has no team name binding, so the fixed text is shown; the whole
                // stack hides with HasDrawLine, matching the draw button.
                var drawStack = CreateTeamStack(2, new Binding("DNum"), null, "DRAW");
                drawStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDrawLine"));
                lineGrid.Children.Add(drawStack);

                lineGrid.Children.Add(CreateLineButton(0, 1, "HasMoneyLine", null, "VOdds", GamePlay.VML, "VmlIsSelected"));
                lineGrid.Children.Add(CreateLineButton(1, 1, "HasMoneyLine", null, "HOdds", GamePlay.HML, "HmlIsSelected"));
                lineGrid.Children.Add(CreateLineButton(2, 1, "HasDrawLine", null, "DOdds", GamePlay.Draw, "DrawIsSelected"));
                // Totals use rows 0 and 1 for over and under, and spreads use rows 0 and 1 of
                // column 3, so row 2 of columns 2 and 3 stays empty.
                lineGrid.Children.Add(CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"));
                lineGrid.Children.Add(CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"));
                lineGrid.Children.Add(CreateLineButton(0, 3, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"));
                lineGrid.Children.Add(CreateLineButton(1, 3, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"));

                gameStack.Children.Add(lineGrid);
                rootGrid.Children.Add(gameStack);

                cell.View = rootGrid;
                return cell;
            }

            /// <summary>
            /// Static because it needs no resources; it places the stack in column 0 of the given
            /// row.
            /// </summary>
            private static StackLayout CreateTeamStack(int row, Binding numberBinding, Binding nameBinding, string nameText)
            {
                var stack = new StackLayout
                {
                    Margin = new Thickness(0, 2, 0, 0)
                };
                Grid.SetRow(stack, row);
                Grid.SetColumn(stack, 0);

                var numberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
                numberLabel.SetBinding(Label.TextProperty, numberBinding);
                stack.Children.Add(numberLabel);

                // The negative top margin pulls the name up toward the number label above it.
                var nameLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, -8, 0, 0)
                };
                // A binding takes precedence over nameText; when both are null the name label
                // stays blank.
                if (nameBinding != null)
                {
                    nameLabel.SetBinding(Label.TextProperty, nameBinding);
                }
                else
                {
                    nameLabel.Text = nameText;
                }
                stack.Children.Add(nameLabel);

                return stack;
            }

            /// <summary>
            /// Used by LoadDataTemplate for all seven line buttons; row and column give the grid
            /// cell, and the string paths are bound against the game item.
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
                // Money-line and draw buttons pass null here, so their Points property keeps its
                // default.
                if (pointsPath != null)
                {
                    button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath));
                }
                button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
                // The "." path binds Game to the whole binding context, giving the button the
                // entire game item rather than one of its properties.
                button.SetBinding(LineButton.GameProperty, new Binding("."));
                // GamePlay is a constant set per button, not a binding, since it identifies which
                // line of the game this button represents.
                button.SetValue(LineButton.GamePlayProperty, gamePlay);
                button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));

                return button;
            }

            /// <summary>
            /// Page-side entries in parentValues are searched before application resources, so a
            /// key defined in both resolves to the page value; null comes back when neither has it
            /// or Application.Current is null.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        {
                            return value;
                        }
                    }
                }

                var application = Application.Current;
                if (application?.Resources != null && application.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                return null;
            }
        }
    }
}
