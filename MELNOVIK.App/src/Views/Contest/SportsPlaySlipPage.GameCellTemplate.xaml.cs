/*
 * Builds, in code, the list view cell shown for each game on the sports play slip: a heading, a
 * line with the game time and the visiting and home teams, and a stack of selection pairs. Each
 * cell binds to properties of the game it displays. The nested pair template is given the same
 * page reference, so its lookups reach the same resources. Resources are looked up on the page
 * first, then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataControls.ListView;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
    {
        private sealed partial class GameCellTemplate
        {
            /// <summary>
            /// Page whose resources are searched first by FindResource; set it before
            /// LoadDataTemplate runs, because it is also handed to each pair template.
            /// </summary>
            internal SportsPlaySlipPage root;

            internal object LoadDataTemplate()
            {
                var cell = new ListViewTemplateCell();

                var content = new StackLayout
                {
                    Spacing = 0d,
                    Padding = new Thickness(8d, 4d, 8d, 0d)
                };

                var heading = new Label();
                heading.SetBinding(Label.TextProperty, "Heading");
                // The heading is hidden when Heading is null or empty, using the converter stored
                // under the key IsNotNullOrEmpty.
                heading.SetBinding(VisualElement.IsVisibleProperty, "Heading",
                    converter: (IValueConverter)FindResource("IsNotNullOrEmpty"));
                heading.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                heading.FontSize = (double)FindResource("FontSizeMicro");
                content.Children.Add(heading);

                var gameLine = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0d, 0d, 0d, 6d)
                };

                var gameTime = new Label();
                // Shows hour and minutes with AM or PM, e.g. 7:05 PM; the colon is escaped so a
                // literal colon is printed rather than the culture's time separator.
                gameTime.SetBinding(Label.TextProperty, "GameDt", stringFormat: "{0:h\\:mm tt}");
                gameLine.Children.Add(gameTime);

                var visitingTeam = new Label();
                visitingTeam.SetBinding(Label.TextProperty, "VTeam");
                gameLine.Children.Add(visitingTeam);

                var separator = new Label { Text = "at" };
                gameLine.Children.Add(separator);

                var homeTeam = new Label();
                homeTeam.SetBinding(Label.TextProperty, "HTeam");
                gameLine.Children.Add(homeTeam);

                content.Children.Add(gameLine);

                var selectionPairs = new ItemsStack();
                selectionPairs.SetBinding(ItemsStack.ItemsSourceProperty, "SelectionPairs");
                selectionPairs.SetValue(StackLayout.SpacingProperty, 0d);
                // Each cell builds its own pair template, sharing this template's page reference.
                var pairTemplate = new SelectionPairTemplate { root = root };
                // DataTemplate calls LoadDataTemplate each time a pair view is created.
                selectionPairs.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(pairTemplate.LoadDataTemplate));
                content.Children.Add(selectionPairs);

                cell.View = content;
                return cell;
            }

            private object FindResource(string key)
            {
                object value;
                // Page resources win over application resources with the same key; if neither
                // holds the key, null is returned.
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out value))
                    return value;
                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                return null;
            }

            internal sealed partial class SelectionPairTemplate
            {
                internal SportsPlaySlipPage root;
            }
        }
    }
}
