/*
 * Builds, in code rather than XAML, the list cell for one baseball game: a one-unit separator row
 * above a stack that holds a header (date, heading, banner, Props button) and a two-row grid of
 * team details and six line buttons. Every displayed value is bound by path to the cell's binding
 * context, so one cell layout can serve any game item it is given. Styles, colours, font sizes and
 * the converter are fetched by key through FindResource. CreateTeamStack and CreateLineButton each
 * return one child already placed by row and column, with row 0 for the visitor and row 1 for
 * home.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels;
using MELNOVIK.Controls;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// Checks the page's own resource dictionary first and only then the application's, so a
        /// page-level key hides an application key of the same name; returns null when neither has
        /// it. Callers cast the result directly, so a missing Color or double key throws on the
        /// cast, while a missing Style or converter simply comes back as null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Each call returns a new cell tree; its bindings resolve against whatever item becomes
        /// the cell's binding context.
        /// </summary>
        private ViewCell CreateGameCell()
        {
            var cellGrid = new Grid();
            // Two auto-height rows: row 0 holds the separator, row 1 holds the game content.
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill,
                Color = (Color)FindResource("ColorSeparator")
            };
            // Only on iOS is the separator given a one-unit top margin; other platforms keep no
            // margin.
            if (Device.RuntimePlatform == Device.iOS)
                separator.Margin = new Thickness(0, 1, 0, 0);
            Grid.SetRow(separator, 0);
            cellGrid.Children.Add(separator);

            var gameStack = new StackLayout { Style = (Style)FindResource("GameStackStyle") };
            Grid.SetRow(gameStack, 1);

            var headerGrid = new Grid();
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var titleStack = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.End };
            Grid.SetColumn(titleStack, 0);

            var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            // The backslash makes the colon literal rather than the culture's time separator; for
            // example 5 March at 15:07 renders as "Mar 5, 3:07 PM" under an English culture.
            dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
            titleStack.Children.Add(dateLabel);

            // One converter instance drives the visibility of both the heading and the banner from
            // their own text values.
            var notEmpty = (IValueConverter)FindResource("IsNotNullOrEmpty");

            var headingLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            headingLabel.SetBinding(Label.TextProperty, "Heading");
            headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: notEmpty));
            titleStack.Children.Add(headingLabel);

            var bannerLabel = new Label
            {
                FontSize = (double)FindResource("FontSizeMicro"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            bannerLabel.SetBinding(Label.TextProperty, "Banner2");
            bannerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Banner2", converter: notEmpty));
            titleStack.Children.Add(bannerLabel);

            headerGrid.Children.Add(titleStack);

            // Visible only when HasPropsOrPeriods is true; a tap runs the item's MoreCommand with
            // the item's GameId as its parameter.
            var propsButton = new Button { Text = "Props", VerticalOptions = LayoutOptions.End };
            Grid.SetColumn(propsButton, 1);
            propsButton.SetBinding(VisualElement.IsVisibleProperty, "HasPropsOrPeriods");
            propsButton.SetBinding(Button.CommandProperty, "MoreCommand");
            propsButton.SetBinding(Button.CommandParameterProperty, "GameId");
            headerGrid.Children.Add(propsButton);

            gameStack.Children.Add(headerGrid);

            // The team column takes the leftover width after three fixed columns of 64, 64 and 60;
            // both rows are a fixed 56 high.
            var linesGrid = new Grid { Style = (Style)FindResource("GameGridStyle") };
            linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
            linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(64) });
            linesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(56) });
            linesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(56) });

            linesGrid.Children.Add(CreateTeamStack(0, "VNum", "VTeam", "VPitch"));
            linesGrid.Children.Add(CreateTeamStack(1, "HNum", "HTeam", "HPitch"));

            // Column 1 is the money line, column 2 the total and column 3 the spread. The
            // money-line buttons pass no points path, so only odds are bound there, and each pair
            // of buttons shares one visibility flag.
            linesGrid.Children.Add(CreateLineButton(0, 1, "HasMoneyLine", null, "VOdds", GamePlay.VML, "VmlIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 1, "HasMoneyLine", null, "HOdds", GamePlay.HML, "HmlIsSelected"));
            linesGrid.Children.Add(CreateLineButton(0, 2, "HasTotal", "OverPoints", "OverOdds", GamePlay.Over, "OverIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 2, "HasTotal", "UnderPoints", "UnderOdds", GamePlay.Under, "UnderIsSelected"));
            linesGrid.Children.Add(CreateLineButton(0, 3, "HasSpread", "VSpreadPoints", "VSpreadOdds", GamePlay.VSpread, "VSpreadIsSelected"));
            linesGrid.Children.Add(CreateLineButton(1, 3, "HasSpread", "HSpreadPoints", "HSpreadOdds", GamePlay.HSpread, "HSpreadIsSelected"));

            gameStack.Children.Add(linesGrid);
            cellGrid.Children.Add(gameStack);

            return new ViewCell { View = cellGrid };
        }

        /// <summary>
        /// Stacks number, team and pitcher labels in column 0 of the given row, each bound to the
        /// path supplied for it.
        /// </summary>
        private static StackLayout CreateTeamStack(int row, string numberPath, string teamPath, string pitcherPath)
        {
            var stack = new StackLayout { Margin = new Thickness(0, 2, 0, 0) };
            Grid.SetRow(stack, row);
            Grid.SetColumn(stack, 0);

            var numberLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            numberLabel.SetBinding(Label.TextProperty, numberPath);
            stack.Children.Add(numberLabel);

            // The negative top margin pulls this label up by 8 to tighten the stack's spacing.
            var teamLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, -8, 0, 0) };
            teamLabel.SetBinding(Label.TextProperty, teamPath);
            stack.Children.Add(teamLabel);

            var pitcherLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, -8, 0, 0) };
            pitcherLabel.SetBinding(Label.TextProperty, pitcherPath);
            stack.Children.Add(pitcherLabel);

            return stack;
        }

        private LineButton CreateLineButton(int row, int column, string visiblePath, string pointsPath, string oddsPath, GamePlay gamePlay, string selectedPath)
        {
            var button = new LineButton { Style = (Style)FindResource("LineButtonStyle") };
            Grid.SetRow(button, row);
            Grid.SetColumn(button, column);
            button.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            // With a null path the Points property stays unbound and keeps its default value.
            if (pointsPath != null)
                button.SetBinding(LineButton.PointsProperty, pointsPath);
            button.SetBinding(LineButton.OddsProperty, oddsPath);
            // The "." path binds the whole game item, while GamePlay is set as a fixed value that
            // tells this button which of the six plays it stands for.
            button.SetBinding(LineButton.GameProperty, ".");
            button.SetValue(LineButton.GamePlayProperty, gamePlay);
            button.SetBinding(LineButton.IsSelectedProperty, selectedPath);
            return button;
        }
    }
}
