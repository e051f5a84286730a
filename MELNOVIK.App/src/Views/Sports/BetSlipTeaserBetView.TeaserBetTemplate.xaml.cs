/*
 * Builds, in code, the visual tree for one teaser bet entry: a vertical stack whose visibility
 * follows the bound item's IsVisible, holding a padded grid with the game date, league, optional
 * heading and bold team text, then a notice label and a thin separator. Text and visibility bind
 * by property name to whatever binding context the tree receives. Colors are dynamic resources, so
 * they follow theme changes, while font sizes and the converter are read once through
 * FindResource. FindResource checks the owning view's resources first and then the application's.
 */
using PELNEREN.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipTeaserBetView : ContentView
    {
        /// <summary>
        /// LoadDataTemplate creates a new tree on each call, so each item gets its own controls.
        /// </summary>
        private sealed class TeaserBetTemplate
        {
            private readonly BetSlipTeaserBetView owner;

            internal TeaserBetTemplate(BetSlipTeaserBetView owner)
            {
                this.owner = owner;
            }

            internal object LoadDataTemplate()
            {
                // Zero spacing keeps the rows flush, so the separator's top margin is the only gap
                // between parts.
                var root = new StackLayout { Spacing = 0d };
                // Hiding the root when the item's IsVisible is false lets the entry take no space
                // in its parent layout.
                root.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");

                var gameDateLabel = new Label();
                // The format gives the abbreviated month and the unpadded day, so a GameDt of 5
                // March shows as "Mar-5" in an English culture.
                gameDateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM-d}"));
                gameDateLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                // The size is read once here, so later changes to the resource do not reach this
                // label.
                gameDateLabel.FontSize = (double)FindResource("FontSizeMicro");

                var leagueLabel = new Label();
                leagueLabel.SetBinding(Label.TextProperty, new Binding("League", stringFormat: "{0:MMM-d}"));
                leagueLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                leagueLabel.FontSize = (double)FindResource("FontSizeMicro");

                var dateAndLeague = new StackLayout { Orientation = StackOrientation.Horizontal };
                dateAndLeague.Children.Add(gameDateLabel);
                dateAndLeague.Children.Add(leagueLabel);

                var headingLabel = new Label();
                headingLabel.SetBinding(Label.TextProperty, "Heading");
                // The converter collapses the heading when it is null or empty, instead of leaving
                // a blank line.
                headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                headingLabel.FontSize = (double)FindResource("FontSizeMicro");

                var teamSpan = new Span();
                teamSpan.SetBinding(Span.TextProperty, "Team");

                var teaserLineSpan = new Span();
                // The leading space in the format separates the two spans, so Team "Bears" and
                // TeaserLine "+6" render as "Bears +6".
                teaserLineSpan.SetBinding(Span.TextProperty, new Binding("TeaserLine", BindingMode.OneWay, stringFormat: " {0}"));

                var teamLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont",
                };
                teamLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                // Both spans sit in one label, so the team and the line wrap as a single run and
                // share the bold font.
                teamLabel.FormattedText = new FormattedString { Spans = { teamSpan, teaserLineSpan } };

                var details = new StackLayout { Spacing = 0d };
                // Column 0 is the star column, so the details take all the width that the auto
                // columns leave.
                Grid.SetColumn(details, 0);
                details.Children.Add(dateAndLeague);
                details.Children.Add(headingLabel);
                details.Children.Add(teamLabel);

                var grid = new Grid
                {
                    ColumnSpacing = 0d,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                };
                grid.Children.Add(details);

                // The horizontal padding of 6 matches the notice label's margin, so their left
                // edges line up.
                var padded = new ContentView
                {
                    Padding = new Thickness(6d, 0d),
                    Content = grid,
                };
                root.Children.Add(padded);

                var notAllowedLabel = new Label
                {
                    Text = "This type of selection is never allowed in teasers.",
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontAttributes = FontAttributes.Italic,
                    Margin = new Thickness(6d, 0d),
                };
                notAllowedLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                root.Children.Add(notAllowedLabel);

                // A box 1 unit tall serves as the rule under the entry, with a 4-unit gap above
                // it.
                var separator = new BoxView
                {
                    HeightRequest = 1d,
                    Margin = new Thickness(0d, 4d, 0d, 0d),
                };
                separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
                root.Children.Add(separator);

                return root;
            }

            /// <summary>
            /// View resources are tried first, so a view-level entry overrides an application one.
            /// Null is returned when neither dictionary holds the key, and the (double) casts above
            /// then throw.
            /// </summary>
            private object FindResource(string key)
            {
                if (owner?.Resources != null && owner.Resources.TryGetValue(key, out var value))
                    return value;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                return null;
            }
        }
    }
}
