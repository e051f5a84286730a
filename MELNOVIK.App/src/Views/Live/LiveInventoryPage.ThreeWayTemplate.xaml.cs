/*
 * Builds the row template for items with three outcomes: each row is a grid of three equal-width
 * columns, and each column gets an OutcomeView that uses the odds-only control template and is
 * bound to one of the paths Prop.Outcome1 to Prop.Outcome3.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using EVROLIN.Model;
using GalaSoft.MvvmLight.Messaging;
using Permissions = Xamarin.Essentials.Permissions;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {

        private DataTemplate CreateThreeOutcomesTemplate()
        {
            // The factory runs for each realized item, so every row gets its own grid and views.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 1,
                    Margin = new Thickness(0, 0, 0, 1),
                };
                // The 1-unit column spacing and bottom margin let this background show through as
                // divider lines.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                AddOutcomeView(grid, 0, "Prop.Outcome1");
                AddOutcomeView(grid, 1, "Prop.Outcome2");
                AddOutcomeView(grid, 2, "Prop.Outcome3");

                return grid;
            });
        }

        private void AddOutcomeView(Grid grid, int column, string outcomePath)
        {
            var outcomeView = new OutcomeView();
            Grid.SetColumn(outcomeView, column);
            // The as cast yields null if the resource is not a ControlTemplate.
            outcomeView.ControlTemplate = FindStaticResource("OddsOnlyOutcomeTemplate") as ControlTemplate;
            // TemplateBinding resolves the path against the templated parent rather than the
            // view's own binding context.
            outcomeView.SetBinding(OutcomeView.OutcomeProperty, new TemplateBinding(outcomePath));
            grid.Children.Add(outcomeView);
        }
        
    }
}
