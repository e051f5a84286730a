/*
 * Builds in code the list row for one baseball game on the live inventory page: a one-unit
 * separator row above a two-column row, with game details on the left and a prop view on the
 * right. Every label and child binds by name to the row's binding context. The IsStarted and
 * IsNotStarted flags switch between a pre-game start time and in-game scores and status.
 * LookupResource supplies font sizes and converters, so those keys must be present in page or
 * application resources before CreateGameItemView runs.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;
using MELNOVIK.Platform;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.ViewModels;
using MELNOVIK.Sb;
using MELNOVIK.Interfaces.Media;

namespace MELNOVIK.Views.Live;
public partial class LiveInventoryPage : BaseContentPage, IPageLifetime {

    /// <summary>
    /// Checks the page's own resources first and falls back to the application's, so a page-level
    /// entry overrides an app-wide one. It returns null when neither dictionary has the key, and
    /// callers cast that result directly.
    /// </summary>
    private object LookupResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }

    private View CreateGameItemView()
    {
        // The left padding of 8 insets the game details. Row 0 is fixed at one unit for the top
        // separator, and row 1 sizes to its content. The two star columns split the width evenly
        // between the game grid and the prop view.
        var root = new Grid
        {
            Padding = new Thickness(8, 0, 0, 0),
            RowSpacing = 0,
            ColumnSpacing = 0
        };
        root.RowDefinitions.Add(new RowDefinition(new GridLength(1)));
        root.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        root.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        root.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

        var topSeparator = new BoxView
        {
            Margin = new Thickness(-8, 0, 0, 0),
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(topSeparator, 0);
        Grid.SetColumn(topSeparator, 0);
        Grid.SetColumnSpan(topSeparator, 2);
        topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
        root.Children.Add(topSeparator);

        var gameGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0
        };
        Grid.SetRow(gameGrid, 1);
        Grid.SetColumn(gameGrid, 0);
        gameGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        gameGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        gameGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        // Column 1 (28 wide) holds the scores and column 2 (40 wide) holds the inning status, and
        // together they give the start time 68 units. Column 0 takes what remains, and team names
        // truncate at the tail to fit it.
        gameGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(28)));
        gameGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(40)));

        var awayTeamLabel = new Label
        {
            Margin = new Thickness(0, 4, 0, 0),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        Grid.SetRow(awayTeamLabel, 0);
        Grid.SetColumn(awayTeamLabel, 0);
        awayTeamLabel.SetBinding(Label.TextProperty, new Binding("AwayTeam"));
        gameGrid.Children.Add(awayTeamLabel);

        var homeTeamLabel = new Label
        {
            Margin = new Thickness(0, 0, 0, 4),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        Grid.SetRow(homeTeamLabel, 1);
        Grid.SetColumn(homeTeamLabel, 0);
        homeTeamLabel.SetBinding(Label.TextProperty, new Binding("HomeTeam"));
        gameGrid.Children.Add(homeTeamLabel);

        var startLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            FontSize = (double)LookupResource("FontSizeMicro")
        };
        Grid.SetRow(startLabel, 0);
        Grid.SetColumn(startLabel, 1);
        Grid.SetRowSpan(startLabel, 2);
        Grid.SetColumnSpan(startLabel, 2);
        // For a date-time Start of 19:05 this shows "7:05 PM" in an English culture. The escaped
        // colon keeps it a literal separator rather than the culture's time separator.
        startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
        // The start label overlays the same cells as the scores and status, so IsNotStarted and
        // IsStarted must stay opposites or the two overlap or both disappear.
        startLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotStarted"));
        gameGrid.Children.Add(startLabel);

        var awayScoreLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End,
            Margin = new Thickness(0, 4, 8, 0)
        };
        Grid.SetRow(awayScoreLabel, 0);
        Grid.SetColumn(awayScoreLabel, 1);
        awayScoreLabel.SetBinding(Label.TextProperty, new Binding("AwayScore"));
        awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
        gameGrid.Children.Add(awayScoreLabel);

        var homeScoreLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End,
            Margin = new Thickness(0, 0, 8, 4)
        };
        Grid.SetRow(homeScoreLabel, 1);
        Grid.SetColumn(homeScoreLabel, 1);
        homeScoreLabel.SetBinding(Label.TextProperty, new Binding("HomeScore"));
        homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
        gameGrid.Children.Add(homeScoreLabel);

        var scoreSeparator = new BoxView
        {
            WidthRequest = 1,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetRow(scoreSeparator, 0);
        Grid.SetColumn(scoreSeparator, 1);
        Grid.SetRowSpan(scoreSeparator, 2);
        scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
        scoreSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
        gameGrid.Children.Add(scoreSeparator);

        // Stacks status text, outs and a second status line, centred vertically across both rows.
        // Each text line collapses when its text is null or empty, so the outs indicator stays
        // centred with one or no lines.
        var statusStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Spacing = 0,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(statusStack, 0);
        Grid.SetColumn(statusStack, 2);
        Grid.SetRowSpan(statusStack, 2);
        statusStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));

        var status1Label = new Label
        {
            FontSize = (double)LookupResource("FontSizeMicro"),
            HorizontalOptions = LayoutOptions.Center
        };
        status1Label.SetBinding(Label.TextProperty, new Binding("StatusText1"));
        // Visibility passes the same StatusText1 value through the IsNotNullOrEmpty resource
        // converter. This cast throws if that resource is not a converter.
        status1Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText1", converter: (IValueConverter)LookupResource("IsNotNullOrEmpty")));
        statusStack.Children.Add(status1Label);

        var outsVisualizer = new BaseballOutsVisualizer
        {
            HorizontalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 2, 0, 0)
        };
        outsVisualizer.SetBinding(BaseballOutsVisualizer.OutsProperty, new Binding("BaseballOuts"));
        outsVisualizer.SetDynamicResource(BaseballOutsVisualizer.ColorProperty, "ColorForeground");
        statusStack.Children.Add(outsVisualizer);

        var status2Label = new Label
        {
            FontSize = (double)LookupResource("FontSizeMicro"),
            HorizontalOptions = LayoutOptions.Center
        };
        status2Label.SetBinding(Label.TextProperty, new Binding("StatusText2"));
        status2Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText2", converter: (IValueConverter)LookupResource("IsNotNullOrEmpty")));
        statusStack.Children.Add(status2Label);

        gameGrid.Children.Add(statusStack);

        var statusSeparator = new BoxView
        {
            WidthRequest = 1,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetRow(statusSeparator, 0);
        Grid.SetColumn(statusSeparator, 2);
        Grid.SetRowSpan(statusSeparator, 2);
        statusSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
        gameGrid.Children.Add(statusSeparator);

        root.Children.Add(gameGrid);

        // The prop view fills the right star column. Its content binds to PrincipalProp, and its
        // control template is chosen from the same value by the PropToControlTemplateConverter
        // resource.
        var propView = new PropView();
        Grid.SetRow(propView, 1);
        Grid.SetColumn(propView, 1);
        propView.SetBinding(PropView.PropProperty, new Binding("PrincipalProp"));
        propView.SetBinding(TemplatedView.ControlTemplateProperty, new Binding("PrincipalProp", converter: (IValueConverter)LookupResource("PropToControlTemplateConverter")));
        root.Children.Add(propView);

        return root;
    }
}
