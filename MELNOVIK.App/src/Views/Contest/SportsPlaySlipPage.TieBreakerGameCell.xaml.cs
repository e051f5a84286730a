/*
 * Builds, in code, the list view cell for one game on the tie-breaker slip. The cell shows a
 * heading, the game time and teams, the game's selection pairs, and a numeric entry for predicting
 * the total score, with its validation errors shown above it. Every bound control reads from the
 * cell's binding context by property path, so the row's item must expose Heading, GameDt, VTeam,
 * HTeam, SelectionPairs and TotalScoreEdit. Converters and sizes are looked up by key, first in
 * the page's resources and then in the application's.
 */
using SL.Common;
using MELNOVIK.ViewModels;
using MELNOVIK.Common;
using MELNOVIK.ViewModels.Contests;
using SL.ViewModels;
using SL.Models;
using SL.Models.OnRamps;
using MELNOVIK.ServiceModel;
using SL.ServiceModel.OnRamps;
using SL.ServiceModel;

using Xamarin.Forms.Xaml;
using Xamarin;
using Xamarin.Forms;
using SL.Models.Core;
using MELNOVIK.Models.Core;
using SL.ViewModels.Core;
using SL.Models.Places;
using SL.Models.Places.Minimal;
using SL.Models.Users;
using SL.Models.Media;
using SL.Models.Culture;
using PELNEREN.MVVM.View;
using SL.ServiceModel.Places;
using SL.Common.Models;
using PELNEREN.MVVM.ViewModel;
using SL.Layouts_Forms;
using Telerik.XamarinForms.DataControls.ListView;
using MELNOVIK.Controls;
namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
	{
		private ListViewTemplateCell CreateGameCell()
		{
			var cell = new ListViewTemplateCell();
			// Each call creates a fresh name scope attached to this cell, so registering
			// "TotalScoreEntry" below stays unique per cell even when many cells are created.
			var nameScope = new Xamarin.Forms.Internals.NameScope();
			Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);

			var totalScoreEntry = new EntryEx();
			((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("TotalScoreEntry", totalScoreEntry);
			// StyleId is set to the registered name only when nothing has set it already.
			if (totalScoreEntry.StyleId == null)
			{
				totalScoreEntry.StyleId = "TotalScoreEntry";
			}

			var content = new StackLayout
			{
				Spacing = 0d,
				Padding = new Thickness(8d, 4d, 8d, 0d)
			};

			var headingLabel = new Label();
			headingLabel.SetBinding(Label.TextProperty, "Heading");
			// The heading label is hidden when Heading is null or empty, using the converter
			// stored under "IsNotNullOrEmpty".
			headingLabel.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("Heading", converter: (IValueConverter)LookupStaticResource("IsNotNullOrEmpty")));
			headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			headingLabel.FontSize = (double)LookupStaticResource("FontSizeMicro");
			content.Children.Add(headingLabel);

			var gameRow = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness(0d, 0d, 0d, 6d)
			};

			var gameTimeLabel = new Label();
			// The backslash escapes the colon in the custom date format, so a GameDt of 19:05
			// shows as "7:05 PM" under an English culture.
			gameTimeLabel.SetBinding(Label.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt}"));
			gameRow.Children.Add(gameTimeLabel);

			var visitingTeamLabel = new Label();
			visitingTeamLabel.SetBinding(Label.TextProperty, "VTeam");
			gameRow.Children.Add(visitingTeamLabel);

			gameRow.Children.Add(new Label { Text = "at" });

			var homeTeamLabel = new Label();
			homeTeamLabel.SetBinding(Label.TextProperty, "HTeam");
			gameRow.Children.Add(homeTeamLabel);

			content.Children.Add(gameRow);

			var selectionPairsStack = new ItemsStack();
			selectionPairsStack.SetBinding(ItemsStack.ItemsSourceProperty, "SelectionPairs");
			selectionPairsStack.SetValue(StackLayout.SpacingProperty, 0d);
			// Each item of SelectionPairs is given a view built by CreateSelectionPairView through
			// this data template.
			selectionPairsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(CreateSelectionPairView));
			content.Children.Add(selectionPairsStack);

			var tieBreakerLabel = new Label
			{
				Text = "Tie Breaker",
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				FontAttributes = FontAttributes.Bold
			};
			content.Children.Add(tieBreakerLabel);

			content.Children.Add(new Label
			{
				Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary."
			});

			var totalScoreErrorsStack = new ItemsStack();
			totalScoreErrorsStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
			// The error list is shown only while TotalScoreEdit.IsValid is false, which the "Not"
			// converter inverts.
			totalScoreErrorsStack.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)LookupStaticResource("Not")));
			totalScoreErrorsStack.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
			totalScoreErrorsStack.SetValue(View.MarginProperty, new Thickness(0d));
			totalScoreErrorsStack.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
			content.Children.Add(totalScoreErrorsStack);

			totalScoreEntry.Keyboard = Keyboard.Numeric;
			totalScoreEntry.Placeholder = "Exact total score";
			// Two-way binding writes the typed text back into TotalScoreEdit.Value. The IsValid
			// binding on the next line lets the entry reflect the same validation state that
			// drives the error list.
			totalScoreEntry.SetBinding(Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
			totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
			totalScoreEntry.ReturnType = ReturnType.Done;
			content.Children.Add(totalScoreEntry);

			cell.View = content;
			return cell;
		}

		/// <summary>
		/// Checks the page's own resource dictionary first and then falls back to the
		/// application's. A key missing from both makes the application dictionary's indexer throw.
		/// </summary>
		private object LookupStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			return Application.Current.Resources[key];
		}
	}
}
