using MELNOVIK.Controls;
using MELNOVIK.Localization;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Result;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports;

public partial class EditStraightBetView : ContentView
{
    public EditStraightBetView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        var contentStack = new StackLayout { Spacing = 0 };

        var soldStack = new StackLayout { Spacing = 0 };
        soldStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSold"));
        var ticketLabel = new Label();
        ticketLabel.SetBinding(Label.TextProperty, new Binding("SoldEtsn", stringFormat: "Ticket number {0}"));
        soldStack.Children.Add(ticketLabel);
        var placedLabel = new Label();
        placedLabel.SetBinding(Label.TextProperty, new Binding("SoldDateTime", stringFormat: "Placed {0:MMM d, h\\:mm tt}"));
        soldStack.Children.Add(placedLabel);
        var soldAmountsStack = new StackLayout { Orientation = StackOrientation.Horizontal };
        soldAmountsStack.Children.Add(new Label { Text = "Risk:" });
        soldAmountsStack.Children.Add(CreateBoldLabel("SoldRiskAmount", "{0:C}"));
        soldAmountsStack.Children.Add(new Label { Text = "To Win:" });
        soldAmountsStack.Children.Add(CreateBoldLabel("SoldToWinAmount", "{0:C}"));
        soldStack.Children.Add(soldAmountsStack);
        contentStack.Children.Add(soldStack);

        var gameStack = new StackLayout { Orientation = StackOrientation.Horizontal };
        var gameDateLabel = CreateSecondaryLabel();
        gameDateLabel.SetBinding(Label.TextProperty, new Binding("Detail.GameDt", stringFormat: "{0:MMM-d}"));
        gameStack.Children.Add(gameDateLabel);
        var leagueLabel = CreateSecondaryLabel();
        leagueLabel.SetBinding(Label.TextProperty, new Binding("Detail.League", stringFormat: "{0:MMM-d}"));
        gameStack.Children.Add(leagueLabel);
        contentStack.Children.Add(gameStack);

        var headingLabel = CreateSecondaryLabel();
        headingLabel.SetBinding(Label.TextProperty, new Binding("Detail.Heading"));
        headingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.Heading", converter: GetStaticResource<IValueConverter>("IsNotNullOrEmpty")));
        contentStack.Children.Add(headingLabel);

        var teamStack = new StackLayout { Orientation = StackOrientation.Horizontal };
        teamStack.Children.Add(CreateBoldLabel("Detail.Team"));
        teamStack.Children.Add(CreateBoldLabel("Detail.Line"));
        var pointsLabel = CreateBoldLabel("Detail.SelectedPointBuyOption.Value.Points", "(Buy{0:+0.#;-0.#;0})");
        pointsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.SelectedPointBuyOption.Value.Points", converter: GetStaticResource<IValueConverter>("PointsGreaterThanZeroVisibility")));
        teamStack.Children.Add(pointsLabel);
        contentStack.Children.Add(teamStack);

        var pitchersLabel = CreateBoldLabel("Detail.Pitchers");
        pitchersLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.Pitchers", converter: GetStaticResource<IValueConverter>("IsNotNullOrEmpty")));
        contentStack.Children.Add(pitchersLabel);

        var warningLabel = new Label { Text = "WARNING: Win amount was limited by rule. You may be able to win the same amount while risking less." };
        warningLabel.SetDynamicResource(Label.TextColorProperty, "ColorWarningForeground");
        var warningView = new ContentView { Padding = new Thickness(8, 2, 8, 4), Content = warningLabel };
        warningView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ToWinLimited"));
        warningView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWarning");
        contentStack.Children.Add(warningView);

        var errorLabel = new Label();
        errorLabel.SetBinding(Label.TextProperty, new Binding("BetAmountErrorMessage"));
        errorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
        var errorView = new ContentView { Padding = new Thickness(8, 2, 8, 4), Content = errorLabel };
        errorView.SetBinding(VisualElement.IsVisibleProperty, new Binding("BetAmountErrorMessage", converter: GetStaticResource<IValueConverter>("IsNotNullOrEmpty")));
        errorView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
        contentStack.Children.Add(errorView);

        var selectionErrorsStack = new ItemsStack();
        selectionErrorsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.SelectionErrors", converter: GetStaticResource<IValueConverter>("IsNotNull")));
        selectionErrorsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("Detail.SelectionErrors"));
        selectionErrorsStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
        selectionErrorsStack.SetValue(Microsoft.Maui.Controls.Compatibility.StackLayout.SpacingProperty, 0d);
        selectionErrorsStack.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(8, 2, 8, 4));
        selectionErrorsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(() =>
        {
            var itemLabel = new Label();
            itemLabel.SetBinding(Label.TextProperty, new Binding("."));
            return itemLabel;
        }));
        contentStack.Children.Add(selectionErrorsStack);

        var amountGrid = new Grid
        {
            RowSpacing = 0,
            Margin = new Thickness(0, 0, 0, 6),
            ColumnSpacing = 4,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        amountGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSold", converter: GetStaticResource<IValueConverter>("Not")));

        var riskCaption = CreateSecondaryLabel();
        riskCaption.Text = "Risk amount";
        riskCaption.Margin = GetAmountCaptionMargin();
        amountGrid.Add(riskCaption, 0, 0);

        RiskAmountEntry = new EntryEx
        {
            Keyboard = Keyboard.Numeric,
            Margin = new Thickness(0),
            ReturnType = ReturnType.Next
        };
        RiskAmountEntry.SetBinding(Entry.TextProperty, new Binding("RiskAmountEdit", BindingMode.TwoWay));
        RiskAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("IsBetAmountValid"));
        RiskAmountEntry.Completed += RiskAmountEntry_OnCompleted;
        amountGrid.Add(RiskAmountEntry, 0, 1);

        var winCaption = CreateSecondaryLabel();
        winCaption.Text = "To-win amount";
        winCaption.Margin = GetAmountCaptionMargin();
        amountGrid.Add(winCaption, 1, 0);

        WinAmountEntry = new EntryEx
        {
            Keyboard = Keyboard.Numeric,
            Margin = new Thickness(0),
            ReturnType = ReturnType.Done
        };
        WinAmountEntry.SetBinding(Entry.TextProperty, new Binding("WinAmountEdit", BindingMode.TwoWay));
        WinAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("IsBetAmountValid"));
        amountGrid.Add(WinAmountEntry, 1, 1);

        var buyPointsButton = new Button
        {
            Text = "Buy Points",
            VerticalOptions = LayoutOptions.End,
            FontSize = GetStaticResource<double>("FontSizeMicro"),
            HeightRequest = 50,
            WidthRequest = 70
        };
        buyPointsButton.SetBinding(Button.CommandProperty, new Binding("Detail.BuyPointsCommand"));
        buyPointsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.CanEditPointBuyOptions"));
        amountGrid.Add(buyPointsButton, 2, 0);
        Grid.SetRowSpan(buyPointsButton, 2);

        var listedPitchersButton = new Button
        {
            Text = "Listed Pitchers",
            VerticalOptions = LayoutOptions.End,
            FontSize = GetStaticResource<double>("FontSizeMicro"),
            HeightRequest = 50,
            WidthRequest = 78
        };
        listedPitchersButton.SetBinding(Button.CommandProperty, new Binding("Detail.ListedPitchersCommand"));
        listedPitchersButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Detail.CanEditListedPitcherOptions"));
        amountGrid.Add(listedPitchersButton, 2, 0);
        Grid.SetRowSpan(listedPitchersButton, 2);

        contentStack.Children.Add(amountGrid);

        var actionGrid = new Grid
        {
            Margin = new Thickness(0, 2, 0, 6),
            ColumnSpacing = 5,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star))
            },
            RowDefinitions =
            {
                new RowDefinition(new GridLength(50))
            }
        };

        var removeButton = new ButtonEx
        {
            Style = GetStaticResource<Style>("CancelButton"),
            Text = "Remove"
        };
        removeButton.SetBinding(Button.CommandProperty, new Binding("RemoveCommand"));
        actionGrid.Add(removeButton, 0, 0);

        var placeBetButton = new Button { Text = "Place Bet" };
        placeBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSold", converter: GetStaticResource<IValueConverter>("Not")));
        placeBetButton.SetBinding(Button.CommandProperty, new Binding("CreateBetCommand"));
        actionGrid.Add(placeBetButton, 1, 0);

        var acceptLineChangesButton = new Button { Text = "Accept Line Changes" };
        acceptLineChangesButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLineChangeErrors"));
        acceptLineChangesButton.SetBinding(Button.CommandProperty, new Binding("AcceptLineChangesCommand"));
        actionGrid.Add(acceptLineChangesButton, 1, 0);

        var repeatBetButton = new Button { Text = "Repeat Bet" };
        repeatBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSold"));
        repeatBetButton.SetBinding(Button.CommandProperty, new Binding("ResetSoldCommand"));
        actionGrid.Add(repeatBetButton, 1, 0);

        contentStack.Children.Add(actionGrid);

        var rootGrid = new Grid();
        rootGrid.Children.Add(contentStack);

        var selectedSwitch = new CustomSwitch
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.End
        };
        selectedSwitch.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSold", converter: GetStaticResource<IValueConverter>("Not")));
        selectedSwitch.SetBinding(Switch.IsToggledProperty, new Binding("Detail.IsSelected"));
        selectedSwitch.SetDynamicResource(CustomSwitch.ToggledColorProperty, "ColorAccent");
        rootGrid.Children.Add(selectedSwitch);

        Content = rootGrid;
    }

    private static Label CreateBoldLabel(string path, string? stringFormat = null)
    {
        var label = new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
        return label;
    }

    private static Label CreateSecondaryLabel()
    {
        var label = new Label { FontSize = GetStaticResource<double>("FontSizeMicro") };
        label.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        return label;
    }

    private static Thickness GetAmountCaptionMargin()
    {
        if (DeviceInfo.Platform == DevicePlatform.Android)
            return new Thickness(4, 8, 0, -10);
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            return new Thickness(4, 8, 0, 2);
        return default;
    }

    private static T GetStaticResource<T>(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T typed)
            return typed;
        return default!;
    }

    public void RiskAmountEntry_OnCompleted(object? sender, EventArgs eventArgs)
    {
        WinAmountEntry.Focus();
    }

    private void EditorView_OnFocused(object sender, FocusEventArgs e)
    {
#if WINDOWS
        (BindingContext as EditStraightBetViewModel)?.OnEditorFoucused((sender as EditorEx)?.Id ?? -1);
#endif
    }
}
