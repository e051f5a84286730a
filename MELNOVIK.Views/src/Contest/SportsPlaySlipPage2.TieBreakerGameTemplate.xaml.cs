/*
 * Builds, in code, the item template for a tie-breaker game row. Each row shows an optional
 * heading, a time-and-teams line, two pairs of left/right pick buttons, tie-breaker text, a list
 * of validation errors and a numeric total-score entry. Every value comes from bindings on the
 * item's binding context. Styles and converters are looked up when each row is created.
 */
using MELNOVIK.ViewModels.Contests;
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using MELNOVIK.ViewModels;
using MELNOVIK.Controls;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using MELNOVIK.Handlers;
using MELNOVIK.Model;
using PELNEREN.MVVM.Core;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
	{
		/// <summary>
		/// The factory lambda runs each time the template is inflated, so every row gets its own
		/// fresh view tree and name scope.
		/// </summary>
		private DataTemplate CreateTieBreakerGameTemplate()
		{
			return new DataTemplate(() =>
			{
				// Page resources are checked before application resources, so a page key overrides
				// an application key of the same name. A missing key throws when the row is built,
				// not when it is shown.
				object FindTemplateResource(string key)
				{
					if (Resources != null && Resources.TryGetValue(key, out var value))
						return value;
					if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
						return value;
					throw new KeyNotFoundException($"StaticResource not found for key {key}");
				}

				// Paths are composed per pair and side, e.g.
				// "SelectionPair1.LeftItem.Description". The border colour binds to the pair's
				// MandatoryPickStatus, so both buttons in a pair share it.
				View CreateSelectionColumn(string pair, string side, string styleKey, int column)
				{
					var button = new ButtonEx
					{
						Style = (Style)FindTemplateResource(styleKey)
					};
					button.SetBinding(Button.TextProperty, $"{pair}.{side}.Description");
					button.SetBinding(VisualElement.BackgroundColorProperty, new Binding($"{pair}.{side}.pickSelectionType",
						converter: (IValueConverter)FindTemplateResource("SelectionBackgroundColorConverter")));
					button.SetBinding(Button.TextColorProperty, new Binding($"{pair}.{side}.pickSelectionType",
						converter: (IValueConverter)FindTemplateResource("SelectionForegroundColorConverter")));
					button.SetBinding(Button.BorderColorProperty, new Binding($"{pair}.MandatoryPickStatus",
						converter: (IValueConverter)FindTemplateResource("MandatoryPickStatusColorConverter")));
					button.SetBinding(Button.CommandProperty, $"{pair}.{side}.ToggleSelectedCommand");
					button.LineBreakMode = LineBreakMode.WordWrap;

					var stack = new VerticalStackLayout();
					Grid.SetColumn(stack, column);
					stack.Children.Add(button);
					return stack;
				}

				// Two star columns with zero spacing split the width evenly between the left and
				// right buttons, with no gap between them.
				Grid CreateSelectionPairGrid(string pair)
				{
					var grid = new Grid
					{
						Margin = 0,
						Padding = 0,
						ColumnSpacing = 0,
						ColumnDefinitions =
						{
							new ColumnDefinition(GridLength.Star),
							new ColumnDefinition(GridLength.Star)
						}
					};
					grid.Children.Add(CreateSelectionColumn(pair, "LeftItem", "SelectionButtonLeftStyle", 0));
					grid.Children.Add(CreateSelectionColumn(pair, "RightItem", "SelectionButtonRightStyle", 1));
					return grid;
				}

				var layout = new StackLayout
				{
					Spacing = 0,
					Padding = new Thickness(8, 4, 8, 0)
				};
				// A separate name scope per row lets each row register "TotalScoreEntry" without
				// colliding with other rows.
				var nameScope = new NameScope();
				NameScope.SetNameScope(layout, nameScope);

				var headingLabel = new Label();
				headingLabel.SetBinding(Label.TextProperty, "Heading");
				headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading",
					converter: (IValueConverter)FindTemplateResource("IsNotNullOrEmpty")));
				headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
				headingLabel.FontSize = (double)FindTemplateResource("FontSizeMicro");
				layout.Children.Add(headingLabel);

				var timeSpan = new Span();
				// The backslash makes the colon literal. A time of 19:05 renders as "7:05 PM ",
				// and the trailing space separates it from the visitor team name.
				timeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
				var visitorSpan = new Span();
				visitorSpan.SetBinding(Span.TextProperty, "VTeam");
				var atSpan = new Span { Text = " at " };
				var homeSpan = new Span();
				homeSpan.SetBinding(Span.TextProperty, "HTeam");
				var gameText = new FormattedString();
				gameText.Spans.Add(timeSpan);
				gameText.Spans.Add(visitorSpan);
				gameText.Spans.Add(atSpan);
				gameText.Spans.Add(homeSpan);
				layout.Children.Add(new Label { FormattedText = gameText });

				layout.Children.Add(CreateSelectionPairGrid("SelectionPair1"));
				layout.Children.Add(CreateSelectionPairGrid("SelectionPair2"));

				layout.Children.Add(new Label
				{
					Text = "Tie Breaker",
					FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
					FontAttributes = FontAttributes.Bold,
					FontFamily = "CustomBoldFont"
				});
				layout.Children.Add(new Label
				{
					Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary."
				});

				// The error list is shown only when TotalScoreEdit.IsValid is false, which the Not
				// converter inverts, and it lists TotalScoreEdit.Errors.
				var errorsStack = new ItemsStack();
				errorsStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
				errorsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalScoreEdit.IsValid",
					converter: (IValueConverter)FindTemplateResource("Not")));
				errorsStack.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
				errorsStack.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
				errorsStack.Margin = 0;
				layout.Children.Add(errorsStack);

				var totalScoreEntry = new EntryEx
				{
					Keyboard = Keyboard.Numeric,
					Placeholder = "Exact total score"
				};
				nameScope.RegisterName("TotalScoreEntry", totalScoreEntry);
				// StyleId is filled with the registered name only when nothing has set it already.
				if (totalScoreEntry.StyleId == null)
					totalScoreEntry.StyleId = "TotalScoreEntry";
				// TwoWay writes typed text back to TotalScoreEdit.Value. IsValid flows the other
				// way so the entry can reflect validation state.
				totalScoreEntry.SetBinding(Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
				totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
				totalScoreEntry.ReturnType = ReturnType.Done;
				layout.Children.Add(totalScoreEntry);

				// The root layout receives the item's binding context, and every child binding
				// resolves against it.
				return layout;
			});
		}
	}
}
