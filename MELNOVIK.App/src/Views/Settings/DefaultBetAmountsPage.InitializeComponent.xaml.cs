/*
 * Builds the default-bet-amounts settings page in code. It registers two local styles, adds a
 * toolbar item bound to MenuCommand and a switch bound to AllowDefaultBetAmount, then adds six
 * numeric amount rows under sports and live headings. CreateAmountSection builds each row, binding
 * an entry and an error list to one edit path on the binding context, and returns the entry
 * through an out parameter so it can be kept in a field. Resources is assigned before any row is
 * built because FindResource reads the page dictionary first.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Settings;

namespace MELNOVIK.Views.Settings
{
    public partial class DefaultBetAmountsPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// These stay null until the end of InitializeComponent, where the out values from
        /// CreateAmountSection are copied in.
        /// </summary>
        private EntryEx SportsEntry, CardsEntry, LivePreset1Entry, LivePreset2Entry, LivePreset3Entry, LivePreset4Entry;

        private void InitializeComponent()
        {
            var entryGridStyle = new Style(typeof(Grid));
            entryGridStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(12, 4, 12, 4) });

            var entryLabelStyle = new Style(typeof(Label));
            entryLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
            entryLabelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            entryLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap });
            entryLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("ColorForegroundSecondary") });

            var resources = new ResourceDictionary();
            resources.Add("EntryGridStyle", entryGridStyle);
            resources.Add("EntryLabelStyle", entryLabelStyle);
            Resources = resources;

            Title = "Default Bet Amounts";

            var menuItem = new ToolbarItem { Order = ToolbarItemOrder.Primary };
            menuItem.SetValue(Xamarin.Forms.MenuItem.IconProperty, (FileImageSource)"ic_menu.png");
            menuItem.SetBinding(Xamarin.Forms.MenuItem.CommandProperty, "MenuCommand");
            ToolbarItems.Add(menuItem);

            var stack = new StackLayout { Spacing = 0 };

            var allowGrid = new Grid { Margin = new Thickness(12, 8) };
            allowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            allowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var allowLabel = new Label { Text = "Enable default bet amounts", VerticalOptions = LayoutOptions.Center };
            Grid.SetColumn(allowLabel, 0);
            allowGrid.Children.Add(allowLabel);
            var allowSwitch = new CustomSwitch();
            Grid.SetColumn(allowSwitch, 1);
            allowSwitch.SetBinding(Switch.IsToggledProperty, "AllowDefaultBetAmount");
            allowGrid.Children.Add(allowSwitch);
            stack.Children.Add(allowGrid);

            stack.Children.Add(CreateHeading("DefaultBetAmounts.SportsHeading"));
            stack.Children.Add(CreateLine("ColorAccent"));

            stack.Children.Add(CreateAmountSection("SportsEdit", "DefaultBetAmounts.SportsAmountCaption",
                "DefaultBetAmounts.SportsAmountPlaceholder", SportsEntry_OnCompleted, out var sportsEntry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            stack.Children.Add(CreateAmountSection("CardsEdit", "DefaultBetAmounts.CardsAmountCaption",
                "DefaultBetAmounts.CardsAmountPlaceholder", CardsEntry_OnCompleted, out var cardsEntry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            stack.Children.Add(CreateHeading("DefaultBetAmounts.LiveHeading"));
            stack.Children.Add(CreateLine("ColorAccent"));

            stack.Children.Add(CreateAmountSection("LivePreset1", "DefaultBetAmounts.LivePreset1AmountCaption",
                "DefaultBetAmounts.LivePresetPlaceholder", LivePreset1_OnCompleted, out var livePreset1Entry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            stack.Children.Add(CreateAmountSection("LivePreset2", "DefaultBetAmounts.LivePreset2AmountCaption",
                "DefaultBetAmounts.LivePresetPlaceholder", LivePreset2_OnCompleted, out var livePreset2Entry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            stack.Children.Add(CreateAmountSection("LivePreset3", "DefaultBetAmounts.LivePreset3AmountCaption",
                "DefaultBetAmounts.LivePresetPlaceholder", LivePreset3_OnCompleted, out var livePreset3Entry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            stack.Children.Add(CreateAmountSection("LivePreset4", "DefaultBetAmounts.LivePreset4AmountCaption",
                "DefaultBetAmounts.LivePresetPlaceholder", LivePreset4_OnCompleted, out var livePreset4Entry));
            stack.Children.Add(CreateLine("ColorSeparator"));

            SportsEntry = sportsEntry;
            CardsEntry = cardsEntry;
            LivePreset1Entry = livePreset1Entry;
            LivePreset2Entry = livePreset2Entry;
            LivePreset3Entry = livePreset3Entry;
            LivePreset4Entry = livePreset4Entry;

            var scroll = new ScrollView { Content = stack };
            var root = new Grid();
            root.Children.Add(scroll);
            Content = root;
        }

        private StackLayout CreateAmountSection(string editPath, string captionKey, string placeholderKey,
            EventHandler completed, out EntryEx entry)
        {
            var section = new StackLayout { Spacing = 0 };

            var errors = new ItemsStack
            {
                Style = (Style)FindResource("ValidationErrorStackStyle"),
                Margin = new Thickness(12, 0)
            };
            // The error list shows only while IsValid is false, because the "Not" converter
            // inverts the bound value.
            errors.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(editPath + ".IsValid", converter: (IValueConverter)FindResource("Not")));
            errors.SetBinding(ItemsStack.ItemsSourceProperty, editPath + ".Errors");
            errors.SetValue(ItemsStack.EnableJiggleChildBindingContextProperty, true);
            section.Children.Add(errors);

            var grid = new Grid { Style = (Style)FindResource("EntryGridStyle") };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var caption = new Label { Style = (Style)FindResource("EntryLabelStyle") };
            Grid.SetColumn(caption, 0);
            caption.SetDynamicResource(Label.TextProperty, captionKey);
            grid.Children.Add(caption);

            entry = new EntryEx { Keyboard = Keyboard.Numeric, ReturnType = ReturnType.Next };
            Grid.SetColumn(entry, 1);
            entry.SetDynamicResource(Entry.PlaceholderProperty, placeholderKey);
            // The TwoWay binding writes typed text back to the edit path's Value.
            entry.SetBinding(Entry.TextProperty, editPath + ".Value", BindingMode.TwoWay);
            entry.SetBinding(EntryEx.IsValidProperty, editPath + ".IsValid");
            // The caller's handler runs when the user completes this entry.
            entry.Completed += completed;
            grid.Children.Add(entry);

            section.Children.Add(grid);
            return section;
        }

        private static Label CreateHeading(string textKey)
        {
            var heading = new Label { Margin = new Thickness(12, 30, 12, 8) };
            heading.SetDynamicResource(Label.TextProperty, textKey);
            heading.SetDynamicResource(Label.TextColorProperty, "ColorAccent");
            return heading;
        }

        private static BoxView CreateLine(string colorKey)
        {
            var line = new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
            line.SetDynamicResource(VisualElement.BackgroundColorProperty, colorKey);
            return line;
        }

        private object FindResource(string key)
        {
            // Page resources win over application resources. A key missing from both yields null,
            // which the callers' casts pass on as a null style or converter.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
