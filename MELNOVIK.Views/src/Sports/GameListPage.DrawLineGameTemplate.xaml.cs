/*
 * Builds, in code, the view for one game row: a thin separator above a styled stack that holds a
 * heading area and a three-row grid of team names and betting-line buttons. Nothing in the tree
 * holds game data directly; every shown value, visibility and selection state comes from bindings
 * against the binding context. Styles, colors, converters and sizes are looked up by key through
 * FindGameTemplateResource, which checks the page's resources before the application's. Each line
 * button gets the whole game object plus a fixed GamePlay value, and the props button passes
 * GameId to the bound MoreCommand.
 */
using PELNEREN.MVVM.Commands;
using PELNEREN.MVVM.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using MELNOVIK.Controls;
using MELNOVIK.Enums;
using MELNOVIK.Models;
using MELNOVIK.Model.Sports;
using MELNOVIK.Platform.Controls.Layouts;
using MELNOVIK.Utils.Extensions;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using SkiaSharp.Views.Maui.Controls;



namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage
    {
        // Row shown for each game: separator, heading with the props button, and the line buttons.
        View LoadGameTemplate()
        {
            // Two auto-height rows: row 0 for the separator, row 1 for the game stack.
            var root = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
            };

            // The separator is one unit high and gets a one-unit top margin only on iOS; elsewhere
            // the margin is zero.
            var separator = new BoxView
            {
                HeightRequest = 1d,
                HorizontalOptions = LayoutOptions.Fill,
                Color = (Color)FindGameTemplateResource("ColorSeparator"),
                Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(0, 1, 0, 0) : new Thickness(),
            };
            Grid.SetRow(separator, 0);
            root.Children.Add(separator);

            var gameStack = new StackLayout
            {
                Style = (Style)FindGameTemplateResource("GameStackStyle"),
            };
            // The row is set now, but the stack is added to root only after the header and lines
            // grid have been filled.
            Grid.SetRow(gameStack, 1);

            // The star column gives the header text all the width the auto-sized props button does
            // not need.
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
            };

            var headerStack = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.End,
            };
            Grid.SetColumn(headerStack, 0);

            var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            // The colon is escaped so it is a literal in the custom format; for example, a GameDt
            // of March 3 at 14:05 shows as "Mar 3, 2:05 PM", with names taken from the current
            // culture.
            dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
            headerStack.Children.Add(dateLabel);

            var headingLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont",
            };
            headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
            // Visibility follows the same Heading value passed through the converter stored under
            // IsNotNullOrEmpty.
            headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Heading", converter: (IValueConverter)FindGameTemplateResource("IsNotNullOrEmpty")));
            headerStack.Children.Add(headingLabel);

            var bannerLabel = new Label();
            bannerLabel.SetBinding(Label.TextProperty, new Binding("Banner2"));
            bannerLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Banner2", converter: (IValueConverter)FindGameTemplateResource("IsNotNullOrEmpty")));
            // Unboxing to double needs FontSizeMicro to be found; a null lookup result would throw
            // here, unlike the reference-type casts elsewhere.
            bannerLabel.FontSize = (double)FindGameTemplateResource("FontSizeMicro");
            bannerLabel.FontAttributes = FontAttributes.Bold;
            bannerLabel.FontFamily = "CustomBoldFont";
            headerStack.Children.Add(bannerLabel);

            headerGrid.Children.Add(headerStack);

            var propsButton = new Button
            {
                Text = "Props",
                Padding = new Thickness(4),
                VerticalOptions = LayoutOptions.End,
            };
            Grid.SetColumn(propsButton, 1);
            // The button shows only when HasPropsOrPeriods is true; tapping runs MoreCommand from
            // the binding context with GameId as its parameter.
            propsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPropsOrPeriods"));
            propsButton.SetBinding(Button.CommandProperty, new Binding("MoreCommand"));
            propsButton.SetBinding(Button.CommandParameterProperty, new Binding("GameId"));
            headerGrid.Children.Add(propsButton);

            gameStack.Children.Add(headerGrid);

            // Column 0 stretches for team names, and columns 1 to 3 are fixed at 64, 64 and 60 for
            // the money line, total and spread buttons. The three 44-high rows hold visitor, home
            // and draw.
            var linesGrid = new Grid
            {
                Style = (Style)FindGameTemplateResource("GameGridStyle"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(64) },
                    new ColumnDefinition { Width = new GridLength(64) },
                    new ColumnDefinition { Width = new GridLength(60) },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(44) },
                    new RowDefinition { Height = new GridLength(44) },
                    new RowDefinition { Height = new GridLength(44) },
                },
            };

            // Local helper that stacks a number label above a team label in column 0. The team
            // label's -8 top margin outweighs the 6 spacing, so it sits 2 units up into the
            // number's space.
            StackLayout CreateTeamStack(int row, string numberPath, string teamPath)
            {
                var stack = new StackLayout
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    Spacing = 6d,
                };
                Grid.SetRow(stack, row);
                Grid.SetColumn(stack, 0);

                var numberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
                numberLabel.SetBinding(Label.TextProperty, new Binding(numberPath));
                stack.Children.Add(numberLabel);

                var teamLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, -8, 0, 0),
                };
                teamLabel.SetBinding(Label.TextProperty, new Binding(teamPath));
                stack.Children.Add(teamLabel);

                return stack;
            }

            // Row 0 binds the visitor fields and row 1 the home fields.
            linesGrid.Children.Add(CreateTeamStack(0, "VNum", "VTeam"));
            linesGrid.Children.Add(CreateTeamStack(1, "HNum", "HTeam"));

            // The draw row shows only when HasDrawLine is true. It has a bound DNum above fixed
            // "DRAW" text, with the same -8 pull-up as the team rows.
            var drawStack = new StackLayout
            {
                Margin = new Thickness(0, 2, 0, 0),
            };
            Grid.SetRow(drawStack, 2);
            Grid.SetColumn(drawStack, 0);
            drawStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDrawLine"));

            var drawNumberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            drawNumberLabel.SetBinding(Label.TextProperty, new Binding("DNum"));
            drawStack.Children.Add(drawNumberLabel);

            drawStack.Children.Add(new Label
            {
                Text = "DRAW",
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, -8, 0, 0),
            });

            linesGrid.Children.Add(drawStack);

            // Local helper for one line button. It binds visibility, optional points, odds and
            // selection by path. The "." binding hands the whole binding context to GameProperty,
            // while GamePlay is set as a constant, so each button knows which play it stands for.
            LineButton CreateLineButton(int row, int column, string visiblePath, string pointsPath, string oddsPath, GamePlay gamePlay, string selectedPath)
            {
                var button = new LineButton
                {
                    Style = (Style)FindGameTemplateResource("LineButtonStyle"),
                };
                Grid.SetRow(button, row);
                Grid.SetColumn(button, column);
                button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
                // A null pointsPath skips the points binding; the money-line and draw buttons pass
                // null because they show odds only.
                if (pointsPath != null)
                    button.SetBinding(LineButton.PointsProperty, new Binding(pointsPath));
                button.SetBinding(LineButton.OddsProperty, new Binding(oddsPath));
                button.SetBinding(LineButton.GameProperty, new Binding("."));
                button.SetValue(LineButton.GamePlayProperty, gamePlay);
                button.SetBinding(LineButton.IsSelectedProperty, new Binding(selectedPath));
                return button;
            }

            // Column 1 holds the money lines in rows 0 and 1 and the draw in row 2. Column 2 holds
            // over and under, and column 3 holds the visitor and home spreads, leaving row 2 of
            // columns 2 and 3 empty.
            linesGrid.Children.Add(CreateLineButton(0, 1, "HasMoneyLine", null, "VOdds", GamePlay.VMoneyLine, "VmlIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 1, "HasMoneyLine", null, "HOdds", GamePlay.HMoneyLine, "HmlIsSelected"));
            linesGrid.Children.Add(CreateLineButton(2, 1, "HasDrawLine", null, "DOdds", GamePlay.Draw, "DrawIsSelected"));
            linesGrid.Children.Add(CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"));
            linesGrid.Children.Add(CreateLineButton(0, 3, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 3, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"));

            gameStack.Children.Add(linesGrid);
            root.Children.Add(gameStack);

            return root;
        }

        /// <summary>
        /// Looks up a resource by key, first in the page's own Resources so that a page-level entry
        /// overrides an application-level one with the same key.
        /// </summary>
        object FindGameTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Falls back to the application's resources and returns null when neither dictionary
            // has the key; callers cast the result directly.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
