/*
 * Builds, in code, the view for a tie-breaker game: an optional heading, the game time and
 * matchup, a two-column pick between the left and right items of SelectionPair1, and a numeric
 * entry for the exact total score with its validation errors. Every value comes from bindings
 * without an explicit source, so they resolve against the view's BindingContext. Converters and
 * styles are fetched by key through LookupResource. The IPageLifetime hooks do nothing.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest;

public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
{
	void IPageLifetime.OnStart()
	{
	}

	void IPageLifetime.OnStop(PageStopEvent stopEvent)
	{
	}

	/// <summary>
	/// Page resources win over application resources for the same key. If neither has the key, the
	/// result is null.
	/// </summary>
	private object LookupResource(string key)
	{
		if (Resources != null && Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}

	private View CreateTieBreakerGameView()
	{
		var stack = new StackLayout
		{
			Spacing = 0,
			Padding = new Thickness(8, 4, 8, 0)
		};

		var headingLabel = new Label();
		headingLabel.SetBinding(Label.TextProperty, "Heading");
		// The label is shown or hidden by passing Heading through the converter registered as
		// IsNotNullOrEmpty.
		headingLabel.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("Heading", converter: (IValueConverter)LookupResource("IsNotNullOrEmpty")));
		headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
		// The result is unboxed straight to double, so the FontSizeMicro key must resolve; a null
		// result throws here.
		headingLabel.FontSize = (double)LookupResource("FontSizeMicro");
		stack.Children.Add(headingLabel);

		var gameTimeSpan = new Span();
		// The escaped colon is literal and the format ends in a space. A value at 19:05 renders as
		// "7:05 PM ", which separates it from the visitor team that follows.
		gameTimeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
		var visitorSpan = new Span();
		visitorSpan.SetBinding(Span.TextProperty, "VTeam");
		var homeSpan = new Span();
		homeSpan.SetBinding(Span.TextProperty, "HTeam");
		var matchupLabel = new Label
		{
			FormattedText = new FormattedString
			{
				Spans = { gameTimeSpan, visitorSpan, new Span { Text = " at " }, homeSpan }
			}
		};
		stack.Children.Add(matchupLabel);

		// The two star columns split the width evenly between the left and right selection
		// buttons.
		var selectionGrid = new Grid
		{
			Margin = new Thickness(0),
			Padding = new Thickness(0),
			ColumnSpacing = 0,
			ColumnDefinitions =
			{
				new ColumnDefinition { Width = GridLength.Star },
				new ColumnDefinition { Width = GridLength.Star }
			}
		};

		var leftStack = new VerticalStackLayout();
		Grid.SetColumn(leftStack, 0);
		leftStack.Children.Add(CreateSelectionButton("SelectionButtonLeftStyle", "SelectionPair1.LeftItem"));
		selectionGrid.Children.Add(leftStack);

		var rightStack = new VerticalStackLayout();
		Grid.SetColumn(rightStack, 1);
		rightStack.Children.Add(CreateSelectionButton("SelectionButtonRightStyle", "SelectionPair1.RightItem"));
		selectionGrid.Children.Add(rightStack);

		stack.Children.Add(selectionGrid);

		stack.Children.Add(new Label
		{
			Text = "Tie Breaker",
			FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
			FontAttributes = FontAttributes.Bold,
			FontFamily = "CustomBoldFont"
		});

		stack.Children.Add(new Label
		{
			Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary."
		});

		var errorsStack = new ItemsStack();
		errorsStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
		// Through the Not converter, the error list is shown only while TotalScoreEdit.IsValid is
		// false.
		errorsStack.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)LookupResource("Not")));
		errorsStack.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
		errorsStack.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
		errorsStack.Margin = new Thickness(0);
		stack.Children.Add(errorsStack);

		var totalScoreEntry = new EntryEx
		{
			StyleId = "TotalScoreEntry",
			Keyboard = Keyboard.Numeric,
			Placeholder = "Exact total score"
		};
		// The binding is two-way, so typed text is written back to TotalScoreEdit.Value. IsValid
		// flows one way into the entry.
		totalScoreEntry.SetBinding(Entry.TextProperty, new Binding("TotalScoreEdit.Value", BindingMode.TwoWay));
		totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
		totalScoreEntry.ReturnType = ReturnType.Done;
		stack.Children.Add(totalScoreEntry);

		return stack;
	}

	private ButtonEx CreateSelectionButton(string styleKey, string itemPath)
	{
		var button = new ButtonEx
		{
			Style = (Style)LookupResource(styleKey)
		};
		// Each item binding is built from the given path, so "SelectionPair1.LeftItem" yields
		// "SelectionPair1.LeftItem.Description".
		button.SetBinding(Button.TextProperty, itemPath + ".Description");
		button.SetBinding(VisualElement.BackgroundColorProperty,
			new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)LookupResource("SelectionBackgroundColorConverter")));
		button.SetBinding(Button.TextColorProperty,
			new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)LookupResource("SelectionForegroundColorConverter")));
		// The border binds to the pair's MandatoryPickStatus rather than to the item, so both
		// buttons show the same border color.
		button.SetBinding(Button.BorderColorProperty,
			new Binding("SelectionPair1.MandatoryPickStatus", converter: (IValueConverter)LookupResource("MandatoryPickStatusColorConverter")));
		button.SetBinding(Button.CommandProperty, itemPath + ".ToggleSelectedCommand");
		button.LineBreakMode = LineBreakMode.WordWrap;
		return button;
	}
}
