/*
 * Builds in code the row shown for each transaction in the history list. An AbsoluteLayout stacks
 * four layers that all bind to the row's transaction item: a full-size accent highlight, a left
 * column with the description and brief details, a right column with the amount and new balance,
 * and a chevron at the right edge. The highlight is the only part that also watches the list
 * itself, through its SelectedItem. Every resource goes through LookupResource, which checks the
 * page dictionary before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.Behaviors;

namespace MELNOVIK.Views.Account
{
    [XamlFilePath("Views/Account/AcctHistoryPage.xaml")]
    public partial class AcctHistoryPage : ContentPage, IPageLifetime
    {
        private ViewCell CreateTransactionCell()
        {
            var cell = new ViewCell();
            // The chevron shares this binding, so only rows that can be tapped show it.
            cell.SetBinding(Cell.IsEnabledProperty, new Binding("HasDetailedView"));

            var layout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start
            };

            var selectionHighlight = new ContentView();
            AbsoluteLayout.SetLayoutBounds(selectionHighlight, new Rectangle(0d, 0d, 1d, 1d));
            // Only the size flag is set, so the origin stays at 0,0 in device units while width
            // and height of 1 span the whole row.
            AbsoluteLayout.SetLayoutFlags(selectionHighlight, AbsoluteLayoutFlags.SizeProportional);
            selectionHighlight.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorAccent");
            // Passing the cell itself as the converter parameter lets the converter compare the
            // list's SelectedItem against this particular row.
            selectionHighlight.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "SelectedItem",
                converter: (IValueConverter)LookupResource("EqualsParamBindingContext"),
                converterParameter: cell,
                source: TransactionsListView));
            layout.Children.Add(selectionHighlight);

            var details = new StackLayout
            {
                Padding = new Thickness(8d),
                Spacing = 0d
            };
            AbsoluteLayout.SetLayoutBounds(details, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(details, AbsoluteLayoutFlags.SizeProportional);

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("TransDesc"));
            descriptionLabel.FontSize = (double)LookupResource("FontSizeMedium");
            details.Children.Add(descriptionLabel);

            var briefDetails = new ItemsStack();
            briefDetails.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("BriefDetails"));
            briefDetails.SetValue(StackLayout.SpacingProperty, 0d);
            briefDetails.SetValue(ItemsStack.ItemTemplateProperty, LoadDataTemplate());
            details.Children.Add(briefDetails);

            layout.Children.Add(details);

            var amounts = new StackLayout
            {
                Padding = new Thickness(8d, 8d, 26d, 8d),
                Spacing = 0d
            };
            // With proportional x and a full proportional width, x is applied as (parentWidth −
            // childWidth) × 1 = 0, so this column overlays the whole row. The End-aligned labels
            // then sit at the right, and the 26 right padding covers the chevron's 20 width plus
            // its 2 margin on each side.
            AbsoluteLayout.SetLayoutBounds(amounts, new Rectangle(1d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(amounts, AbsoluteLayoutFlags.All);

            var amountLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End
            };
            amountLabel.SetBinding(Label.TextProperty, new Binding("TransAmount", stringFormat: "{0:C}"));
            amountLabel.FontSize = (double)LookupResource("FontSizeMedium");
            amounts.Children.Add(amountLabel);

            var balanceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End
            };
            balanceLabel.SetBinding(Label.TextProperty, new Binding("NewBalance", stringFormat: "{0:C}"));
            // Text and visibility both follow NewBalance, so the balance line hides according to
            // the converter's result for that value.
            balanceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "NewBalance",
                converter: (IValueConverter)LookupResource("IsNotNull")));
            balanceLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            amounts.Children.Add(balanceLabel);

            layout.Children.Add(amounts);

            var chevron = new PathImage
            {
                HeightRequest = 20d,
                WidthRequest = 20d,
                Margin = new Thickness(2d),
                VerticalOptions = LayoutOptions.Center
            };
            // With x = 1 and y = 0.5, the fixed 20 by 20 icon sits at (parentWidth − 20,
            // (parentHeight − 20) / 2), which is flush right and vertically centred.
            AbsoluteLayout.SetLayoutBounds(chevron, new Rectangle(1d, 0.5, 20d, 20d));
            AbsoluteLayout.SetLayoutFlags(chevron, AbsoluteLayoutFlags.PositionProportional);
            chevron.Path = (string)LookupResource("IconPathChevronRight");
            chevron.SetDynamicResource(PathImage.FillColorProperty, "ColorForeground");
            chevron.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDetailedView"));
            layout.Children.Add(chevron);

            cell.View = layout;
            return cell;
        }

        /// <summary>
        /// Keys in the page's own Resources override application ones. A key found in neither falls
        /// through to the application dictionary's indexer, which throws when the key is absent.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
