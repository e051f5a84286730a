/*
 * Builds in code the header for one group in the game list: a one-unit separator line above a
 * tappable row with an expand/collapse icon and a truncated title. The row binds to
 * ToggleIsExpandedCommand, IsExpanded and GroupTitle, so the inherited binding context must be the
 * group object. Static resources are looked up on the page first, then on the application.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Sports;

public partial class GameListPage : ContentPage, IPageLifetime
{
    private View CreateGroupHeader()
    {
        var header = new VerticalStackLayout { Spacing = 0 };
        // A dynamic resource, so the background follows later theme changes, unlike the separator
        // colour and font size read once below.
        header.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            header.Margin = new Thickness(0, -1, 0, -1);

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill,
            Color = (Color)FindStaticResource("ColorSeparator")
        };
        header.Children.Add(separator);

        var row = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            }
        };
        var tap = new TapGestureRecognizer();
        // The recognizer sits on the whole row, so a tap on the icon or the title toggles the
        // group.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleIsExpandedCommand");
        row.GestureRecognizers.Add(tap);

        var icon = new PathImage
        {
            HeightRequest = 16,
            WidthRequest = 16,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(16, 12, 8, 12)
        };
        Grid.SetColumn(icon, 0);
        icon.SetBinding(PathImage.PathProperty,
            new Binding("IsExpanded", converter: (IValueConverter)FindStaticResource("IsExpandedToIconPath")));
        icon.SetDynamicResource(PathImage.FillColorProperty, "ColorForeground");
        row.Children.Add(icon);

        var title = new Label
        {
            LineBreakMode = LineBreakMode.TailTruncation,
            FontSize = (double)FindStaticResource("FontSizeMedium"),
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetColumn(title, 1);
        title.SetBinding(Label.TextProperty, "GroupTitle");
        row.Children.Add(title);

        header.Children.Add(row);
        return header;
    }

    private object FindStaticResource(string key)
    {
        // Page resources win over application ones with the same key; null means neither has it.
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
