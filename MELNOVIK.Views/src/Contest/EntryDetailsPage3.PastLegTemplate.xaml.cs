/*
 * Builds one row for a past contest leg in code: a grid with a text cell on the left and a chevron
 * on the right. The text cell shows the leg number and description, then the leg's status and how
 * many picks were submitted out of how many required. Every element in the row gets its own tap
 * recognizer that runs the page's ViewPicksCommand, with the row's item as the parameter. Static
 * resources are looked up through parentValues first and then the application's resources, and a
 * missing key throws.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest {
    public partial class EntryDetailsPage3 : ContentPage, IPageLifetime {
        private sealed partial class fi {
            internal object LoadDataTemplate() {
                // The page is looked up by name so taps can reach the page's view model rather
                // than the row item the template is bound to.
                object entryDetailsPage = ((Microsoft.Maui.Controls.Internals.INameScope)_scope0).FindByName("entryDetailsPage");

                var epEntryTab1Layout = new Grid();
                // Each generated row gets a fresh name scope, separate from the scope the page was
                // found in.
                Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(epEntryTab1Layout, new Microsoft.Maui.Controls.Internals.NameScope());
                // CreateViewPicksTap is called once per element, so no two views share the same
                // recognizer instance.
                epEntryTab1Layout.GestureRecognizers.Add(CreateViewPicksTap(entryDetailsPage));
                // Column 0 takes all leftover width and column 1 sizes to the chevron.
                epEntryTab1Layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                epEntryTab1Layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                epEntryTab1Layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var pickoddscell = new VerticalStackLayout {
                    Spacing = 0.0,
                    Padding = new Thickness(12, 8, 8, 8)
                };
                Grid.SetColumn(pickoddscell, 0);
                pickoddscell.GestureRecognizers.Add(CreateViewPicksTap(entryDetailsPage));

                var legTitle = new Label();
                // FindResource throws if the key is missing, and the cast throws if the resource
                // is not a double.
                legTitle.FontSize = (double)FindResource("FontSizeMedium");
                legTitle.GestureRecognizers.Add(CreateViewPicksTap(entryDetailsPage));
                var legText = new FormattedString();
                var legNumberSpan = new Span();
                // For example, Leg.Leg = 3 and Leg.LegDesc = "Final" produce the title "Leg 3 -
                // Final".
                legNumberSpan.SetBinding(Span.TextProperty, new Binding("Leg.Leg", stringFormat: "Leg {0}"));
                legText.Spans.Add(legNumberSpan);
                legText.Spans.Add(new Span { Text = " - " });
                var legDescSpan = new Span();
                legDescSpan.SetBinding(Span.TextProperty, new Binding("Leg.LegDesc"));
                legText.Spans.Add(legDescSpan);
                legTitle.FormattedText = legText;
                pickoddscell.Children.Add(legTitle);

                var pickStatus = new Label();
                // A dynamic resource follows later changes to the color, unlike FindResource
                // values, which are read once when the row is built.
                pickStatus.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                pickStatus.FontSize = (double)FindResource("FontSizeSmall");
                pickStatus.GestureRecognizers.Add(CreateViewPicksTap(entryDetailsPage));
                var statusText = new FormattedString();
                var legStatusSpan = new Span();
                // The "." path hands the whole row item to the converter, which picks the status
                // text.
                legStatusSpan.SetBinding(Span.TextProperty, new Binding(".", converter: (IValueConverter)FindResource("ContestLegStatusConverter")));
                statusText.Spans.Add(legStatusSpan);
                statusText.Spans.Add(new Span { Text = ", " });
                var submittedSpan = new Span();
                submittedSpan.SetBinding(Span.TextProperty, new Binding("PicksSubmitted"));
                statusText.Spans.Add(submittedSpan);
                statusText.Spans.Add(new Span { Text = " of " });
                var requiredSpan = new Span();
                // With PicksSubmitted = 2 and PicksRequired = 5, the second line ends with "2 of 5
                // picks submitted".
                requiredSpan.SetBinding(Span.TextProperty, new Binding("PicksRequired"));
                statusText.Spans.Add(requiredSpan);
                statusText.Spans.Add(new Span { Text = " picks submitted" });
                pickStatus.FormattedText = statusText;
                pickoddscell.Children.Add(pickStatus);
                epEntryTab1Layout.Children.Add(pickoddscell);

                var picksRemainingIcon = new PathImage();
                Grid.SetColumn(picksRemainingIcon, 1);
                picksRemainingIcon.Path = (string)FindResource("IconPathChevronRight");
                picksRemainingIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForeground");
                // The chevron shows only when the item's HasPicks is true.
                picksRemainingIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPicks"));
                picksRemainingIcon.HeightRequest = 16.0;
                picksRemainingIcon.WidthRequest = 16.0;
                picksRemainingIcon.Margin = new Thickness(4, 4, 8, 4);
                picksRemainingIcon.VerticalOptions = LayoutOptions.Center;
                picksRemainingIcon.GestureRecognizers.Add(CreateViewPicksTap(entryDetailsPage));
                epEntryTab1Layout.Children.Add(picksRemainingIcon);

                return epEntryTab1Layout;
            }

            static TapGestureRecognizer CreateViewPicksTap(object entryDetailsPage) {
                var tapGesture = new TapGestureRecognizer();
                // The page is the binding source, so the path is resolved against the page's
                // current BindingContext, not against the row.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ViewPicksCommand", source: entryDetailsPage));
                // With no source given, "." binds to the recognizer's inherited context, which is
                // the row item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                return tapGesture;
            }

            object FindResource(string key) {
                // Entries are checked in order and the first element holding the key wins, so
                // earlier entries take precedence; entries that are not visual elements are
                // skipped.
                foreach (object parent in parentValues) {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                        return value;
                }
                // Application resources are the last fallback and are skipped when there is no
                // current application.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                // Throwing here makes a missing key fail while the row is being built.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
