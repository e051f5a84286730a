/*
 * Builds in code a two-row grid template for one betting outcome, with its short name above its
 * odds and a frozen icon in the same cell as the odds. Every binding is a TemplateBinding on a
 * path under Outcome, so the grid only works inside a control template whose templated parent
 * exposes an Outcome property. Tapping anywhere on the grid runs the outcome's toggle command. Its
 * selection state sets the background and text colours through converters looked up as static
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Live {
	/// <summary>
	/// LiveInventoryPage provides the live betting inventory display.
	/// </summary>
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime {
		Grid CreateOutcomeTemplate() {
			// With zero row spacing, the name's 2-unit top margin is the only gap above the odds.
			var grid = new Grid { RowSpacing = 0 };
			grid.SetBinding(VisualElement.BackgroundColorProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)GetStaticResource("SelectionBackgroundColorConverter")));
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// The Auto row fits the name, and the star row takes the rest of the height, so the
			// odds and icon center in what remains.
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			var tapGesture = new TapGestureRecognizer();
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("Outcome.ToggleSelectedCommand"));
			grid.GestureRecognizers.Add(tapGesture);

			var nameLabel = new Label {
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 2, 0, 0)
			};
			Grid.SetRow(nameLabel, 0);
			nameLabel.SetDynamicResource(Label.FontSizeProperty, "FontSizeMicro");
			nameLabel.SetBinding(Label.TextProperty, new TemplateBinding("Outcome.ShortName"));
			nameLabel.SetBinding(Label.TextColorProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)GetStaticResource("SelectionTextColorConverter")));
			grid.Children.Add(nameLabel);

			var oddsLabel = new PulseChangeLabel {
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};
			// The odds label and the frozen icon overlap in row 1, and the IsActive bindings
			// decide which one shows.
			Grid.SetRow(oddsLabel, 1);
			oddsLabel.SetBinding(PulseChangeLabel.ValueProperty, new TemplateBinding("Outcome.DisplayOdds"));
			oddsLabel.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Outcome.IsActive"));
			oddsLabel.SetBinding(PulseChangeLabel.TextColorNormalProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)GetStaticResource("SelectionTextColorConverter")));
			// As a dynamic resource, the pulse colour follows resource changes at runtime.
			oddsLabel.SetDynamicResource(PulseChangeLabel.TextColorPulsedProperty, "ColorLineChangePulse");
			oddsLabel.FontFamily = "CustomBoldFont";
			grid.Children.Add(oddsLabel);

			var frozenIcon = new PathImage {
				HeightRequest = 16,
				WidthRequest = 16,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(frozenIcon, 1);
			frozenIcon.SetBinding(VisualElement.IsVisibleProperty,
				new TemplateBinding("Outcome.IsActive", converter: (IValueConverter)GetStaticResource("Not")));
			// The icon path is set once rather than bound, so every outcome uses the same icon.
			frozenIcon.Path = (string)GetStaticResource("IconPathFrozen");
			frozenIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForegroundSecondary");
			grid.Children.Add(frozenIcon);

			return grid;
		}
	}
}
