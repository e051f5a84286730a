/*
 * Builds, in code, the visual tree for one leg of a parlay bet slip and returns it as the root of
 * a data template, with each value bound by path to the item's binding context. LoadDataTemplate
 * stacks a three-column grid (info text, action buttons, selection switch), a list of selection
 * errors and a separator. The error list gets its own SelectionErrorTemplate, which is handed the
 * shared root and a chain of parent objects. Styles come from FindResource, which looks in the
 * root's resources before the application's.
 */
using System;
using System.Linq;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipParlayBetView : ContentView
    {
        private sealed partial class ParlayBetTemplate
        {
            /// <summary>
            /// Creates a fresh element tree on each call, so each item shown gets its own controls;
            /// the binding context is set on the returned layout by the template host and flows
            /// down to every child.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout { Spacing = 0 };
                // Binding the outermost layout's visibility to IsVisible hides the whole row,
                // errors and separator included.
                layout.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");

                var contentView = new ContentView { Padding = new Thickness(6, 0) };

                var grid = new Grid { ColumnSpacing = 0 };
                // Column 0 takes the width left after the two auto columns are measured, so long
                // team text wraps instead of pushing the buttons and switch off screen.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var infoStack = new StackLayout { Spacing = 0 };
                Grid.SetColumn(infoStack, 0);

                var dateRow = new StackLayout { Orientation = StackOrientation.Horizontal };

                var gameDateLabel = new Label();
                // Shows the month abbreviation, a dash and the unpadded day, e.g. a March 7 value
                // reads Mar-7 in the current culture.
                gameDateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM-d}"));
                gameDateLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                // The resource must be stored as a double; a boxed value of another numeric type
                // fails this unboxing cast at run time.
                gameDateLabel.FontSize = (double)FindResource("FontSizeMicro");
                dateRow.Children.Add(gameDateLabel);

                var leagueLabel = new Label();
                leagueLabel.SetBinding(Label.TextProperty, new Binding("League", stringFormat: "{0:MMM-d}"));
                leagueLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                leagueLabel.FontSize = (double)FindResource("FontSizeMicro");
                dateRow.Children.Add(leagueLabel);

                infoStack.Children.Add(dateRow);

                var headingLabel = new Label();
                headingLabel.SetBinding(Label.TextProperty, "Heading");
                // The heading's visibility is driven through the IsNotNullOrEmpty converter on the
                // same Heading value it displays.
                headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                headingLabel.FontSize = (double)FindResource("FontSizeMicro");
                infoStack.Children.Add(headingLabel);

                var teamLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                var formattedText = new FormattedString();

                var teamSpan = new Span();
                teamSpan.SetBinding(Span.TextProperty, "Team");
                formattedText.Spans.Add(teamSpan);

                var lineSpan = new Span();
                // The leading space in the format separates the line from the team text, e.g. Team
                // Bears and Line -3.5 read as Bears -3.5.
                lineSpan.SetBinding(Span.TextProperty, new Binding("Line", stringFormat: " {0}"));
                formattedText.Spans.Add(lineSpan);

                var pointBuySpan = new Span();
                // The third span renders the chosen point-buy option as text through the
                // PointBuyOptionToString converter.
                pointBuySpan.SetBinding(Span.TextProperty,
                    new Binding("SelectedPointBuyOption", converter: (IValueConverter)FindResource("PointBuyOptionToString")));
                formattedText.Spans.Add(pointBuySpan);

                teamLabel.FormattedText = formattedText;
                infoStack.Children.Add(teamLabel);

                var pitchersLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                pitchersLabel.SetBinding(Label.TextProperty, "Pitchers");
                pitchersLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Pitchers", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                infoStack.Children.Add(pitchersLabel);

                grid.Children.Add(infoStack);

                var buyPointsButton = new Button
                {
                    Text = "Buy Points",
                    VerticalOptions = LayoutOptions.Start,
                    FontSize = (double)FindResource("FontSizeMicro"),
                    HeightRequest = 50,
                    WidthRequest = 70
                };
                // Both buttons share column 1; which one is seen depends on its own visibility
                // binding, and when both flags are true they draw in the same cell.
                Grid.SetColumn(buyPointsButton, 1);
                buyPointsButton.SetBinding(Button.CommandProperty, "BuyPointsCommand");
                buyPointsButton.SetBinding(VisualElement.IsVisibleProperty, "CanEditPointBuyOptions");
                grid.Children.Add(buyPointsButton);

                var listedPitchersButton = new Button
                {
                    Text = "Listed Pitchers",
                    VerticalOptions = LayoutOptions.Start,
                    FontSize = (double)FindResource("FontSizeMicro"),
                    HeightRequest = 50,
                    WidthRequest = 78
                };
                Grid.SetColumn(listedPitchersButton, 1);
                listedPitchersButton.SetBinding(Button.CommandProperty, "ListedPitchersCommand");
                listedPitchersButton.SetBinding(VisualElement.IsVisibleProperty, "CanEditListedPitcherOptions");
                grid.Children.Add(listedPitchersButton);

                var selectedSwitch = new CustomSwitch
                {
                    VerticalOptions = LayoutOptions.Start,
                    Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(6, 0, 0, 0) : new Thickness(0)
                };
                Grid.SetColumn(selectedSwitch, 2);
                selectedSwitch.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsSold", converter: (IValueConverter)FindResource("Not")));
                // Switch.IsToggledProperty binds two-way by default, so flipping the switch writes
                // back to IsSelected.
                selectedSwitch.SetBinding(Switch.IsToggledProperty, "IsSelected");
                selectedSwitch.SetDynamicResource(CustomSwitch.ToggledColorProperty, "ColorAccent");
                grid.Children.Add(selectedSwitch);

                contentView.Content = grid;
                layout.Children.Add(contentView);

                var selectionErrors = new ItemsStack
                {
                    Spacing = 0,
                    Padding = new Thickness(8, 2, 8, 4)
                };
                selectionErrors.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("SelectionErrors", converter: (IValueConverter)FindResource("IsNotNull")));
                selectionErrors.SetBinding(ItemsStack.ItemsSourceProperty, "SelectionErrors");
                selectionErrors.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");

                // The child template shares this template's root, so its resource lookups resolve
                // against the same dictionary.
                var errorTemplate = new SelectionErrorTemplate { root = root };
                var itemTemplate = new DataTemplate(errorTemplate.LoadDataTemplate);
                // Puts the item template, error list and row layout ahead of this template's own
                // parentValues; it is filled before ItemTemplate is assigned, so no error item can
                // be loaded without it.
                errorTemplate.parentValues = new object[] { itemTemplate, selectionErrors, layout }
                    .Concat(parentValues)
                    .ToArray();
                selectionErrors.SetValue(ItemsStack.ItemTemplateProperty, itemTemplate);
                layout.Children.Add(selectionErrors);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    Margin = new Thickness(0, 4, 0, 0)
                };
                // A dynamic resource lets the separator color follow theme changes at run time.
                separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
                layout.Children.Add(separator);

                return layout;
            }

            /// <summary>
            /// Looks in the root's resources first, then falls back to application resources; the
            /// application indexer throws KeyNotFoundException when the key is in neither, so every
            /// key used above must exist in one of them.
            /// </summary>
            private object FindResource(string key)
            {
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }
        }
    }
}
