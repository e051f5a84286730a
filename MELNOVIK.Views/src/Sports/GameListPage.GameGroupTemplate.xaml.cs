/*
 * Builds, in code, the template for one group in a game list: a header with a separator, an expand
 * icon and a title, above a stack of game views. Each part binds to the group object set as its
 * binding context. Tapping the header runs that group's ToggleIsExpandedCommand. IsExpanded picks
 * the icon path and shows or hides the games, and the group itself supplies the game items.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Models;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Sports;

public partial class GameListPage : ContentPage, IPageLifetime
{
    public GameListPage()
    {
        InitializeComponent();
    }

    private DataTemplate CreateGameGroupTemplate()
    {
        return new DataTemplate(CreateGameGroupView);
    }

    /// <summary>
    /// The DataTemplate calls this factory for each group it renders, so every group gets its own
    /// view tree and its own bindings.
    /// </summary>
    private object CreateGameGroupView()
    {
        var root = new VerticalStackLayout();

        var header = new VerticalStackLayout
        {
            Spacing = 0,
            Margin = DeviceInfo.Platform == DevicePlatform.iOS
                ? new Thickness(0, -1, 0, -1)
                : new Thickness()
        };
        header.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill,
            Color = (Color)LookupStaticResource("ColorSeparator")
        };
        header.Children.Add(separator);

        var headerGrid = new Grid();
        var tap = new TapGestureRecognizer();
        // The path resolves against the group in the binding context, so a tap toggles only that
        // group.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsExpandedCommand"));
        headerGrid.GestureRecognizers.Add(tap);
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var expandIcon = new PathImage
        {
            HeightRequest = 16,
            WidthRequest = 16,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(16, 12, 8, 12)
        };
        Grid.SetColumn(expandIcon, 0);
        // The converter turns the boolean IsExpanded into the icon's path.
        expandIcon.SetBinding(PathImage.PathProperty, new Binding("IsExpanded",
            converter: (IValueConverter)LookupStaticResource("IsExpandedToIconPath")));
        expandIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForeground");
        headerGrid.Children.Add(expandIcon);

        var titleLabel = new Label
        {
            LineBreakMode = LineBreakMode.TailTruncation,
            FontSize = (double)LookupStaticResource("FontSizeMedium"),
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetColumn(titleLabel, 1);
        titleLabel.SetBinding(Label.TextProperty, new Binding("GroupTitle"));
        headerGrid.Children.Add(titleLabel);

        header.Children.Add(headerGrid);
        root.Children.Add(header);

        var games = new VerticalStackLayout();
        // A collapsed group keeps its game views built but hidden.
        games.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));
        // The "." path makes the group object itself the items source, so the group must be
        // enumerable over its games. The selector then chooses a template for each game.
        games.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("."));
        BindableLayout.SetItemTemplateSelector(games, (DataTemplateSelector)LookupStaticResource("GameTemplateSelector"));
        root.Children.Add(games);

        return root;
    }

    /// <summary>
    /// A page resource wins over an application resource with the same key. The method returns null
    /// when neither has the key or no application is current.
    /// </summary>
    private object LookupStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
