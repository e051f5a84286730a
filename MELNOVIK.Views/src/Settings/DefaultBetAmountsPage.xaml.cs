/*
 * Builds the default bet amounts settings page in code. It has an enable switch, two amount rows,
 * then four live preset rows, all inside a scroll view. Each row binds a numeric entry and a
 * validation error list to a path on the binding context, such as "SportsEdit". Each row also
 * registers its entry by name in the page's name scope. Local styles go into page resources before
 * any row is built, because rows look them up by key.
 */
namespace MELNOVIK.Views.Settings;

using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

/// <summary>
/// Page for configuring default bet amounts for sports, cards and live betting presets.
/// </summary>
public partial class DefaultBetAmountsPage : ContentPage, IPageLifetime
{
	/// <summary>
	/// Reuses the page's name scope if one exists, otherwise creates one. Resources must be set
	/// before AddAmountSection runs, since its style lookups read them.
	/// </summary>
	private void InitializeComponent()
	{
		INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);

		Resources = new ResourceDictionary
		{
			{ "EntryGridStyle", CreateEntryGridStyle() },
			{ "EntryLabelStyle", CreateEntryLabelStyle() },
		};

		Title = "Default Bet Amounts";

		var menuItem = new ToolbarItem
		{
			Order = ToolbarItemOrder.Primary,
			IconImageSource = ImageSource.FromFile("ic_menu.png"),
		};
		menuItem.SetBinding(MenuItem.CommandProperty, new Binding("MenuCommand"));
		ToolbarItems.Add(menuItem);

		var stack = new StackLayout { Spacing = 0 };
		stack.Children.Add(CreateEnableRow());

		stack.Children.Add(CreateHeading("DefaultBetAmounts.SportsHeading"));
		stack.Children.Add(CreateSeparator("ColorAccent"));
		SportsEntry = AddAmountSection(stack, nameScope, "SportsEntry", "SportsEdit",
			"DefaultBetAmounts.SportsAmountCaption", "DefaultBetAmounts.SportsAmountPlaceholder", SportsEntry_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));
		CardsEntry = AddAmountSection(stack, nameScope, "CardsEntry", "CardsEdit",
			"DefaultBetAmounts.CardsAmountCaption", "DefaultBetAmounts.CardsAmountPlaceholder", CardsEntry_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));

		stack.Children.Add(CreateHeading("DefaultBetAmounts.LiveHeading"));
		stack.Children.Add(CreateSeparator("ColorAccent"));
		LivePreset1Entry = AddAmountSection(stack, nameScope, "LivePreset1Entry", "LivePreset1",
			"DefaultBetAmounts.LivePreset1AmountCaption", "DefaultBetAmounts.LivePresetPlaceholder", LivePreset1_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));
		LivePreset2Entry = AddAmountSection(stack, nameScope, "LivePreset2Entry", "LivePreset2",
			"DefaultBetAmounts.LivePreset2AmountCaption", "DefaultBetAmounts.LivePresetPlaceholder", LivePreset2_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));
		LivePreset3Entry = AddAmountSection(stack, nameScope, "LivePreset3Entry", "LivePreset3",
			"DefaultBetAmounts.LivePreset3AmountCaption", "DefaultBetAmounts.LivePresetPlaceholder", LivePreset3_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));
		LivePreset4Entry = AddAmountSection(stack, nameScope, "LivePreset4Entry", "LivePreset4",
			"DefaultBetAmounts.LivePreset4AmountCaption", "DefaultBetAmounts.LivePresetPlaceholder", LivePreset4_OnCompleted);
		stack.Children.Add(CreateSeparator("ColorSeparator"));

		var scrollView = new ScrollView { Content = stack };
		var root = new Grid();
		root.Children.Add(scrollView);
		Content = root;
	}

	private static Style CreateEntryGridStyle()
	{
		var style = new Style(typeof(Grid));
		style.Setters.Add(new Setter { Property = Layout.PaddingProperty, Value = new Thickness(12, 4, 12, 4) });
		return style;
	}

	private static Style CreateEntryLabelStyle()
	{
		var style = new Style(typeof(Label));
		style.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
		style.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
		style.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
		style.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("ColorForegroundSecondary") });
		return style;
	}

	/// <summary>
	/// Searches page resources first, then application resources. A missing key yields null, so the
	/// callers' casts give a null Style or converter rather than throwing.
	/// </summary>
	private object LookupResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}

	private static View CreateEnableRow()
	{
		var grid = new Grid
		{
			Margin = new Thickness(12, 8),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
			},
		};

		var label = new Label
		{
			Text = "Enable default bet amounts",
			VerticalOptions = LayoutOptions.Center,
		};
		Grid.SetColumn(label, 0);
		grid.Children.Add(label);

		var toggle = new CustomSwitch();
		Grid.SetColumn(toggle, 1);
		// Binds to AllowDefaultBetAmount on the page's binding context.
		toggle.SetBinding(Switch.IsToggledProperty, new Binding("AllowDefaultBetAmount"));
		grid.Children.Add(toggle);

		return grid;
	}

	private static View CreateHeading(string textKey)
	{
		var label = new Label { Margin = new Thickness(12, 30, 12, 8) };
		label.SetDynamicResource(Label.TextProperty, textKey);
		label.SetDynamicResource(Label.TextColorProperty, "ColorAccent");
		return label;
	}

	private static View CreateSeparator(string colorKey)
	{
		var separator = new BoxView
		{
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill,
		};
		separator.SetDynamicResource(BoxView.ColorProperty, colorKey);
		return separator;
	}

	/// <summary>
	/// Adds an error list above a caption/entry grid, appends the section to parent and returns the
	/// entry for the caller's field. An editPath of "SportsEdit" yields bindings to
	/// "SportsEdit.Value", "SportsEdit.IsValid" and "SportsEdit.Errors".
	/// </summary>
	private EntryEx AddAmountSection(StackLayout parent, INameScope nameScope, string name, string editPath,
		string captionKey, string placeholderKey, EventHandler completed)
	{
		var section = new StackLayout { Spacing = 0 };

		var errors = new ItemsStack
		{
			Style = (Style)LookupResource("ValidationErrorStackStyle"),
			Margin = new Thickness(12, 0),
		};
		// The "Not" converter inverts IsValid, so the error list shows only while the value is
		// invalid.
		errors.SetBinding(VisualElement.IsVisibleProperty,
			new Binding(editPath + ".IsValid", converter: (IValueConverter)LookupResource("Not")));
		errors.SetBinding(ItemsStack.ItemsSourceProperty, new Binding(editPath + ".Errors"));
		errors.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
		section.Children.Add(errors);

		var grid = new Grid
		{
			Style = (Style)LookupResource("EntryGridStyle"),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
			},
		};

		var caption = new Label { Style = (Style)LookupResource("EntryLabelStyle") };
		Grid.SetColumn(caption, 0);
		caption.SetDynamicResource(Label.TextProperty, captionKey);
		grid.Children.Add(caption);

		var entry = new EntryEx
		{
			Keyboard = Keyboard.Numeric,
			ReturnType = ReturnType.Next,
		};
		Grid.SetColumn(entry, 1);
		entry.SetDynamicResource(Entry.PlaceholderProperty, placeholderKey);
		// TwoWay, so typed text flows back into the edit's Value.
		entry.SetBinding(Entry.TextProperty, new Binding(editPath + ".Value", BindingMode.TwoWay));
		entry.SetBinding(EntryEx.IsValidProperty, new Binding(editPath + ".IsValid"));
		entry.Completed += completed;
		// Each call passes a distinct name, so registration in the shared scope does not collide.
		nameScope.RegisterName(name, entry);
		// Keeps any existing StyleId and otherwise falls back to the registered name.
		if (entry.StyleId == null)
			entry.StyleId = name;
		grid.Children.Add(entry);

		section.Children.Add(grid);
		parent.Children.Add(section);
		return entry;
	}
}
