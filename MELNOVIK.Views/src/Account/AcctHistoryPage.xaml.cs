/*
 * Builds the transactions page in code: a toolbar menu button, a week header, a summary table of
 * balances and amounts, and a transaction list. Everything binds by path to the page's binding
 * context, and converters are looked up by key in the application resources.
 */
using MELNOVIK.Behaviors;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.Views.Shared._Base;

namespace MELNOVIK.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AcctHistoryPage : ContentPage, IPageLifetime
{
    public AcctHistoryPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The root grid rows are Auto, Auto, Star, so the list takes whatever height the header and
    /// summary leave.
    /// </summary>
    private void InitializeComponent()
    {
        Title = "Transactions";

        var menuItem = new ToolbarItem
        {
            Order = ToolbarItemOrder.Primary,
            IconImageSource = ImageSource.FromFile("ic_menu.png")
        };
        menuItem.SetBinding(MenuItem.CommandProperty, new Binding("MenuCommand"));
        ToolbarItems.Add(menuItem);

        var rootGrid = new Grid { RowSpacing = 0 };
        rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

        // Week header
        var weekLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        weekLabel.SetBinding(Label.TextProperty, new Binding("Summary.Start", converter: FindConverter("DateTimeToWeek")));
        weekLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryText");

        var weekHeader = new ContentView
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Fill,
            Padding = new Thickness(20, 0, 0, 8),
            Content = weekLabel
        };
        weekHeader.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimary");
        Grid.SetRow(weekHeader, 0);
        rootGrid.Children.Add(weekHeader);

        // Summary
        var summaryGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 16,
            HorizontalOptions = LayoutOptions.Center
        };
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        for (int i = 0; i < 7; i++)
        {
            summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }

        var beginningCaption = CreateSummaryLabel(0, 0, true);
        beginningCaption.Text = "Beginning Balance";
        summaryGrid.Children.Add(beginningCaption);

        var beginningValue = CreateSummaryLabel(0, 1, true);
        beginningValue.SetBinding(Label.TextProperty, new Binding("Summary.BalanceForward", stringFormat: "{0:C}"));
        summaryGrid.Children.Add(beginningValue);

        AddAmountRow(summaryGrid, 1, "Tickets Sold", "Summary.TicketsSold");
        AddAmountRow(summaryGrid, 2, "Tickets Paid", "Summary.TicketsPaid");
        AddAmountRow(summaryGrid, 3, "Deposits/Withdrawals", "Summary.DepWD");
        AddAmountRow(summaryGrid, 4, "Adjustments", "Summary.Adjustments");
        AddAmountRow(summaryGrid, 5, "Taxes", "Summary.Tax");

        var endingCaption = CreateSummaryLabel(6, 0, true);
        endingCaption.Text = "Ending Balance";
        summaryGrid.Children.Add(endingCaption);

        var endingValue = CreateSummaryLabel(6, 1, true);
        endingValue.SetBinding(Label.TextProperty, new Binding("Summary", converter: FindConverter("AcctHistSummaryItemToEndingBalance"), stringFormat: "{0:C}"));
        summaryGrid.Children.Add(endingValue);

        var summaryView = new ContentView
        {
            Padding = new Thickness(20, 8, 20, 8),
            Content = summaryGrid
        };
        summaryView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");
        Grid.SetRow(summaryView, 1);
        rootGrid.Children.Add(summaryView);

        // Transactions
        TransactionsListView = new ListView(ListViewCachingStrategy.RecycleElement)
        {
            StyleId = "TransactionsListView",
            HasUnevenRows = true
        };
        Grid.SetRow(TransactionsListView, 2);
        TransactionsListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Transactions"));
        TransactionsListView.SetBinding(ListView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.OneWay));
        TransactionsListView.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsBusy", converter: FindConverter("Not")));

        var itemTapped = new ListViewItemTappedCommand();
        itemTapped.SetBinding(ListViewItemTappedCommand.CommandProperty, new Binding("OpenDetailsCommand"));
        TransactionsListView.Behaviors.Add(itemTapped);
        TransactionsListView.Behaviors.Add(new JiggleIsRefreshingBehavior());

        TransactionsListView.ItemTemplate = new DataTemplate(LoadTransactionTemplate);
        rootGrid.Children.Add(TransactionsListView);

        Content = rootGrid;
    }

    private static void AddAmountRow(Grid grid, int row, string caption, string path)
    {
        var captionLabel = CreateSummaryLabel(row, 0, false);
        captionLabel.Text = caption;
        // Caption and value share the same path and converter, so a row with a zero amount hides
        // both labels together.
        captionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: FindConverter("NotZero")));
        grid.Children.Add(captionLabel);

        var valueLabel = CreateSummaryLabel(row, 1, false);
        valueLabel.SetBinding(Label.TextProperty, new Binding(path, stringFormat: "{0:C}"));
        valueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: FindConverter("NotZero")));
        grid.Children.Add(valueLabel);
    }

    private static Label CreateSummaryLabel(int row, int column, bool bold)
    {
        var label = new Label();
        Grid.SetRow(label, row);
        Grid.SetColumn(label, column);
        label.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
        // Column 1 holds the amounts, so those labels are right-aligned.
        if (column == 1)
        {
            label.HorizontalTextAlignment = TextAlignment.End;
        }
        if (bold)
        {
            label.FontAttributes = FontAttributes.Bold;
            label.FontFamily = "CustomBoldFont";
        }
        return label;
    }

    private static IValueConverter FindConverter(string key)
    {
        // The cast fails if the resource under this key is not an IValueConverter.
        return (IValueConverter)Application.Current.Resources[key];
    }
}
