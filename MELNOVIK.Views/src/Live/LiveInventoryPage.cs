/*
 * Defines a page bound to a LivePropViewModel from WaitingViewModel.GetContext, and builds in code
 * the item template for one game row. The template's factory lambda runs each time the template
 * creates content. On each run it looks up its font size and converters through FindResource,
 * which checks the page's resources before the application's. It then lays out a two-column grid:
 * the game summary on the left and a PropView for the game's principal prop on the right. Binding
 * paths inside the template are relative to each item's binding context, not to the page's view
 * model.
 */
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace MELNOVIK.Views.Live;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LiveInventoryPage : BaseContentPage, IPageLifetime

{
    private string docDir;
    FileSystemWatcher fileSystemWatcher;

    public LiveInventoryPage()
	{
		// The XAML content is loaded first, so the binding context set below reaches the elements
		// it creates.
		InitializeComponent();

        //Binding
        BindingContext = WaitingViewModel.GetContext<LivePropViewModel>();
    }

    private DataTemplate CreateGameTemplate()
    {
        return new DataTemplate(() =>
        {
            // These lookups sit inside the lambda, so each created row reads the resources current
            // at that moment. A missing key gives default: 0 for the font size, null for the
            // converters.
            var fontSizeMicro = FindResource<double>("FontSizeMicro");
            var isNotNullOrEmpty = FindResource<IValueConverter>("IsNotNullOrEmpty");
            var propToControlTemplate = FindResource<IValueConverter>("PropToControlTemplateConverter");

            var root = new Grid
            {
                Padding = new Thickness(8, 0, 0, 0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // Row 0 is exactly one unit tall and holds only the separator line. Row 1 sizes to its
            // content. The two star columns split the width evenly between the game summary and
            // the prop.
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var topSeparator = new BoxView
            {
                Margin = new Thickness(-8, 0, 0, 0),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            Grid.SetRow(topSeparator, 0);
            Grid.SetColumn(topSeparator, 0);
            Grid.SetColumnSpan(topSeparator, 2);
            root.Children.Add(topSeparator);

            var game = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            game.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            game.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // Column 0 takes the remaining width for team names. Column 1 is a fixed 28 units for
            // scores and column 2 a fixed 40 units for the status.
            game.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            game.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28) });
            game.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            Grid.SetRow(game, 1);
            Grid.SetColumn(game, 0);

            var awayTeam = new Label
            {
                Margin = new Thickness(0, 4, 0, 0),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            awayTeam.SetBinding(Label.TextProperty, "AwayTeam");
            Grid.SetRow(awayTeam, 0);
            Grid.SetColumn(awayTeam, 0);
            game.Children.Add(awayTeam);

            var homeTeam = new Label
            {
                Margin = new Thickness(0, 0, 0, 4),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            homeTeam.SetBinding(Label.TextProperty, "HomeTeam");
            Grid.SetRow(homeTeam, 1);
            Grid.SetColumn(homeTeam, 0);
            game.Children.Add(homeTeam);

            var start = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = fontSizeMicro
            };
            // The backslash escapes the colon in the custom format, so a start of 19:05 renders as
            // "7:05 PM" under an English culture.
            start.SetBinding(Label.TextProperty, "Start", stringFormat: "{0:h\\:mm tt}");
            // The start time spans both score and status columns. It is shown when IsNotStarted is
            // true, while the scores, score separator and status are shown when IsStarted is true,
            // so the two sets share the same cells.
            start.SetBinding(VisualElement.IsVisibleProperty, "IsNotStarted");
            Grid.SetRow(start, 0);
            Grid.SetColumn(start, 1);
            Grid.SetRowSpan(start, 2);
            Grid.SetColumnSpan(start, 2);
            game.Children.Add(start);

            var awayScore = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 4, 8, 0)
            };
            awayScore.SetBinding(Label.TextProperty, "AwayScore");
            awayScore.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
            Grid.SetRow(awayScore, 0);
            Grid.SetColumn(awayScore, 1);
            game.Children.Add(awayScore);

            var homeScore = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 8, 4)
            };
            homeScore.SetBinding(Label.TextProperty, "HomeScore");
            homeScore.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
            Grid.SetRow(homeScore, 1);
            Grid.SetColumn(homeScore, 1);
            game.Children.Add(homeScore);

            var scoreSeparator = new BoxView
            {
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.End
            };
            scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
            scoreSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            Grid.SetRow(scoreSeparator, 0);
            Grid.SetColumn(scoreSeparator, 1);
            Grid.SetRowSpan(scoreSeparator, 2);
            game.Children.Add(scoreSeparator);

            var status = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center
            };
            status.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
            Grid.SetRow(status, 0);
            Grid.SetColumn(status, 2);
            Grid.SetRowSpan(status, 2);

            var statusText1 = new Label
            {
                FontSize = fontSizeMicro,
                HorizontalOptions = LayoutOptions.Center
            };
            statusText1.SetBinding(Label.TextProperty, "StatusText1");
            // Empty status lines are hidden, so a single line stays vertically centred in the
            // stack.
            statusText1.SetBinding(VisualElement.IsVisibleProperty, "StatusText1", converter: isNotNullOrEmpty);
            status.Children.Add(statusText1);

            var statusText2 = new Label
            {
                FontSize = fontSizeMicro,
                HorizontalOptions = LayoutOptions.Center
            };
            statusText2.SetBinding(Label.TextProperty, "StatusText2");
            statusText2.SetBinding(VisualElement.IsVisibleProperty, "StatusText2", converter: isNotNullOrEmpty);
            status.Children.Add(statusText2);

            game.Children.Add(status);

            var statusSeparator = new BoxView
            {
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.End
            };
            statusSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            Grid.SetRow(statusSeparator, 0);
            Grid.SetColumn(statusSeparator, 2);
            Grid.SetRowSpan(statusSeparator, 2);
            game.Children.Add(statusSeparator);

            root.Children.Add(game);

            var principalProp = new PropView();
            principalProp.SetBinding(PropView.PropProperty, "PrincipalProp");
            // Both bindings read the same PrincipalProp value: one passes it to the view, and the
            // other lets the converter pick the control template that renders it.
            principalProp.SetBinding(TemplatedView.ControlTemplateProperty, "PrincipalProp", converter: propToControlTemplate);
            Grid.SetRow(principalProp, 1);
            Grid.SetColumn(principalProp, 1);
            root.Children.Add(principalProp);

            return root;
        });
    }

    private T FindResource<T>(string key)
    {
        // The page's own dictionary is searched first, so a page-level key shadows an
        // application-level one of the same name. The null check on Application.Current guards the
        // fallback lookup when no application instance exists.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
        {
            // A value stored under the key with an incompatible type throws on this cast instead
            // of returning default.
            return (T)value;
        }

        return default;
    }
}
