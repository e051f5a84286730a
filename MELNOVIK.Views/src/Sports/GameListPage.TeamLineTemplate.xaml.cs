/*
 * Builds in code the visual row for one team line in the game list, with the team number and name
 * stacked on the left and a fixed-size odds button on the right. Every element binds to properties
 * of the row's binding context, so one tree serves whatever item the list assigns to it.
 */
namespace MELNOVIK.Views.Sports;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;

public partial class GameListPage : ContentPage, IPageLifetime
{
    private sealed partial class TeamLineTemplate
    {

        /// <summary>
        /// Each call returns a new, independent element tree.
        /// </summary>
        internal object LoadDataTemplate()
        {
            Grid grid = new Grid
            {
                Padding = new Thickness(3.0),
                RowSpacing = 1.0,
                ColumnSpacing = 0.0
            };
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The star column lets the text take the leftover width, while the auto column sizes
            // itself to the 68-wide button.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            StackLayout stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Spacing = 6.0
            };
            Grid.SetColumn(stackLayout, 0);

            Label label = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation
            };
            label.SetBinding(Label.TextProperty, "TeamNumber");
            stackLayout.Children.Add(label);

            // The -8 top margin cancels most of the stack's 6 spacing, pulling the name up against
            // the number.
            Label label2 = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0.0, -8.0, 0.0, 0.0)
            };
            label2.SetBinding(Label.TextProperty, "TeamName");
            stackLayout.Children.Add(label2);
            grid.Children.Add(stackLayout);

            LineButton lineButton = new LineButton();
            Grid.SetColumn(lineButton, 1);
            lineButton.SetDynamicResource(VisualElement.StyleProperty, "LineButtonStyle");
            lineButton.WidthRequest = 68.0;
            lineButton.HeightRequest = 44.0;
            // The button is hidden when HasOdds is false, leaving only the text.
            lineButton.SetBinding(VisualElement.IsVisibleProperty, "HasOdds");
            lineButton.SetBinding(LineButton.OddsProperty, "Odds");
            // The "." path passes the whole bound item, not one of its properties, as Game.
            lineButton.SetBinding(LineButton.GameProperty, new Binding("."));
            lineButton.SetBinding(LineButton.TntTeamNumProperty, "TeamNumber");
            lineButton.SetBinding(LineButton.IsSelectedProperty, "IsSelected");
            grid.Children.Add(lineButton);

            return grid;
        }
    }
}
