/*
 * Builds the account history page in code: a week header, a summary of currency amounts, and a
 * transaction list, all bound to properties of the page's binding context. Value converters are
 * looked up by key in the application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using MELNOVIK.Behaviors;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Account
{
    public partial class AcctHistoryPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// Registered in the page's name scope under the same name, so a lookup by name returns
        /// this same list instance.
        /// </summary>
        private ListView TransactionsListView;

        private void InitializeComponent()
        {
            var listView = new ListView(ListViewCachingStrategy.RecycleElement);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("TransactionsListView", listView);
            if (listView.StyleId == null)
            {
                listView.StyleId = "TransactionsListView";
            }
            TransactionsListView = listView;

            Title = "Transactions";

            var menuItem = new ToolbarItem
            {
                Order = ToolbarItemOrder.Primary
            };
            menuItem.SetValue(MenuItem.IconProperty, new FileImageSource { File = "ic_menu.png" });
            menuItem.SetBinding(MenuItem.CommandProperty, new Binding("MenuCommand"));
            ToolbarItems.Add(menuItem);

            var rootGrid = new Grid
            {
                RowSpacing = 0d
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Week header
            var weekLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 18d,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            weekLabel.SetBinding(Label.TextProperty, new Binding("Summary.Start", converter: GetConverter("DateTimeToWeek")));
            weekLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryText");

            var headerView = new ContentView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(20d, 0d, 0d, 8d),
                Content = weekLabel
            };
            Grid.SetRow(headerView, 0);
            headerView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimary");
            rootGrid.Children.Add(headerView);

            // Summary
            var summaryGrid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 16d,
                HorizontalOptions = LayoutOptions.Center
            };
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            for (int i = 0; i < 7; i++)
            {
                summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var beginningCaption = new Label
            {
                Text = "Beginning Balance",
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            Grid.SetRow(beginningCaption, 0);
            Grid.SetColumn(beginningCaption, 0);
            beginningCaption.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            summaryGrid.Children.Add(beginningCaption);

            var beginningValue = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            Grid.SetRow(beginningValue, 0);
            Grid.SetColumn(beginningValue, 1);
            beginningValue.SetBinding(Label.TextProperty, new Binding("Summary.BalanceForward", stringFormat: "{0:C}"));
            beginningValue.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            summaryGrid.Children.Add(beginningValue);

            AddSummaryRow(summaryGrid, 1, "Tickets Sold", "Summary.TicketsSold");
            AddSummaryRow(summaryGrid, 2, "Tickets Paid", "Summary.TicketsPaid");
            AddSummaryRow(summaryGrid, 3, "Deposits/Withdrawals", "Summary.DepWD");
            AddSummaryRow(summaryGrid, 4, "Adjustments", "Summary.Adjustments");
            AddSummaryRow(summaryGrid, 5, "Taxes", "Summary.Tax");

            var endingCaption = new Label
            {
                Text = "Ending Balance",
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            Grid.SetRow(endingCaption, 6);
            Grid.SetColumn(endingCaption, 0);
            endingCaption.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            summaryGrid.Children.Add(endingCaption);

            var endingValue = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            Grid.SetRow(endingValue, 6);
            Grid.SetColumn(endingValue, 1);
            endingValue.SetBinding(Label.TextProperty, new Binding("Summary", converter: GetConverter("AcctHistSummaryItemToEndingBalance"), stringFormat: "{0:C}"));
            endingValue.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            summaryGrid.Children.Add(endingValue);

            var summaryView = new ContentView
            {
                Padding = new Thickness(20d, 8d, 20d, 8d),
                Content = summaryGrid
            };
            Grid.SetRow(summaryView, 1);
            summaryView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");
            rootGrid.Children.Add(summaryView);

            // Transactions
            Grid.SetRow(listView, 2);
            listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Transactions"));
            listView.SetBinding(ListView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.OneWay));
            listView.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsBusy", converter: GetConverter("Not")));
            listView.HasUnevenRows = true;

            var itemTappedCommand = new ListViewItemTappedCommand();
            itemTappedCommand.SetBinding(ListViewItemTappedCommand.CommandProperty, new Binding("OpenDetailsCommand"));
            listView.Behaviors.Add(itemTappedCommand);
            listView.Behaviors.Add(new JiggleIsRefreshingBehavior());

            var footer = new BoxView
            {
                HeightRequest = 0.1,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(12d, 4d, 0d, 0d)
            };
            footer.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
            listView.Footer = footer;

            listView.ItemTemplate = new DataTemplate(CreateTransactionCell);
            rootGrid.Children.Add(listView);

            Content = rootGrid;
        }

        /// <summary>
        /// Places a caption in column 0 and its currency amount in column 1 of the given row. Both
        /// labels get the same visibility binding, so the caption and the amount appear or hide
        /// together.
        /// </summary>
        private static void AddSummaryRow(Grid grid, int row, string caption, string path)
        {
            var captionLabel = new Label
            {
                Text = caption
            };
            Grid.SetRow(captionLabel, row);
            Grid.SetColumn(captionLabel, 0);
            captionLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            captionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: GetConverter("NotZero")));
            grid.Children.Add(captionLabel);

            var valueLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(valueLabel, row);
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, new Binding(path, stringFormat: "{0:C}"));
            valueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: GetConverter("NotZero")));
            valueLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
            grid.Children.Add(valueLabel);
        }

        private static IValueConverter GetConverter(string key)
        {
            // A missing key makes the resource indexer throw, and a resource that is not a
            // converter fails the cast.
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
