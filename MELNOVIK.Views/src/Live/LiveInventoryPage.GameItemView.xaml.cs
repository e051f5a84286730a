/*
 * Builds, in code, the row view for one game in the live inventory list. A 1-unit separator sits
 * above a two-column body: the left half shows the teams, plus either the start time or the scores
 * and status, and the right half shows a PropView for the principal prop. All text and most
 * visibility come from bindings by property name, so the returned view shows nothing until it gets
 * a binding context. FindResource supplies font sizes and converters, looking first in the page's
 * resources and then the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Model;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.Iservices;
using MELNOVIK.Ioc;
using EVROLIN.Model;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        /// <summary>
        /// Page-level resources win over application-level ones. A key the page lacks goes to the
        /// application dictionary's indexer. Callers cast the result directly, so the resource must
        /// have the expected type.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Creates a fresh tree on each call and sets no binding context; the caller supplies it.
        /// </summary>
        private View CreateGameItemView()
        {
            // Row 0 is exactly 1 unit tall for the separator, and row 1 sizes to the game grid.
            // The two equal star columns split the width in half between game info and prop.
            var root = new Grid
            {
                Padding = new Thickness(8, 0, 0, 0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(1)),
                    new RowDefinition(GridLength.Auto)
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star))
                }
            };

            var topSeparator = new BoxView
            {
                Margin = new Thickness(-8, 0, 0, 0),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // A dynamic resource, so the color follows later changes to ColorSeparator.
            topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            root.Add(topSeparator, 0, 0);
            Grid.SetColumnSpan(topSeparator, 2);

            // Column 0 takes what is left after the fixed 32-unit score column and the 40-unit
            // status column. The two star rows put the away team above the home team.
            var gameGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star)
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(32)),
                    new ColumnDefinition(new GridLength(40))
                }
            };

            var awayTeam = new Label
            {
                Margin = new Thickness(0, 4, 0, 0),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            awayTeam.SetBinding(Label.TextProperty, new Binding("AwayTeam"));
            gameGrid.Add(awayTeam, 0, 0);

            var homeTeam = new Label
            {
                Margin = new Thickness(0, 0, 0, 4),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            homeTeam.SetBinding(Label.TextProperty, new Binding("HomeTeam"));
            gameGrid.Add(homeTeam, 0, 1);

            // Spans rows 0 to 1 and columns 1 to 2, a 72-unit block. This is the same area the
            // scores and status use, so the two sets overlap, and the layout depends on
            // IsNotStarted and IsStarted never both being true.
            var startTime = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = (double)FindResource("FontSizeMicro")
            };
            // The escaped colon is a literal, not the culture's time separator. A Start of 19:05
            // renders as "7:05 PM" under an English culture.
            startTime.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
            startTime.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotStarted"));
            gameGrid.Add(startTime, 1, 0);
            Grid.SetRowSpan(startTime, 2);
            Grid.SetColumnSpan(startTime, 2);

            // The right margin of 4 keeps end-aligned digits clear of the score separator drawn at
            // the column's right edge.
            var awayScore = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 4, 4, 0)
            };
            awayScore.SetBinding(Label.TextProperty, new Binding("AwayScore"));
            awayScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
            gameGrid.Add(awayScore, 1, 0);

            var homeScore = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 4, 4)
            };
            homeScore.SetBinding(Label.TextProperty, new Binding("HomeScore"));
            homeScore.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
            gameGrid.Add(homeScore, 1, 1);

            // Placed in the score column with End alignment, so it draws a 1-unit vertical line
            // along that column's right edge.
            var scoreSeparator = new BoxView
            {
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.End
            };
            scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
            scoreSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            gameGrid.Add(scoreSeparator, 1, 0);
            Grid.SetRowSpan(scoreSeparator, 2);

            // Vertically centered across both rows; shown only once the game has started.
            var statusStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center
            };
            statusStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));

            var statusText1 = new Label
            {
                FontSize = (double)FindResource("FontSizeMicro"),
                HorizontalOptions = LayoutOptions.Center
            };
            statusText1.SetBinding(Label.TextProperty, new Binding("StatusText1"));
            // Each status line's visibility is derived from its own text through the
            // IsNotNullOrEmpty converter resource.
            statusText1.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("StatusText1", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
            statusStack.Children.Add(statusText1);

            var statusText2 = new Label
            {
                FontSize = (double)FindResource("FontSizeMicro"),
                HorizontalOptions = LayoutOptions.Center
            };
            statusText2.SetBinding(Label.TextProperty, new Binding("StatusText2"));
            statusText2.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("StatusText2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
            statusStack.Children.Add(statusText2);

            gameGrid.Add(statusStack, 2, 0);
            Grid.SetRowSpan(statusStack, 2);

            // Unlike the score separator, this line has no visibility binding. It stays visible,
            // dividing game info from the prop half.
            var statusSeparator = new BoxView
            {
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.End
            };
            statusSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            gameGrid.Add(statusSeparator, 2, 0);
            Grid.SetRowSpan(statusSeparator, 2);

            root.Add(gameGrid, 0, 1);

            // Both the Prop and the ControlTemplate bind to PrincipalProp. The template is picked
            // by a converter, so it changes whenever the prop changes.
            var propView = new PropView();
            propView.SetBinding(PropView.PropProperty, new Binding("PrincipalProp"));
            propView.SetBinding(TemplatedView.ControlTemplateProperty,
                new Binding("PrincipalProp", converter: (IValueConverter)FindResource("PropToControlTemplateConverter")));
            root.Add(propView, 1, 1);

            return root;
        }
    }
}
