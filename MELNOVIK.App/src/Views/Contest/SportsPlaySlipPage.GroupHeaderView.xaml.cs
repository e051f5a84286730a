/*
 * Builds, in code, the header for one group of games on the sports play slip. It is a two-row
 * grid: the top row holds an expand/collapse icon beside the group's game date and league name,
 * and the bottom row is a thin separator. Bindings read IsExpanded and Key from the header's
 * binding context. Colors use dynamic resources, so they follow resource changes at runtime. Font
 * sizes and the icon converter come once from GetStaticResource.
 */
using Xamarin.Forms;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
    {
        #region UI

        private View CreateGroupHeaderView()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryDark");

            var expandIcon = new PathImage
            {
                HeightRequest = 16,
                WidthRequest = 16,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(16, 12, 8, 12)
            };
            Grid.SetColumn(expandIcon, 0);
            // The icon's path comes from IsExpanded through the converter, so toggling the flag
            // swaps the glyph. The resource must be an IValueConverter for the cast to succeed.
            expandIcon.SetBinding(PathImage.PathProperty,
                new Binding("IsExpanded", converter: (IValueConverter)GetStaticResource("IsExpandedToIconPath")));
            expandIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorPrimaryDarkText");
            grid.Children.Add(expandIcon);

            var textStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 0
            };
            Grid.SetColumn(textStack, 1);

            var dateLabel = new Label
            {
                FontSize = (double)GetStaticResource("FontSizeSmall")
            };
            // The format gives the full weekday name, the full month name and the day without a
            // leading zero, following the current culture.
            dateLabel.SetBinding(Label.TextProperty, new Binding("Key.GameDate", stringFormat: "{0:dddd, MMMM d}"));
            dateLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
            textStack.Children.Add(dateLabel);

            var leagueLabel = new Label
            {
                FontSize = (double)GetStaticResource("FontSizeMedium")
            };
            leagueLabel.SetBinding(Label.TextProperty, new Binding("Key.LeagueName"));
            leagueLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
            textStack.Children.Add(leagueLabel);

            grid.Children.Add(textStack);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // The separator sits in row 1 and spans both columns, so the line runs under the icon
            // and the text.
            Grid.SetRow(separator, 1);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 2);
            separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            grid.Children.Add(separator);

            return grid;
        }

        private object GetStaticResource(string key)
        {
            // Page resources are checked first, so they override application entries with the same
            // key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        #endregion
    }
}
