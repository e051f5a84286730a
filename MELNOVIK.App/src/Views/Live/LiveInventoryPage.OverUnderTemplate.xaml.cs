/*
 * Builds a control template for a three-column row: a points total, then two odds-only outcomes,
 * all bound to the templated view's Prop. The templates for the child views are looked up by key,
 * first in the page's resources and then in the application's. The one-unit column spacing leaves
 * gaps where the grid's ColorSeparator background shows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        ControlTemplate CreatePointsOutcomesTemplate ()
        {
            // The factory runs each time the template is applied, so every templated view gets its
            // own grid, child views and resource lookups.
            return new ControlTemplate (() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 1,
                    Margin = new Thickness (0, 0, 0, 1),
                };
                // A dynamic resource keeps the background in step if ColorSeparator is replaced at
                // runtime.
                grid.SetDynamicResource (VisualElement.BackgroundColorProperty, "ColorSeparator");
                grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

                var totalPoints = new TotalPointsView
                {
                    ControlTemplate = (ControlTemplate)FindTemplateResource ("TotalPointsTemplate"),
                };
                // TemplateBinding paths start at the view this template is applied to, so that
                // view must expose Prop with these members.
                totalPoints.SetBinding (TotalPointsView.PointsProperty, new TemplateBinding ("Prop.Points"));
                totalPoints.SetBinding (TotalPointsView.CaptionProperty, new TemplateBinding ("Prop.PointsShortName"));
                Grid.SetColumn (totalPoints, 0);
                grid.Children.Add (totalPoints);

                var outcome1 = new OutcomeView
                {
                    ControlTemplate = (ControlTemplate)FindTemplateResource ("OddsOnlyOutcomeTemplate"),
                };
                outcome1.SetBinding (OutcomeView.OutcomeProperty, new TemplateBinding ("Prop.Outcome1"));
                Grid.SetColumn (outcome1, 1);
                grid.Children.Add (outcome1);

                var outcome2 = new OutcomeView
                {
                    ControlTemplate = (ControlTemplate)FindTemplateResource ("OddsOnlyOutcomeTemplate"),
                };
                outcome2.SetBinding (OutcomeView.OutcomeProperty, new TemplateBinding ("Prop.Outcome2"));
                Grid.SetColumn (outcome2, 2);
                grid.Children.Add (outcome2);

                return grid;
            });
        }

        object FindTemplateResource (string key)
        {
            // Page resources are checked first, so a page-level key overrides the application
            // entry of the same name.
            if (Resources != null && Resources.TryGetValue (key, out var value))
                return value;

            // A key missing from both dictionaries is not caught here and surfaces from this
            // indexer.
            return Application.Current.Resources[key];
        }
    }
}
