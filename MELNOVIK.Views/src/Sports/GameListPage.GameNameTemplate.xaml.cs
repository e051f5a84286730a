/*
 * Builds in code the visual tree for one game entry: a two-row grid with a one-unit separator line
 * above a styled stack of labels bound to the item's GameDt, Heading, Banner2 and Name values.
 * Styles, colors, font sizes and converters are looked up by key through FindResource. It searches
 * the parentValues elements in order, then the application resources. A missing key throws
 * KeyNotFoundException, so any one lookup can stop the template from being built.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MauiControls = Microsoft.Maui.Controls;

#nullable enable
namespace MELNOVIK.Views.Sports
{
  public partial class GameListPage : MauiControls.ContentPage, global::MELNOVIK.ViewModels.IPageLifetime
  {
    private sealed partial class di
    {
      internal object LoadDataTemplate()
      {
        MauiControls.Grid grid = new MauiControls.Grid();
        grid.RowDefinitions.Add(new MauiControls.RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new MauiControls.RowDefinition { Height = GridLength.Auto });

        MauiControls.BoxView separator = new MauiControls.BoxView
        {
          HeightRequest = 1.0,
          HorizontalOptions = LayoutOptions.Fill,
          Color = (Color)FindResource("ColorSeparator")
        };
        // On iOS the separator gets one unit of top margin; other platforms keep no margin.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
          separator.Margin = new Thickness(0, 1, 0, 0);
        MauiControls.Grid.SetRow(separator, 0);
        grid.Children.Add(separator);

        MauiControls.StackLayout gameStack = new MauiControls.StackLayout
        {
          Style = (Style)FindResource("GameStackStyle")
        };
        // Row 1 places the labels below the separator in row 0; both rows are Auto-sized, so the
        // grid takes the height of its content.
        MauiControls.Grid.SetRow(gameStack, 1);

        MauiControls.StackLayout details = new MauiControls.StackLayout
        {
          Spacing = 0.0,
          VerticalOptions = LayoutOptions.End
        };

        MauiControls.Label dateLabel = new MauiControls.Label
        {
          LineBreakMode = LineBreakMode.TailTruncation
        };
        // The colon is escaped so it stays a literal ':' instead of the culture's time separator;
        // in an English culture a date shows like "Mar 5, 7:30 PM".
        dateLabel.SetBinding(MauiControls.Label.TextProperty, new Binding("GameDt", stringFormat: "{0:MMM d, h\\:mm tt}"));
        details.Children.Add(dateLabel);

        MauiControls.Label headingLabel = new MauiControls.Label
        {
          FontAttributes = FontAttributes.Bold,
          FontFamily = "CustomBoldFont"
        };
        headingLabel.SetBinding(MauiControls.Label.TextProperty, new Binding("Heading"));
        // The converter hides the label when Heading is empty so it takes no space; Banner2 uses
        // the same pattern, while Name has no visibility binding and stays visible.
        headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
        details.Children.Add(headingLabel);

        MauiControls.Label bannerLabel = new MauiControls.Label
        {
          FontSize = (double)FindResource("FontSizeMicro"),
          FontAttributes = FontAttributes.Bold,
          FontFamily = "CustomBoldFont"
        };
        bannerLabel.SetBinding(MauiControls.Label.TextProperty, new Binding("Banner2"));
        bannerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Banner2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
        details.Children.Add(bannerLabel);

        MauiControls.Label nameLabel = new MauiControls.Label
        {
          FontAttributes = FontAttributes.Bold,
          FontFamily = "CustomBoldFont"
        };
        nameLabel.SetBinding(MauiControls.Label.TextProperty, new Binding("Name"));
        details.Children.Add(nameLabel);

        gameStack.Children.Add(details);
        grid.Children.Add(gameStack);
        return grid;
      }

      private object FindResource(string key)
      {
        // Earlier entries win: the first VisualElement whose own Resources hold the key supplies
        // the value, and other entries are skipped.
        foreach (object parent in parentValues)
        {
          if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
            return value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
          return appValue;
        // Throwing here means the casts at each call site never receive null for a missing key.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
      }
    }
  }
}
