/*
 * Builds, in code, the per-item layout of a contest play slip: an optional heading, a one-line
 * matchup label, and two two-column grids of selection buttons, all bound by path to the item's
 * binding context. Styles, converters and sizes are fetched by key from the application's
 * resources while the tree is built, so they must already be registered by then.
 */
namespace MELNOVIK.Views.Contest;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;

public partial class SportsPlaySlipPage2
{
    private sealed partial class fp
    {
        /// <summary>
        /// Each call creates a new, independent tree and returns it as an object.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var root = new StackLayout
            {
                Spacing = 0d,
                Padding = new Thickness(8d, 4d, 8d, 0d),
            };
            // Gives each built item its own name scope, so element names inside one item cannot
            // clash with the page or with other items.
            Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(root, new Microsoft.Maui.Controls.Internals.NameScope());

            var heading = new Label();
            heading.SetBinding(Label.TextProperty, new Binding("Heading"));
            // Visibility follows the same Heading value through the converter registered as
            // IsNotNullOrEmpty.
            heading.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Heading", converter: (IValueConverter)GetStaticResource("IsNotNullOrEmpty")));
            // A dynamic resource updates if the color entry changes later, unlike the font size
            // below, which is read once.
            heading.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            // FontSizeMicro must resolve to a double, because unboxing the null returned for a
            // missing key fails.
            heading.FontSize = (double)GetStaticResource("FontSizeMicro");
            root.Children.Add(heading);

            var gameTime = new Span();
            // The escaped colon and trailing space mean 19:05 renders "7:05 PM ", so the line
            // reads like "7:05 PM A at B".
            gameTime.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
            var visitingTeam = new Span();
            visitingTeam.SetBinding(Span.TextProperty, new Binding("VTeam"));
            var separator = new Span { Text = " at " };
            var homeTeam = new Span();
            homeTeam.SetBinding(Span.TextProperty, new Binding("HTeam"));

            var matchup = new FormattedString();
            matchup.Spans.Add(gameTime);
            matchup.Spans.Add(visitingTeam);
            matchup.Spans.Add(separator);
            matchup.Spans.Add(homeTeam);
            root.Children.Add(new Label { FormattedText = matchup });

            // Both grids come from one builder and differ only in which pair property they bind
            // to.
            root.Children.Add(CreateSelectionPairGrid("SelectionPair1"));
            root.Children.Add(CreateSelectionPairGrid("SelectionPair2"));

            return root;
        }

        private static Grid CreateSelectionPairGrid(string pairPath)
        {
            var grid = new Grid
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                ColumnSpacing = 0d,
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            grid.Children.Add(CreateSelectionColumn(0, "SelectionButtonLeftStyle", pairPath, "LeftItem"));
            grid.Children.Add(CreateSelectionColumn(1, "SelectionButtonRightStyle", pairPath, "RightItem"));
            return grid;
        }

        private static VerticalStackLayout CreateSelectionColumn(int column, string styleKey, string pairPath, string itemName)
        {
            // For example, "SelectionPair1" and "LeftItem" give "SelectionPair1.LeftItem", so the
            // text binds to "SelectionPair1.LeftItem.Description".
            var itemPath = pairPath + "." + itemName;

            var button = new ButtonEx();
            button.Style = (Style)GetStaticResource(styleKey);
            button.SetBinding(Button.TextProperty, new Binding(itemPath + ".Description"));
            button.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)GetStaticResource("SelectionBackgroundColorConverter")));
            button.SetBinding(Button.TextColorProperty,
                new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)GetStaticResource("SelectionForegroundColorConverter")));
            // The border binds to the pair rather than the item, so both buttons in a pair share
            // one border color.
            button.SetBinding(Button.BorderColorProperty,
                new Binding(pairPath + ".MandatoryPickStatus", converter: (IValueConverter)GetStaticResource("MandatoryPickStatusColorConverter")));
            button.SetBinding(Button.CommandProperty, new Binding(itemPath + ".ToggleSelectedCommand"));
            button.LineBreakMode = LineBreakMode.WordWrap;

            var columnLayout = new VerticalStackLayout();
            // The column is set on the wrapper, since the wrapper, not the button, is the grid's
            // child.
            Grid.SetColumn(columnLayout, column);
            columnLayout.Children.Add(button);
            return columnLayout;
        }

        private static object GetStaticResource(string key)
        {
            // Returns null when there is no current application or the key is absent, so a
            // reference-type cast then yields null instead of throwing.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                return value;
            return null;
        }
    }
}
