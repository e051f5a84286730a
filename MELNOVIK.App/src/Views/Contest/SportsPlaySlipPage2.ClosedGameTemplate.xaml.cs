/*
 * Builds the list-cell template for games that can no longer be played. Each cell stacks an
 * optional heading, a one-line game summary and a fixed italic "Game is closed" note, with styling
 * resources found through FindResource.
 */
namespace MELNOVIK.Views.Contest
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using MELNOVIK.Controls;
    using MELNOVIK.ViewModels;
    using MELNOVIK.ViewModels.Contests;

    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        private DataTemplate CreateClosedGameItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Spacing = 0d,
                    Padding = new Thickness(12d, 8d)
                };

                var heading = new Label();
                heading.SetValue(Grid.RowProperty, 0);
                heading.SetBinding(Label.TextProperty, "Heading");
                // The heading is hidden when Heading is null or empty, so cells without one
                // collapse to two lines.
                heading.SetBinding(IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                heading.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                heading.FontSize = (double)FindResource("FontSizeMicro");
                layout.Children.Add(heading);

                var gameTime = new Span();
                // The escaped colon and trailing space render 19:05 as "7:05 PM ", so the visiting
                // team follows directly.
                gameTime.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
                var visitingTeam = new Span();
                visitingTeam.SetBinding(Span.TextProperty, "VTeam");
                // Together the spans read, for example, "7:05 PM Away at Home".
                var separator = new Span { Text = " at " };
                var homeTeam = new Span();
                homeTeam.SetBinding(Span.TextProperty, "HTeam");

                var gameInfo = new FormattedString();
                gameInfo.Spans.Add(gameTime);
                gameInfo.Spans.Add(visitingTeam);
                gameInfo.Spans.Add(separator);
                gameInfo.Spans.Add(homeTeam);
                layout.Children.Add(new Label { FormattedText = gameInfo });

                var closedLabel = new Label { Text = "Game is closed" };
                closedLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                closedLabel.FontAttributes = FontAttributes.Italic;
                layout.Children.Add(closedLabel);

                // The layout is wrapped in a ViewCell because a list item template must produce a
                // Cell, not a bare view.
                return new ViewCell { View = layout };
            });
        }

        private object FindResource(string key)
        {
            // Page-level resources override application-level ones with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
