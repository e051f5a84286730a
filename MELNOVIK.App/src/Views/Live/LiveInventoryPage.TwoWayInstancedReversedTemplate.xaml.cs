/*
 * Builds the data template for one inventory row: a grid with a prop view and two odds-only
 * outcome views, each bound through template bindings to Prop on the templated parent, with the
 * second outcome shown first.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
        private DataTemplate CreatePropRowTemplate()
        {
            // The factory runs once for each row it creates, so every row gets its own grid and
            // child views.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 1.0,
                    Margin = new Thickness(0.0, 0.0, 0.0, 1.0)
                };
                // The children cover the cells, so this colour shows only in the one-unit column
                // spacing and acts as a divider between cells.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
                // The auto column takes its width from the prop view, and the two star columns
                // split the remaining width equally.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var propView = new PropView
                {
                    ControlTemplate = (ControlTemplate)FindStaticResource("InstanceTemplate")
                };
                Grid.SetColumn(propView, 0);
                // TemplateBinding resolves Prop against the templated parent, not against the
                // binding context.
                propView.SetBinding(PropView.PropProperty, new TemplateBinding("Prop"));
                grid.Children.Add(propView);

                var outcomeView = new OutcomeView
                {
                    ControlTemplate = (ControlTemplate)FindStaticResource("OddsOnlyOutcomeTemplate")
                };
                Grid.SetColumn(outcomeView, 1);
                // Outcome2 goes in column 1 and Outcome1 in column 2, so the outcomes appear in
                // reverse of their numbering.
                outcomeView.SetBinding(OutcomeView.OutcomeProperty, new TemplateBinding("Prop.Outcome2"));
                grid.Children.Add(outcomeView);

                var outcomeView1 = new OutcomeView
                {
                    ControlTemplate = (ControlTemplate)FindStaticResource("OddsOnlyOutcomeTemplate")
                };
                Grid.SetColumn(outcomeView1, 2);
                outcomeView1.SetBinding(OutcomeView.OutcomeProperty, new TemplateBinding("Prop.Outcome1"));
                grid.Children.Add(outcomeView1);

                return grid;
            });
        }
    }
}
