/*
 * Builds in code a data template for a three-column row: a total-points cell followed by two
 * outcome cells, each bound to a member of the templated parent's Prop. Control templates for the
 * cells are looked up by key, first in the page's resources and then in the application's, and a
 * missing key throws.
 */
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;

namespace MELNOVIK.Views.Live;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LiveInventoryPage : BaseContentPage, IPageLifetime {

    public LiveInventoryPage() {
        InitializeComponent();
    }

    private DataTemplate CreatePointsOutcomesTemplate() {
        // The lambda runs once per instantiated item, so each row gets fresh views, and a missing
        // resource key only throws when a row is built.
        return new DataTemplate(() => {
            var grid = new Grid {
                ColumnSpacing = 1,
                Margin = new Thickness(0, 0, 0, 1),
                ColumnDefinitions = {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                }
            };
            // The one-unit column spacing lets this background show between the cells as thin
            // separators; the dynamic resource keeps it in step with theme changes.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");

            var totalPoints = new TotalPointsView {
                ControlTemplate = (ControlTemplate)FindResource("TotalPointsTemplate")
            };
            // The binding source is the templated parent, so paths resolve against the control
            // applying this template rather than the item's binding context.
            totalPoints.SetBinding(TotalPointsView.PointsProperty,
                new Binding("Prop.Points", source: RelativeBindingSource.TemplatedParent));
            totalPoints.SetBinding(TotalPointsView.CaptionProperty,
                new Binding("Prop.PointsShortName", source: RelativeBindingSource.TemplatedParent));
            grid.Add(totalPoints, 0);

            var outcome1 = new OutcomeView {
                ControlTemplate = (ControlTemplate)FindResource("OddsOnlyOutcomeTemplate")
            };
            outcome1.SetBinding(OutcomeView.OutcomeProperty,
                new Binding("Prop.Outcome1", source: RelativeBindingSource.TemplatedParent));
            grid.Add(outcome1, 1);

            var outcome2 = new OutcomeView {
                ControlTemplate = (ControlTemplate)FindResource("OddsOnlyOutcomeTemplate")
            };
            outcome2.SetBinding(OutcomeView.OutcomeProperty,
                new Binding("Prop.Outcome2", source: RelativeBindingSource.TemplatedParent));
            grid.Add(outcome2, 2);

            return grid;
        });
    }

    /// <summary>
    /// A key in the page's resources takes priority over the same key in the application's; if
    /// Application.Current is null, only the page's resources are searched.
    /// </summary>
    private object FindResource(string key) {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
