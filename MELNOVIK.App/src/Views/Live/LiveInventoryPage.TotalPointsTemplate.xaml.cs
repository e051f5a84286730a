/*
 * Builds a control template that shows a small caption above a bold, centred value, both bound
 * through the templated control's Caption and Points properties, with colours and font size taken
 * from dynamic resources so they follow resource changes at runtime.
 */
using MELNOVIK.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
		static ControlTemplate CreateCaptionPointsTemplate()
		{
			// The factory lambda runs each time the template is applied, so every control gets its
			// own grid and labels.
			return new ControlTemplate(() =>
			{
				var grid = new Grid { RowSpacing = 0d };
				grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// The Auto row fits the caption, and the star row fills the remaining height,
				// where the value is centred.
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

				var label = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(0, 2, 0, 0)
				};
				Grid.SetRow(label, 0);
				label.SetDynamicResource(Label.FontSizeProperty, "FontSizeMicro");
				// TemplateBinding reads "Caption" from the templated parent, not from the
				// BindingContext.
				label.SetBinding(Label.TextProperty, new TemplateBinding("Caption"));
				grid.Children.Add(label);

				var pulseChangeLabel = new PulseChangeLabel
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					FontAttributes = FontAttributes.Bold
				};
				Grid.SetRow(pulseChangeLabel, 1);
				pulseChangeLabel.SetBinding(PulseChangeLabel.ValueProperty, new TemplateBinding("Points"));
				pulseChangeLabel.SetDynamicResource(PulseChangeLabel.TextColorNormalProperty, "ColorForeground");
				pulseChangeLabel.SetDynamicResource(PulseChangeLabel.TextColorPulsedProperty, "ColorLineChangePulse");
				pulseChangeLabel.FontFamily = "CustomBoldFont";
				grid.Children.Add(pulseChangeLabel);

				return grid;
			});
		}
	}
}
