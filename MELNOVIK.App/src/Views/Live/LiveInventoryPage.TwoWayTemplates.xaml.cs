/*
 * Builds the control templates for a two-cell outcome row, in normal order and swapped. Each
 * template makes a grid with two equal columns and an odds-only OutcomeView in each cell, bound
 * through the templated control's Prop.
 */
using MELNOVIK.ViewModels.Live;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
        private ControlTemplate CreateOutcomesTemplate()
        {
            // The factory runs each time the template is applied, so every control gets its own
            // grid.
            return new ControlTemplate(() => CreateOutcomesGrid("Prop.Outcome1", "Prop.Outcome2"));
        }

        private ControlTemplate CreateSwappedOutcomesTemplate()
        {
            // The only change is that Outcome2 goes in column 0 and Outcome1 in column 1.
            return new ControlTemplate(() => CreateOutcomesGrid("Prop.Outcome2", "Prop.Outcome1"));
        }

        private Grid CreateOutcomesGrid(string leftOutcomePath, string rightOutcomePath)
        {
            var grid = new Grid
            {
                ColumnSpacing = 1d,
                Margin = new Thickness(0d, 0d, 0d, 1d)
            };
            // The 1-unit column spacing leaves this background visible as a divider line between
            // the two cells.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(CreateOutcomeView(leftOutcomePath, 0));
            grid.Children.Add(CreateOutcomeView(rightOutcomePath, 1));

            return grid;
        }

        private OutcomeView CreateOutcomeView(string outcomePath, int column)
        {
            var outcomeView = new OutcomeView();
            Grid.SetColumn(outcomeView, column);
            outcomeView.ControlTemplate = (ControlTemplate)FindStaticResource("OddsOnlyOutcomeTemplate");
            // TemplateBinding resolves the path against the control the template is applied to,
            // not the view's own BindingContext.
            outcomeView.SetBinding(OutcomeView.OutcomeProperty, new TemplateBinding(outcomePath));
            return outcomeView;
        }
    }
}
