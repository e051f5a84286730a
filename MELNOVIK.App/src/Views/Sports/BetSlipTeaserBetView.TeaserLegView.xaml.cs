/*
 * Builds one teaser leg row in code, with every binding resolved against the leg's own binding
 * context (GameDt, Team, IsSelected and the rest). A grid pairs the leg's text with a selection
 * switch, and below it come a list of selection errors and a separator line. Colours are set as
 * dynamic resources and follow later theme changes. Font sizes and converters are read once
 * through FindResource, so they must exist when the view is built.
 */
using System;

using MELNOVIK.Controls;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports {
	/// <summary>
	/// Displays a teaser bet at bet sip.
	/// </summary>
	public partial class BetSlipTeaserBetView : ContentView {

		/// <summary>
		/// Builds the view shown for one leg of the teaser.
		/// </summary>
		private View CreateTeaserLegView() {
			// The outer stack binds to the leg's IsVisible, so hiding a leg also collapses its
			// error list and separator.
			var legLayout = new StackLayout { Spacing = 0 };
			legLayout.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");

			var legContainer = new ContentView { Padding = new Thickness(6, 0) };

			// Column 0 takes the remaining width for text, while columns 1 and 2 size to their
			// content; column 1 gets no child here and stays empty.
			var legGrid = new Grid { ColumnSpacing = 0 };
			legGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			legGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			legGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var infoLayout = new StackLayout { Spacing = 0 };
			Grid.SetColumn(infoLayout, 0);

			var gameLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

			var dateLabel = new Label();
			// The month is abbreviated by the current culture, so for example March 5 shows as
			// "Mar-5".
			dateLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM-d}"));
			dateLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			// FontSize is read once, so later changes to the resource do not reach the label, and
			// the cast throws if the resource is not a double.
			dateLabel.FontSize = (double)FindResource("FontSizeMicro");
			gameLayout.Children.Add(dateLabel);

			var leagueLabel = new Label();
			leagueLabel.SetBinding(Label.TextProperty, new Binding("League", stringFormat: "{0:MMM-d}"));
			leagueLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			leagueLabel.FontSize = (double)FindResource("FontSizeMicro");
			gameLayout.Children.Add(leagueLabel);

			infoLayout.Children.Add(gameLayout);

			var headingLabel = new Label();
			headingLabel.SetBinding(Label.TextProperty, "Heading");
			// Hides the heading when it is null or empty, so no blank line takes up space.
			headingLabel.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			headingLabel.FontSize = (double)FindResource("FontSizeMicro");
			infoLayout.Children.Add(headingLabel);

			var teamLabel = new Label {
				FontAttributes = FontAttributes.Bold,
				FontFamily = "CustomBoldFont"
			};
			var teamText = new FormattedString();
			var teamSpan = new Span();
			teamSpan.SetBinding(Span.TextProperty, "Team");
			teamText.Spans.Add(teamSpan);
			var lineSpan = new Span();
			// The leading space in the format separates the line from the team, so "Lakers" and
			// "+6.5" render as "Lakers +6.5".
			lineSpan.SetBinding(Span.TextProperty, new Binding("TeaserLine", BindingMode.OneWay, stringFormat: " {0}"));
			teamText.Spans.Add(lineSpan);
			teamLabel.FormattedText = teamText;
			infoLayout.Children.Add(teamLabel);

			var explanationLabel = new Label();
			explanationLabel.SetBinding(Label.TextProperty, "TeaserAdjustmentExplanation");
			explanationLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			explanationLabel.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("TeaserAdjustmentExplanation", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
			infoLayout.Children.Add(explanationLabel);

			legGrid.Children.Add(infoLayout);

			// Start alignment keeps the switch level with the first text line when the info column
			// grows taller.
			var selectSwitch = new CustomSwitch { VerticalOptions = LayoutOptions.Start };
			Grid.SetColumn(selectSwitch, 2);
			// The Not converter hides the switch once the leg is sold, and IsToggled writes user
			// changes back to IsSelected.
			selectSwitch.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("IsSold", converter: (IValueConverter)FindResource("Not")));
			selectSwitch.SetBinding(Switch.IsToggledProperty, "IsSelected");
			selectSwitch.SetDynamicResource(CustomSwitch.ToggledColorProperty, "ColorAccent");
			// Only iOS gets a 6-unit left gap between the switch and the text.
			selectSwitch.Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(6, 0, 0, 0) : new Thickness(0);
			legGrid.Children.Add(selectSwitch);

			legContainer.Content = legGrid;
			legLayout.Children.Add(legContainer);

			var errorsStack = new ItemsStack();
			// Visibility depends only on SelectionErrors being non-null, not on how many errors it
			// holds.
			errorsStack.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("SelectionErrors", converter: (IValueConverter)FindResource("IsNotNull")));
			errorsStack.SetBinding(ItemsStack.ItemsSourceProperty, "SelectionErrors");
			errorsStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
			errorsStack.SetValue(StackLayout.SpacingProperty, 0d);
			errorsStack.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(8, 2, 8, 4));
			// Each error item is rendered by CreateSelectionErrorView.
			errorsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(CreateSelectionErrorView));
			legLayout.Children.Add(errorsStack);

			var separator = new BoxView { HeightRequest = 1 };
			separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
			separator.Margin = new Thickness(0, 4, 0, 0);
			legLayout.Children.Add(separator);

			return legLayout;
		}

		/// <summary>
		/// Looks a resource up in this view first, then in the application.
		/// </summary>
		private object FindResource(string key) {
			// This view's own dictionary is checked first; otherwise the key is read from the
			// application resources.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
