/*
 * Builds the group template for the active entries list in code. Each group gets a tappable header
 * showing the contest name, the current-leg status and a picks-needed warning icon, followed by a
 * stack of entry rows. Tapping the header runs the group's ToggleIsExpandedCommand, and the expand
 * icon and separator follow IsExpanded. The entry rows come from LoadEntryDataTemplate, applied to
 * each item of the group. Converters and font sizes are fetched through GetStaticResource, which
 * checks page resources before application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest;

public partial class ActiveEntriesPage : ContentPage, IPageLifetime
{
    private DataTemplate LoadDataTemplate()
    {
        // The factory runs once for each realised group, so every group gets its own element tree.
        return new DataTemplate(() =>
        {
            var root = new VerticalStackLayout();
            // A separate name scope per instance lets every group register "PicksNeededWarning"
            // without clashing with other groups.
            var nameScope = new NameScope();
            NameScope.SetNameScope(root, nameScope);

            var picksNeededWarning = new PathImage();
            ((INameScope)nameScope).RegisterName("PicksNeededWarning", picksNeededWarning);
            // A StyleId that is already set is kept, and only an unset one takes the registered
            // name.
            if (picksNeededWarning.StyleId == null)
                picksNeededWarning.StyleId = "PicksNeededWarning";

            var header = new VerticalStackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0)
            };
            header.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");
            var toggleTap = new TapGestureRecognizer();
            // The binding resolves against the group, so a tap anywhere on the header toggles only
            // that group.
            toggleTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsExpandedCommand"));
            header.GestureRecognizers.Add(toggleTap);

            var grid = new Grid { RowSpacing = 10 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The second row is fixed at one unit high and holds only the separator.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var expandIcon = new PathImage();
            Grid.SetColumn(expandIcon, 0);
            // Casting null succeeds, so a missing converter key gives a binding with no converter
            // instead of an exception.
            expandIcon.SetBinding(PathImage.PathProperty, new Binding("IsExpanded", converter: (IValueConverter)GetStaticResource("IsExpandedToIconPath")));
            expandIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorPrimaryLightText");
            expandIcon.HeightRequest = 16;
            expandIcon.WidthRequest = 16;
            expandIcon.VerticalOptions = LayoutOptions.Center;
            expandIcon.Margin = new Thickness(16, 12, 8, 12);
            grid.Children.Add(expandIcon);

            var details = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(12, 8, 8, 8)
            };
            Grid.SetColumn(details, 1);

            var contestNameLabel = new Label();
            contestNameLabel.SetBinding(Label.TextProperty, new Binding("ContestName"));
            contestNameLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            // Unboxing needs the resource to exist and hold a double, and a missing key throws
            // here.
            contestNameLabel.FontSize = (double)GetStaticResource("FontSizeMedium");
            details.Children.Add(contestNameLabel);

            var notStartedLabel = new Label { Text = "Contest not yet started" };
            // This label and currentLegPanel bind the same HasCurrentLeg, one through the Not
            // converter, so exactly one of them shows.
            notStartedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasCurrentLeg", converter: (IValueConverter)GetStaticResource("Not")));
            notStartedLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            notStartedLabel.FontSize = (double)GetStaticResource("FontSizeSmall");
            details.Children.Add(notStartedLabel);

            var currentLegPanel = new StackLayout();
            currentLegPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasCurrentLeg"));
            currentLegPanel.Spacing = 0;

            var currentLegLabel = new Label();
            // With a LegDesc of "Week 3", the label reads "Current leg: Week 3".
            currentLegLabel.SetBinding(Label.TextProperty, new Binding("CurrentLeg.LegDesc", stringFormat: "Current leg: {0}"));
            currentLegLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            currentLegLabel.FontSize = (double)GetStaticResource("FontSizeSmall");
            currentLegPanel.Children.Add(currentLegLabel);

            var legStatusLabel = new Label();
            legStatusLabel.SetBinding(Label.TextProperty, new Binding("CurrentLeg", converter: (IValueConverter)GetStaticResource("ContestLegStatusConverter")));
            legStatusLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            currentLegPanel.Children.Add(legStatusLabel);

            details.Children.Add(currentLegPanel);
            grid.Children.Add(details);

            Grid.SetColumn(picksNeededWarning, 2);
            // The source is ActiveEntries, so this reads the page-level BindingContext rather than
            // the group. The same value feeds two converters, one for the icon path and one for
            // its colour.
            picksNeededWarning.SetBinding(PathImage.PathProperty, new Binding("BindingContext.WarningIConImage", converter: (IValueConverter)GetStaticResource("IsContestWarningIconIconPath"), source: ActiveEntries));
            picksNeededWarning.SetBinding(PathImage.FillColorProperty, new Binding("BindingContext.WarningIConImage", converter: (IValueConverter)GetStaticResource("IsContestWarningIconColor"), source: ActiveEntries));
            // Visibility still comes from the group's own HasPicksNeededWarnings.
            picksNeededWarning.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPicksNeededWarnings"));
            picksNeededWarning.HeightRequest = 18;
            picksNeededWarning.WidthRequest = 18;
            picksNeededWarning.VerticalOptions = LayoutOptions.Center;
            picksNeededWarning.Margin = new Thickness(0, 0, 16, 0);
            grid.Children.Add(picksNeededWarning);

            var separator = new BoxView();
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 3);
            // The separator shows only while the group is expanded.
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));
            separator.HorizontalOptions = LayoutOptions.FillAndExpand;
            separator.VerticalOptions = LayoutOptions.End;
            separator.HeightRequest = 1;
            separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            grid.Children.Add(separator);

            header.Children.Add(grid);
            root.Children.Add(header);

            var entries = new VerticalStackLayout { Spacing = 0 };
            // "." binds the group object itself as the items source, so the group must be
            // enumerable to produce entry rows.
            entries.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("."));
            BindableLayout.SetItemTemplate(entries, new DataTemplate(LoadEntryDataTemplate));
            root.Children.Add(entries);

            return root;
        });
    }

    private object GetStaticResource(string key)
    {
        // Page resources take precedence over application resources with the same key.
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        // Callers get null when neither dictionary has the key.
        return null;
    }
}
