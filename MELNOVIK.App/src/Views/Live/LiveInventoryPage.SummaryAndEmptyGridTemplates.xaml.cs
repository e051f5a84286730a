/*
 * Nested template classes build this page's Xamarin.Forms views in code rather than markup. The
 * summary template returns a two-row grid with a small caption above a bold value, both bound to
 * Prop on the templated parent. The empty template returns a bare Grid with no content.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
		private sealed class PropertySummaryTemplate
		{
			internal object[] parentValues;

			internal LiveInventoryPage root;

			public PropertySummaryTemplate()
			{
			}

			internal object LoadDataTemplate()
			{
				Grid grid = new Grid
				{
					RowSpacing = 0
				};
				// A dynamic resource lets the background follow later changes to the
				// ColorBackground resource.
				grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// The caption row sizes to its text and the star row takes the leftover height, so
				// the value centers in that space.
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

				Label captionLabel = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(6, 2, 6, 0)
				};
				Grid.SetRow(captionLabel, 0);
				captionLabel.SetDynamicResource(Label.FontSizeProperty, "FontSizeMicro");
				// TemplateBinding resolves against the templated parent, so the hosting control
				// must expose Prop.
				captionLabel.SetBinding(Label.TextProperty, new TemplateBinding("Prop.InstanceShortCaption"));
				grid.Children.Add(captionLabel);

				Label valueLabel = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(6, 0, 6, 0),
					FontAttributes = FontAttributes.Bold
				};
				Grid.SetRow(valueLabel, 1);
				valueLabel.SetBinding(Label.TextProperty, new TemplateBinding("Prop.InstanceShortValue"));
				// The font family is set directly here, while the caption's size comes from a
				// resource.
				valueLabel.FontFamily = "CustomBoldFont";
				grid.Children.Add(valueLabel);

				return grid;
			}
		}

		private sealed class EmptyGridTemplate
		{
			internal object[] parentValues;

			internal LiveInventoryPage root;

			public EmptyGridTemplate()
			{
			}

			internal object LoadDataTemplate()
			{
				// Each call returns a new, childless Grid.
				return new Grid();
			}
		}

		private sealed partial class AdditionalTemplate
		{
			internal object[] parentValues;

			internal LiveInventoryPage root;

			public AdditionalTemplate()
			{
			}
		}
	}
}
