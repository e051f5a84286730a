/*
 * Builds, in code, the visual tree for one point-spread outcome cell. Every value comes through
 * TemplateBinding paths under "Outcome", so the view only resolves inside a templated parent that
 * exposes that object. A two-row grid shows the short name on top. The lower row holds both the
 * points-and-odds pair and a frozen icon, whose visibility hangs on the same IsActive value.
 * Tapping the cell runs the outcome's toggle command, and IsSelected drives background and text
 * colours through looked-up converters.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels.Live;
using EVROLIN.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        private View CreateOutcomeTemplateContent()
        {
            var cell = new Grid { RowSpacing = 0d };
            cell.SetBinding(VisualElement.BackgroundColorProperty,
                new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)LookupResource("SelectionBackgroundColorConverter")));
            // The auto row sizes to the name label. The star row takes the remaining height, and
            // both the values panel and the frozen icon are placed in it, on top of each other.
            cell.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cell.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // The recognizer is attached to the whole grid, so a tap on any child toggles
            // selection.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("Outcome.ToggleSelectedCommand"));
            cell.GestureRecognizers.Add(tap);

            var nameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0d, 2d, 0d, 0d)
            };
            Grid.SetRow(nameLabel, 0);
            nameLabel.SetDynamicResource(Label.FontSizeProperty, "FontSizeMicro");
            nameLabel.SetBinding(Label.TextProperty, new TemplateBinding("Outcome.ShortName"));
            nameLabel.SetBinding(Label.TextColorProperty,
                new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)LookupResource("SelectionTextColorConverter")));
            cell.Children.Add(nameLabel);

            var valuesPanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };
            Grid.SetRow(valuesPanel, 1);
            valuesPanel.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Outcome.IsActive"));

            valuesPanel.Children.Add(CreatePulseLabel("Outcome.DisplayPoints"));
            valuesPanel.Children.Add(CreatePulseLabel("Outcome.DisplayOdds"));
            cell.Children.Add(valuesPanel);

            var frozenIcon = new PathImage
            {
                HeightRequest = 16d,
                WidthRequest = 16d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(frozenIcon, 1);
            // This uses the same IsActive source as the values panel, passed through the converter
            // resource named Not.
            frozenIcon.SetBinding(VisualElement.IsVisibleProperty,
                new TemplateBinding("Outcome.IsActive", converter: (IValueConverter)LookupResource("Not")));
            // Path is assigned once from the resource, so it won't follow later resource changes,
            // unlike the fill colour set as a dynamic resource below.
            frozenIcon.Path = (string)LookupResource("IconPathFrozen");
            frozenIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForegroundSecondary");
            cell.Children.Add(frozenIcon);

            return cell;
        }

        /// <summary>
        /// Both value labels come from here, so they share styling, selection-driven normal colour
        /// and pulse colour, and differ only in their value path.
        /// </summary>
        private PulseChangeLabel CreatePulseLabel(string valuePath)
        {
            var label = new PulseChangeLabel
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            label.SetBinding(PulseChangeLabel.ValueProperty, new TemplateBinding(valuePath));
            label.SetBinding(PulseChangeLabel.TextColorNormalProperty,
                new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)LookupResource("SelectionTextColorConverter")));
            label.SetDynamicResource(PulseChangeLabel.TextColorPulsedProperty, "ColorLineChangePulse");
            return label;
        }
    }
}
