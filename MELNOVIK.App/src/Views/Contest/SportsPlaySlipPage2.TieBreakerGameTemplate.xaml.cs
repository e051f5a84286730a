/*
 * Builds a list cell for a tie-breaker game in code. The cell shows a heading, a matchup line, two
 * pick buttons side by side, a tie-breaker title and hint, a validation error list and a numeric
 * entry for the total score. Every binding path is relative to the cell's BindingContext, which is
 * the game item. Converters and styles come from FindResource, which searches parentValues first
 * and then the application resources. So parentValues should be assigned before LoadDataTemplate
 * runs, or only application-level resources are found.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        private sealed partial class SelectionPairCellTemplate
        {
            /// <summary>
            /// Ancestor objects that FindResource searches in array order; only entries that are
            /// VisualElements are consulted, and null means only application resources are
            /// searched.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a new, independent cell tree, so every row gets its own controls
            /// and name scope.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var totalScoreEntry = new EntryEx();
                var stack = new StackLayout();
                var cell = new ViewCell();
                // The name scope is attached to this cell alone, so "TotalScoreEntry" can be
                // looked up by name inside each row without clashing with the same name in other
                // rows.
                var nameScope = new NameScope();
                NameScope.SetNameScope(cell, nameScope);
                ((INameScope)nameScope).RegisterName("TotalScoreEntry", totalScoreEntry);
                // An existing StyleId is kept; the name is only a default.
                if (totalScoreEntry.StyleId == null)
                    totalScoreEntry.StyleId = "TotalScoreEntry";

                stack.Spacing = 0;
                stack.Padding = new Thickness(8, 4, 8, 0);

                var headingLabel = new Label();
                headingLabel.SetBinding(Label.TextProperty, "Heading");
                // The IsNotNullOrEmpty converter hides the heading when Heading is null or empty,
                // so it takes no space.
                headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
                // A dynamic resource follows later changes to ColorForegroundSecondary, while
                // FindResource values are read once when the cell is built.
                headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                // The unboxing cast needs the resource to be a double; a missing key returns null
                // and the cast throws.
                headingLabel.FontSize = (double)FindResource("FontSizeMicro");
                stack.Children.Add(headingLabel);

                var gameTimeSpan = new Span();
                // The colon is escaped for custom TimeSpan/DateTime formatting, and the trailing
                // space separates the time from the team name: 19:05 renders as "7:05 PM "
                // followed by VTeam, " at " and HTeam.
                gameTimeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
                var visitorSpan = new Span();
                visitorSpan.SetBinding(Span.TextProperty, "VTeam");
                var atSpan = new Span { Text = " at " };
                var homeSpan = new Span();
                homeSpan.SetBinding(Span.TextProperty, "HTeam");
                var matchupText = new FormattedString();
                matchupText.Spans.Add(gameTimeSpan);
                matchupText.Spans.Add(visitorSpan);
                matchupText.Spans.Add(atSpan);
                matchupText.Spans.Add(homeSpan);
                var matchupLabel = new Label { FormattedText = matchupText };
                stack.Children.Add(matchupLabel);

                var selectionGrid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    ColumnSpacing = 0
                };
                // Two one-star columns give each button exactly half the row width.
                selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var leftButton = new ButtonEx();
                Grid.SetColumn(leftButton, 0);
                leftButton.Style = (Style)FindResource("SelectionButtonLeftStyle");
                leftButton.SetBinding(Button.TextProperty, "SelectionPair1.LeftItem.Description");
                // Fill and text color both come from the item's pickSelectionType. The border
                // binds to the pair-level MandatoryPickStatus, which both buttons share.
                leftButton.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SelectionPair1.LeftItem.pickSelectionType", converter: (IValueConverter)FindResource("SelectionBackgroundColorConverter")));
                leftButton.SetBinding(Button.TextColorProperty,
                    new Binding("SelectionPair1.LeftItem.pickSelectionType", converter: (IValueConverter)FindResource("SelectionForegroundColorConverter")));
                leftButton.SetBinding(Button.BorderColorProperty,
                    new Binding("SelectionPair1.MandatoryPickStatus", converter: (IValueConverter)FindResource("MandatoryPickStatusColorConverter")));
                // Tapping runs the left item's own toggle command, so selection state lives in the
                // view model.
                leftButton.SetBinding(Button.CommandProperty, "SelectionPair1.LeftItem.ToggleSelectedCommand");
                selectionGrid.Children.Add(leftButton);

                var rightButton = new ButtonEx();
                Grid.SetColumn(rightButton, 1);
                rightButton.Style = (Style)FindResource("SelectionButtonRightStyle");
                rightButton.SetBinding(Button.TextProperty, "SelectionPair1.RightItem.Description");
                rightButton.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("SelectionPair1.RightItem.pickSelectionType", converter: (IValueConverter)FindResource("SelectionBackgroundColorConverter")));
                rightButton.SetBinding(Button.TextColorProperty,
                    new Binding("SelectionPair1.RightItem.pickSelectionType", converter: (IValueConverter)FindResource("SelectionForegroundColorConverter")));
                rightButton.SetBinding(Button.BorderColorProperty,
                    new Binding("SelectionPair1.MandatoryPickStatus", converter: (IValueConverter)FindResource("MandatoryPickStatusColorConverter")));
                rightButton.SetBinding(Button.CommandProperty, "SelectionPair1.RightItem.ToggleSelectedCommand");
                selectionGrid.Children.Add(rightButton);

                stack.Children.Add(selectionGrid);

                var tieBreakerLabel = new Label
                {
                    Text = "Tie Breaker",
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "CustomBoldFont"
                };
                stack.Children.Add(tieBreakerLabel);

                var tieBreakerHint = new Label
                {
                    Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary."
                };
                stack.Children.Add(tieBreakerHint);

                var errorStack = new ItemsStack();
                errorStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
                // The Not converter shows the error list only while TotalScoreEdit.IsValid is
                // false.
                errorStack.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)FindResource("Not")));
                errorStack.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
                // The attached ItemsStack flag EnableJiggleChildBindingContextProperty is switched
                // on for the error items.
                errorStack.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
                errorStack.Margin = new Thickness(0);
                stack.Children.Add(errorStack);

                totalScoreEntry.Keyboard = Keyboard.Numeric;
                totalScoreEntry.Placeholder = "Exact total score";
                // A two-way binding writes typed text back to TotalScoreEdit.Value, whose
                // validation then drives IsValid and Errors above.
                totalScoreEntry.SetBinding(Xamarin.Forms.Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
                totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
                totalScoreEntry.ReturnType = ReturnType.Done;
                stack.Children.Add(totalScoreEntry);

                // The whole stack becomes the cell's single view, returned as object for the
                // template loader.
                cell.View = stack;
                return cell;
            }

            /// <summary>
            /// Resolves a resource key by taking the first match in parentValues order; otherwise
            /// it uses Application.Current's resources, and returns null when the key is found
            /// nowhere.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // Non-VisualElement entries and elements without a resource dictionary are
                        // skipped rather than stopping the search.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }

                // This stays null when there is no current application or the key is absent,
                // because TryGetValue leaves the default value in the out parameter.
                object appValue = null;
                if (Application.Current?.Resources != null)
                    Application.Current.Resources.TryGetValue(key, out appValue);
                return appValue;
            }
        }
    }
}
