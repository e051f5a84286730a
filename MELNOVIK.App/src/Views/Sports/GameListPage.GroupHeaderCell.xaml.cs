/*
 * Builds the view cell used as a group header in the game list: a thin separator line above a
 * tappable row. The row holds an expand or collapse icon and the group title. The icon, title and
 * tap command all come from bindings on the cell's binding context, so one cell layout serves
 * every group.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.Models;

namespace MELNOVIK.Views.Sports
{
    public partial class GameListPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// Each call builds a new cell; its binding context must expose ToggleIsExpandedCommand,
        /// IsExpanded and GroupTitle for the bindings to resolve.
        /// </summary>
        private object LoadGroupHeaderTemplate()
        {
            var cell = new ViewCell();

            var layout = new StackLayout
            {
                Spacing = 0
            };
            layout.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
            // Only on iOS the layout reaches one unit past its top and bottom edges; other
            // platforms get a zero margin.
            layout.Margin = Device.RuntimePlatform == Device.iOS
                ? new Thickness(0, -1, 0, -1)
                : default(Thickness);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill,
                Color = (Color)FindResource("ColorSeparator")
            };
            layout.Children.Add(separator);

            var header = new Grid();
            // The gesture sits on the whole grid, so a tap on either the icon or the title runs
            // the command.
            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsExpandedCommand"));
            header.GestureRecognizers.Add(tapGesture);
            // The auto column fits the icon: 16 + 16 + 8 = 40 units wide. The title gets the
            // remaining width.
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var expandIcon = new PathImage();
            Grid.SetColumn(expandIcon, 0);
            expandIcon.SetBinding(PathImage.PathProperty,
                new Binding("IsExpanded", converter: (IValueConverter)FindResource("IsExpandedToIconPath")));
            expandIcon.SetDynamicResource(PathImage.FillColorProperty, "ColorForeground");
            expandIcon.HeightRequest = 16;
            expandIcon.WidthRequest = 16;
            expandIcon.VerticalOptions = LayoutOptions.Center;
            expandIcon.Margin = new Thickness(16, 12, 8, 12);
            header.Children.Add(expandIcon);

            var titleLabel = new Label();
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding("GroupTitle"));
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            titleLabel.FontSize = (double)FindResource("FontSizeMedium");
            titleLabel.VerticalOptions = LayoutOptions.Center;
            header.Children.Add(titleLabel);

            layout.Children.Add(header);

            cell.View = layout;
            return cell;
        }
    }
}
