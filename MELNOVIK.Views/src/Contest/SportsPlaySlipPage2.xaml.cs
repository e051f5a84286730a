/*
 * Builds in code a view tree for one game on a sports play slip, with every binding path resolved
 * against the game object set as the tree's binding context. LoadDataTemplate lays out a heading,
 * a game line, one row of pick buttons for each of two selection pairs, and a tie-breaker entry
 * with its validation errors. It fetches converters, styles and sizes through
 * FindTemplateResource, so those keys must exist in page or application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Converters;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
	{
		/// <summary>
		/// Each call builds a new, separate tree, so it can serve as a template factory that
		/// creates one tree for each bound item.
		/// </summary>
		private object LoadDataTemplate()
		{
			var root = new StackLayout { Spacing = 0, Padding = new Thickness(8, 4, 8, 0) };
			var totalScoreEntry = new EntryEx();

			// The name scope is attached to this root, so "TotalScoreEntry" resolves only within
			// this tree and repeated calls do not collide on the name.
			var nameScope = new NameScope();
			NameScope.SetNameScope(root, nameScope);
			((INameScope)nameScope).RegisterName("TotalScoreEntry", totalScoreEntry);
			// StyleId falls back to the registered name only when nothing has set it already.
			if (totalScoreEntry.StyleId == null)
			{
				totalScoreEntry.StyleId = "TotalScoreEntry";
			}

			var headingLabel = new Label();
			headingLabel.SetBinding(Label.TextProperty, new Binding("Heading"));
			// The converter hides the heading label when Heading is null or empty, so no blank
			// line takes up space.
			headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindTemplateResource("IsNotNullOrEmpty")));
			headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
			// Unboxing a null to double throws, so "FontSizeMicro" must resolve here, unlike the
			// Style casts, which accept null.
			headingLabel.FontSize = (double)FindTemplateResource("FontSizeMicro");
			root.Children.Add(headingLabel);

			var gameTimeSpan = new Span();
			// The format keeps a trailing space, so a GameDt of 19:05 renders as "7:05 PM " and
			// runs straight into the visiting team name.
			gameTimeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
			var visitingTeamSpan = new Span();
			visitingTeamSpan.SetBinding(Span.TextProperty, new Binding("VTeam"));
			var atSpan = new Span { Text = " at " };
			var homeTeamSpan = new Span();
			homeTeamSpan.SetBinding(Span.TextProperty, new Binding("HTeam"));
			var gameText = new FormattedString();
			gameText.Spans.Add(gameTimeSpan);
			gameText.Spans.Add(visitingTeamSpan);
			gameText.Spans.Add(atSpan);
			gameText.Spans.Add(homeTeamSpan);
			root.Children.Add(new Label { FormattedText = gameText });

			// A game with a second pair (spread and total) gets a row of buttons for each.
			foreach (var pair in new[] { "SelectionPair1", "SelectionPair2" })
			{
				// The two star columns split the row equally, with the left item in column 0 and
				// the right item in column 1.
				var selectionGrid = new Grid { Margin = new Thickness(0), Padding = new Thickness(0), ColumnSpacing = 0 };
				selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				var leftStack = new VerticalStackLayout();
				Grid.SetColumn(leftStack, 0);
				var leftButton = new ButtonEx { Style = (Style)FindTemplateResource("SelectionButtonLeftStyle") };
				leftButton.SetBinding(Button.TextProperty, new Binding(pair + ".LeftItem.Description"));
				// Background and text colour both come from the item's pickSelectionType, while
				// the border comes from the pair-level MandatoryPickStatus that both buttons
				// share.
				leftButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding(pair + ".LeftItem.pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionBackgroundColorConverter")));
				leftButton.SetBinding(Button.TextColorProperty, new Binding(pair + ".LeftItem.pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionForegroundColorConverter")));
				leftButton.SetBinding(Button.BorderColorProperty, new Binding(pair + ".MandatoryPickStatus", converter: (IValueConverter)FindTemplateResource("MandatoryPickStatusColorConverter")));
				// A tap runs the item's own toggle command, so selection state lives in the bound
				// item rather than in this view.
				leftButton.SetBinding(Button.CommandProperty, new Binding(pair + ".LeftItem.ToggleSelectedCommand"));
				leftButton.LineBreakMode = LineBreakMode.WordWrap;
				leftStack.Children.Add(leftButton);
				selectionGrid.Children.Add(leftStack);

				var rightStack = new VerticalStackLayout();
				Grid.SetColumn(rightStack, 1);
				var rightButton = new ButtonEx { Style = (Style)FindTemplateResource("SelectionButtonRightStyle") };
				rightButton.SetBinding(Button.TextProperty, new Binding(pair + ".RightItem.Description"));
				rightButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding(pair + ".RightItem.pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionBackgroundColorConverter")));
				rightButton.SetBinding(Button.TextColorProperty, new Binding(pair + ".RightItem.pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionForegroundColorConverter")));
				rightButton.SetBinding(Button.BorderColorProperty, new Binding(pair + ".MandatoryPickStatus", converter: (IValueConverter)FindTemplateResource("MandatoryPickStatusColorConverter")));
				rightButton.SetBinding(Button.CommandProperty, new Binding(pair + ".RightItem.ToggleSelectedCommand"));
				rightButton.LineBreakMode = LineBreakMode.WordWrap;
				rightStack.Children.Add(rightButton);
				selectionGrid.Children.Add(rightStack);
				root.Children.Add(selectionGrid);
			}

			var tieBreakerLabel = new Label
			{
				Text = "Tie Breaker",
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				FontAttributes = FontAttributes.Bold,
				FontFamily = "CustomBoldFont"
			};
			root.Children.Add(tieBreakerLabel);

			root.Children.Add(new Label { Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary." });

			var errorStack = new ItemsStack();
			errorStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
			// The "Not" converter inverts IsValid, so the error list is shown only while the total
			// score is invalid.
			errorStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)FindTemplateResource("Not")));
			errorStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("TotalScoreEdit.Errors"));
			errorStack.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
			errorStack.Margin = new Thickness(0);
			root.Children.Add(errorStack);

			// The keyboard is produced by converting the invariant string "Numeric" through
			// KeyboardTypeConverter.
			totalScoreEntry.Keyboard = (Keyboard)new KeyboardTypeConverter().ConvertFromInvariantString("Numeric");
			totalScoreEntry.Placeholder = "Exact total score";
			// The TwoWay binding writes typed text back to TotalScoreEdit.Value, which drives the
			// IsValid and Errors bindings above.
			totalScoreEntry.SetBinding(Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
			totalScoreEntry.SetBinding(EntryEx.IsValidProperty, new Binding("TotalScoreEdit.IsValid"));
			totalScoreEntry.ReturnType = ReturnType.Done;
			root.Children.Add(totalScoreEntry);

			return root;
		}

		/// <summary>
		/// Page resources are checked before application resources, and null is returned when
		/// neither holds the key.
		/// </summary>
		private object FindTemplateResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			// The check on Application.Current keeps the lookup from dereferencing null when no
			// application is available.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}
			return null;
		}
	}
}
