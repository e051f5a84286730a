/*
 * Builds, in code, each row of the active-entries list as a tappable cell whose content binds to
 * the row's item. A tap sends that item to SelectEntryCommand on the nearest ancestor whose
 * binding context is a VmActiveEntries. Converters and sizes are looked up through FindResource,
 * which checks the page's resources first and then the application's.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Controls.CollectionView;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    public partial class ActiveEntriesPage : ContentPage, IPageLifetime
    {
        private AccessoryCell CreateActiveEntryCell()
        {
            var cell = new AccessoryCell();
            // The accessory path depends on the item's CanSelect value, passed through the
            // looked-up converter.
            cell.SetBinding(AccessoryCell.AccessoryPathProperty,
                new Binding("CanSelect", converter: (IValueConverter)FindResource("EnabledToAccessoryPathConverter")));

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("SelectEntryCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(VmActiveEntries))));
            // The "." path makes the command parameter the row's whole item, not one of its
            // properties.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            cell.GestureRecognizers.Add(tap);

            var stack = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(12, 8, 8, 10),
                Margin = new Thickness(0)
            };

            var entryLabel = new Label();
            entryLabel.SetBinding(Label.TextProperty, new Binding("EntrySeq", stringFormat: "Entry #{0}"));
            // If the key is missing or its value is not a double, the label keeps its default font
            // size.
            if (FindResource("FontSizeMedium") is double fontSize)
                entryLabel.FontSize = fontSize;
            stack.Children.Add(entryLabel);

            var statusGrid = new Grid { ColumnSpacing = 0 };
            // The status row is shown only while the item's IsCurrentLegActive is true.
            statusGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCurrentLegActive"));
            // The Auto column sizes to the 16-pixel icon plus its margin, and the Star column
            // gives the label the remaining width.
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var warningIcon = new PathImage
            {
                HeightRequest = 16,
                WidthRequest = 16,
                Margin = new Thickness(0, 0, 8, 0)
            };
            Grid.SetColumn(warningIcon, 0);
            // The icon's path and color come from the ActiveEntries element's binding context, so
            // they are the same for every row; only the icon's visibility comes from each item.
            warningIcon.SetBinding(PathImage.PathProperty,
                new Binding("BindingContext.WarningIConImage",
                    converter: (IValueConverter)FindResource("IsContestWarningIconIconPath"),
                    source: ActiveEntries));
            warningIcon.SetBinding(PathImage.FillColorProperty,
                new Binding("BindingContext.WarningIConImage",
                    converter: (IValueConverter)FindResource("IsContestWarningIconColor"),
                    source: ActiveEntries));
            warningIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("PicksNeededWarning"));
            statusGrid.Children.Add(warningIcon);

            var statusLabel = new Label();
            Grid.SetColumn(statusLabel, 1);
            // The whole item goes to the converter, so the status text can be built from more than
            // one property.
            statusLabel.SetBinding(Label.TextProperty,
                new Binding(".", converter: (IValueConverter)FindResource("PickStatusConverter")));
            statusGrid.Children.Add(statusLabel);

            stack.Children.Add(statusGrid);

            cell.Content = stack;
            return cell;
        }

        /// <summary>
        /// Returns null when neither the page nor the application defines the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
