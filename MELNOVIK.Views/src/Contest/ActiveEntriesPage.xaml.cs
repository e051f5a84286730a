/*
 * Builds the contest entries page in code. It registers converters, sets a title and a bound
 * toolbar item, then stacks the entry list, an empty-state message and a busy overlay in one grid,
 * all bound to view-model properties. Android gets a grouped CollectionView, iOS a bindable stack
 * in a ScrollView, and other platforms get no list.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using MELNOVIK.ApiServiceClient.Services;
using MELNOVIK.ApiServiceClient.Services.Contests;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.ServiceModel.Messages;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.Views.DeviceAction;

namespace MELNOVIK.Views.Contest;

public partial class ActiveEntriesPage : ContentPage, IPageLifetime
{
    private ActiveEntriesPage ActiveEntries;

    private void InitializeComponent()
    {
        ActiveEntries = this;
        if (StyleId == null)
        {
            StyleId = "ActiveEntries";
        }

        var resources = new ResourceDictionary();
        Resources = resources;
        resources.Add("PickStatusConverter", new ContestEntryPickStatusConverter());
        resources.Add("EnabledToAccessoryPathConverter", new BoolToStringConverter
        {
            TrueValue = (string)GetStaticResource("IconPathChevronRight"),
            FalseValue = null
        });
        resources.Add("IsContestWarningIconIconPath", new BoolToStringConverter
        {
            TrueValue = (string)GetStaticResource("IconPathWarning"),
            FalseValue = (string)GetStaticResource("IconPathInfo")
        });
        resources.Add("IsContestWarningIconColor", new BoolToColorConverter
        {
            TrueColor = (Color)GetStaticResource("ColorWarning"),
            FalseColor = (Color)GetStaticResource("ColorWarningActiveContest")
        });

        var titleLabel = new Label
        {
            Text = "My Contest Entries",
            Style = (Style)GetStaticResource("TitleLabelStyle"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        NavigationPage.SetTitleView(this, titleLabel);

        var menuItem = new CustomToolbarItem { Order = ToolbarItemOrder.Primary };
        menuItem.SetBinding(CustomToolbarItem.IsVisibleProperty, new Binding("IsMenuIconEnabled"));
        menuItem.SetBinding(MenuItem.IconImageSourceProperty, new Binding("menuImage"));
        menuItem.SetBinding(MenuItem.CommandProperty, new Binding("MenuCommand"));
        ToolbarItems.Add(menuItem);

        var grid = new Grid();

        View platformContent = null;
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            var entriesList = new CollectionView
            {
                SelectionMode = SelectionMode.None,
                IsGrouped = true,
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                GroupHeaderTemplate = new DataTemplate(CreateGroupHeaderView),
                ItemTemplate = new DataTemplate(CreateEntryView),
                Footer = new BoxView
                {
                    HeightRequest = 1d,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.End,
                    Color = (Color)GetStaticResource("ColorSeparator")
                }
            };
            entriesList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("EntryGroups"));
            platformContent = entriesList;
        }
        else if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            var groupsLayout = new VerticalStackLayout();
            groupsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("EntryGroups"));
            BindableLayout.SetItemTemplate(groupsLayout, new DataTemplate(CreateEntryGroupView));

            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 1d
            };
            separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");

            var scrollContent = new VerticalStackLayout();
            scrollContent.Children.Add(groupsLayout);
            scrollContent.Children.Add(separator);

            platformContent = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Always,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = scrollContent
            };
        }
        if (platformContent != null)
        {
            grid.Children.Add(platformContent);
        }

        var emptyView = new ContentView();
        emptyView.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasEntries", converter: (IValueConverter)GetStaticResource("Not")));
        var emptyLabel = new Label
        {
            Text = "You currently have no active contest entries.",
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Fill,
            Margin = new Thickness(20d, 60d, 20d, 0d),
            FontSize = (double)GetStaticResource("FontSizeMedium"),
            FontAttributes = FontAttributes.Italic,
            HorizontalTextAlignment = TextAlignment.Center
        };
        emptyLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        emptyView.Content = emptyLabel;
        grid.Children.Add(emptyView);

        var busyIndicator = new BusyIndicator();
        busyIndicator.SetDynamicResource(VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
        busyIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
        busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, new Binding("IsBusy"));
        busyIndicator.SetBinding(BusyIndicator.BusyMessageProperty, new Binding("BusyMessage"));
        grid.Children.Add(busyIndicator);

        Content = grid;
    }

    /// <summary>
    /// Looks in the page's own dictionary first, then the application's, so page keys shadow
    /// app-wide ones. It throws if neither has the key.
    /// </summary>
    private object GetStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
