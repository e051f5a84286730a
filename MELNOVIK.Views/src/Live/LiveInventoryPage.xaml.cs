/*
 * Builds, in code, the cell template for one selectable outcome: a tappable two-row grid with a
 * short name on top and, below it, either a pulsing value or a frozen icon. All data comes through
 * template bindings on the Outcome object. Colours and visibility follow Outcome.IsSelected and
 * Outcome.IsActive through converters found by FindResource.
 */
namespace MELNOVIK.Views.Live;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;
using System.Runtime.CompilerServices;

public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
{
	private sealed partial class du
	{
		/// <summary>
		/// A new grid and new child controls are built on each call, so no controls are shared
		/// between template instances.
		/// </summary>
		internal object LoadDataTemplate()
		{
			var grid = new Grid
			{
				RowSpacing = 0d
			};
			// If the converter key is not found, FindResource returns null and the cast yields a
			// null converter, so the binding passes the raw boolean through.
			grid.SetBinding(VisualElement.BackgroundColorProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)FindResource("SelectionBackgroundColorConverter")));
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var tap = new TapGestureRecognizer();
			// Tapping anywhere in the cell runs the outcome's own toggle command; the page needs
			// no handler for it.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("Outcome.ToggleSelectedCommand"));
			grid.GestureRecognizers.Add(tap);

			var nameLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0d, 2d, 0d, 0d)
			};
			Grid.SetRow(nameLabel, 0);
			// A dynamic resource tracks later changes to the resource, unlike FindResource values,
			// which are read once when the template loads.
			nameLabel.SetDynamicResource(Label.FontSizeProperty, "FontSizeMicro");
			nameLabel.SetBinding(Label.TextProperty, new TemplateBinding("Outcome.ShortName"));
			nameLabel.SetBinding(Label.TextColorProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)FindResource("SelectionTextColorConverter")));
			grid.Children.Add(nameLabel);

			var oddsLabel = new PulseChangeLabel
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				FontAttributes = FontAttributes.Bold
			};
			Grid.SetRow(oddsLabel, 1);
			oddsLabel.SetBinding(PulseChangeLabel.ValueProperty, new TemplateBinding("Outcome.DisplayOdds"));
			// The value label and the frozen icon share row 1; IsActive shows one and the Not
			// converter hides the other, so only one is visible at a time.
			oddsLabel.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Outcome.IsActive"));
			oddsLabel.SetBinding(PulseChangeLabel.TextColorNormalProperty,
				new TemplateBinding("Outcome.IsSelected", converter: (IValueConverter)FindResource("SelectionTextColorConverter")));
			oddsLabel.SetDynamicResource(PulseChangeLabel.TextColorPulsedProperty, "ColorLineChangePulse");
			oddsLabel.FontFamily = "CustomBoldFont";
			grid.Children.Add(oddsLabel);

			var frozenIcon = new PathImage
			{
				HeightRequest = 16d,
				WidthRequest = 16d,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(frozenIcon, 1);
			frozenIcon.SetBinding(VisualElement.IsVisibleProperty,
				new TemplateBinding("Outcome.IsActive", converter: (IValueConverter)FindResource("Not")));
			frozenIcon.Path = (string)FindResource("IconPathFrozen");
			frozenIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForegroundSecondary");
			grid.Children.Add(frozenIcon);

			return grid;
		}

		/// <summary>
		/// Searches the parentValues elements in order and returns the first one whose own
		/// Resources has the key, skipping entries that are not VisualElements. Then it tries the
		/// current application's resources and returns null if the key is found nowhere.
		/// </summary>
		private object FindResource(string key)
		{
			if (parentValues != null)
			{
				foreach (var parent in parentValues)
				{
					if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
						return value;
				}
			}

			var application = Application.Current;
			if (application != null && application.Resources.TryGetValue(key, out var appValue))
				return appValue;

			return null;
		}
	}
}
