/*
 * Builds, in code, the visual tree for one game row of the play slip: a vertical stack with an
 * optional heading, a start-time and matchup label, and a two-column grid with one pick button for
 * each side of the first selection pair. Every style, converter and font size is fetched by key
 * through FindResource. FindResource searches parentValues and then the application resources, and
 * throws XamlParseException when a key is absent. A missing key therefore fails while the row is
 * built, not later during binding. Binding paths are relative, so data appears only once a binding
 * context with these properties is set.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
    {
        private sealed partial class SlipItemTemplate
        {
            internal sealed partial class GameSelectionTemplate
            {
                // Game row: heading, start time with matchup, and the two pick buttons of the first selection pair
                internal object LoadDataTemplate()
                {
                    var layout = new StackLayout
                    {
                        Spacing = 0d,
                        Padding = new Thickness(8d, 4d, 8d, 0d)
                    };

                    var heading = new Label();
                    heading.SetBinding(Label.TextProperty, "Heading");
                    // Visibility binds to the same Heading value, passed through the converter
                    // stored under the IsNotNullOrEmpty key.
                    heading.SetBinding(VisualElement.IsVisibleProperty,
                        new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                    heading.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                    // The font size is read once and cast to double, so a resource that is not a
                    // double throws here. The text colour uses a dynamic resource and keeps
                    // following later changes to that resource.
                    heading.FontSize = (double)FindResource("FontSizeMicro");
                    layout.Children.Add(heading);

                    var formatted = new FormattedString();

                    var gameTime = new Span();
                    // The colon is escaped, and the trailing space separates the time from the
                    // visiting team. Under an en-US culture, a GameDt of 19:05 renders as "7:05 PM
                    // ".
                    gameTime.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
                    formatted.Spans.Add(gameTime);

                    var visitingTeam = new Span();
                    visitingTeam.SetBinding(Span.TextProperty, "VTeam");
                    formatted.Spans.Add(visitingTeam);

                    // The spaces on both sides give text such as "7:05 PM Visitors at Home".
                    formatted.Spans.Add(new Span { Text = " at " });

                    var homeTeam = new Span();
                    homeTeam.SetBinding(Span.TextProperty, "HTeam");
                    formatted.Spans.Add(homeTeam);

                    var matchup = new Label { FormattedText = formatted };
                    layout.Children.Add(matchup);

                    var selections = new Grid
                    {
                        Margin = new Thickness(0d),
                        Padding = new Thickness(0d),
                        ColumnSpacing = 0d
                    };
                    // Two star columns split the row width equally between the left and right
                    // buttons.
                    selections.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                    selections.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                    var leftColumn = new VerticalStackLayout();
                    Grid.SetColumn(leftColumn, 0);
                    leftColumn.Children.Add(CreateSelectionButton("SelectionButtonLeftStyle", "SelectionPair1.LeftItem"));
                    selections.Children.Add(leftColumn);

                    var rightColumn = new VerticalStackLayout();
                    Grid.SetColumn(rightColumn, 1);
                    rightColumn.Children.Add(CreateSelectionButton("SelectionButtonRightStyle", "SelectionPair1.RightItem"));
                    selections.Children.Add(rightColumn);

                    layout.Children.Add(selections);
                    return layout;
                }

                /// <summary>
                /// Every binding except the border colour is rooted at itemPath, for example
                /// "SelectionPair1.LeftItem.Description". The border colour always binds to the
                /// pair's MandatoryPickStatus, so both buttons share one border colour.
                /// </summary>
                private ButtonEx CreateSelectionButton(string styleKey, string itemPath)
                {
                    var button = new ButtonEx { Style = (Style)FindResource(styleKey) };
                    button.SetBinding(Button.TextProperty, itemPath + ".Description");
                    button.SetBinding(VisualElement.BackgroundColorProperty,
                        new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindResource("SelectionBackgroundColorConverter")));
                    button.SetBinding(Button.TextColorProperty,
                        new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindResource("SelectionForegroundColorConverter")));
                    button.SetBinding(Button.BorderColorProperty,
                        new Binding("SelectionPair1.MandatoryPickStatus", converter: (IValueConverter)FindResource("MandatoryPickStatusColorConverter")));
                    button.SetBinding(Button.CommandProperty, itemPath + ".ToggleSelectedCommand");
                    // Wrapping lets long descriptions grow the button's height instead of being
                    // cut off.
                    button.LineBreakMode = LineBreakMode.WordWrap;
                    return button;
                }

                // Same lookup order as a StaticResource: enclosing elements first, then the application
                private object FindResource(string key)
                {
                    foreach (var parent in parentValues)
                    {
                        // IsResourcesCreated is checked before Resources is read, so providers
                        // without a dictionary are skipped. The first match wins.
                        if (parent is IResourcesProvider provider
                            && provider.IsResourcesCreated
                            && provider.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }

                    // Without a current application, the lookup falls straight through to the
                    // exception.
                    if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    {
                        return appValue;
                    }

                    throw new XamlParseException($"StaticResource not found for key {key}");
                }
            }
        }
    }
}
