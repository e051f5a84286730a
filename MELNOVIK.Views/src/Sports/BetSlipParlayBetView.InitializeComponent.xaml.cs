/*
 * Builds the parlay bet slip view in code, showing or hiding each panel through bindings on
 * ParlayBet, such as its null, sold or editable states.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Platform;
using MELNOVIK.ViewModels.Sports;
using Application = Microsoft.Maui.Controls.Application;

namespace MELNOVIK.Views.Sports;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BetSlipParlayBetView : ContentView
{
    /// <summary>
    /// The busy indicator spans all five rows and is added last, so it sits above the other
    /// content.
    /// </summary>
    private void InitializeComponent()
    {
        var layoutRoot = new Grid { RowSpacing = 0d };
        layoutRoot.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        layoutRoot.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        layoutRoot.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        layoutRoot.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        layoutRoot.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        // Shown when no parlay can be built from the current selections
        var notPossibleLabel = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(0d, 20d, 0d, 0d),
            Text = "A parlay is not possible with the selections that are currently on your bet slip.",
            LineBreakMode = LineBreakMode.WordWrap,
            FontSize = (double)FindStaticResource("FontSizeMedium"),
            FontAttributes = FontAttributes.Italic
        };
        Grid.SetRow(notPossibleLabel, 0);
        notPossibleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: StaticConverter("IsNull")));
        notPossibleLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        layoutRoot.Children.Add(notPossibleLabel);

        // Sold ticket summary
        var soldPanel = new StackLayout { Spacing = 0d };
        Grid.SetRow(soldPanel, 1);
        soldPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold") { FallbackValue = false });

        var ticketLabel = new Label();
        ticketLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldEtsn", stringFormat: "Ticket number {0}"));
        soldPanel.Children.Add(ticketLabel);

        var placedLabel = new Label();
        placedLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldDateTime", stringFormat: "Placed {0:MMM d, h\\:mm tt}"));
        soldPanel.Children.Add(placedLabel);

        var soldAmountsPanel = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4d };
        soldAmountsPanel.Children.Add(new Label { Text = "Risk:" });
        var soldRiskLabel = new Label { FontAttributes = FontAttributes.Bold, FontFamily = "CustomBoldFont" };
        soldRiskLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldRiskAmount", stringFormat: "{0:C}"));
        soldAmountsPanel.Children.Add(soldRiskLabel);
        soldAmountsPanel.Children.Add(new Label { Text = "To Win:" });
        var soldToWinLabel = new Label { FontAttributes = FontAttributes.Bold, FontFamily = "CustomBoldFont" };
        soldToWinLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldToWinAmount", stringFormat: "{0:C}"));
        soldAmountsPanel.Children.Add(soldToWinLabel);
        soldPanel.Children.Add(soldAmountsPanel);

        var soldDescriptionLabel = new Label
        {
            FontSize = (double)FindStaticResource("FontSizeMedium"),
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        soldDescriptionLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetDescription"));
        soldPanel.Children.Add(soldDescriptionLabel);
        layoutRoot.Children.Add(soldPanel);

        // Bet editing panel
        var betPanel = new StackLayout
        {
            Spacing = 0d,
            Padding = new Thickness(8d, 4d, 8d, 0d),
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(betPanel, 2);
        betPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: StaticConverter("IsNotNull")));

        var betTypePanel = new StackLayout { Spacing = 2d };
        betTypePanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold", converter: StaticConverter("Not")));

        var betDescriptionLabel = new Label
        {
            FontSize = (double)FindStaticResource("FontSizeMedium"),
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        betDescriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasBetTypeOptions", converter: StaticConverter("Not")));
        betDescriptionLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetDescription"));
        betTypePanel.Children.Add(betDescriptionLabel);

        var betTypeButton = new DualTextButton
        {
            Font1Size = (double)FindStaticResource("FontSizeMicro"),
            Font2Size = (double)FindStaticResource("FontSizeMedium"),
            Font2Attributes = FontAttributes.Bold
        };
        betTypeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasBetTypeOptions"));
        betTypeButton.SetBinding(DualTextButton.Text1Property, new Binding("ParlayBet.BetTypeOptionCount", stringFormat: "Parlay type ({0} options) :"));
        betTypeButton.SetBinding(DualTextButton.Text2Property, new Binding("ParlayBet.SelectedBetTypeOption.Description"));
        betTypeButton.SetBinding(DualTextButton.CommandProperty, new Binding("ParlayBet.SelectBetTypeCommand"));
        betTypePanel.Children.Add(betTypeButton);
        betPanel.Children.Add(betTypePanel);

        var toWinLimitedView = new ContentView { Padding = new Thickness(8d, 2d, 8d, 4d) };
        toWinLimitedView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.ToWinLimited"));
        toWinLimitedView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWarning");
        var toWinLimitedLabel = new Label();
        toWinLimitedLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.ToWinLimitedMessage"));
        toWinLimitedLabel.SetDynamicResource(Label.TextColorProperty, "ColorWarningForeground");
        toWinLimitedView.Content = toWinLimitedLabel;
        betPanel.Children.Add(toWinLimitedView);

        var betErrorsStack = new ItemsStack();
        betErrorsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasBetErrors"));
        betErrorsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("ParlayBet.BetErrors"));
        betErrorsStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
        betErrorsStack.SetValue(Microsoft.Maui.Controls.Compatibility.StackLayout.SpacingProperty, 0d);
        betErrorsStack.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(8d, 2d, 8d, 4d));
        betErrorsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(new BetErrorTemplate().LoadDataTemplate));
        betPanel.Children.Add(betErrorsStack);

        var amountsGrid = new Grid();
        amountsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.CanEditBetAmounts"));
        amountsGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1d, GridUnitType.Star)));
        amountsGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(2d, GridUnitType.Star)));

        var betAmountGrid = new Grid { RowSpacing = 0d };
        Grid.SetColumn(betAmountGrid, 0);
        betAmountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        betAmountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        betAmountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        var betAmountCaption = new Label
        {
            Text = "Bet amount (each)",
            FontSize = (double)FindStaticResource("FontSizeMicro"),
            Margin = PlatformCaptionMargin()
        };
        Grid.SetRow(betAmountCaption, 0);
        betAmountCaption.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        betAmountGrid.Children.Add(betAmountCaption);

        var betRangeLabel = new Label
        {
            FontSize = (double)FindStaticResource("FontSizeMicro"),
            Margin = PlatformCaptionMargin()
        };
        Grid.SetRow(betRangeLabel, 1);
        var betRangeText = new FormattedString();
        var minBetSpan = new Span();
        minBetSpan.SetBinding(Span.TextProperty, new Binding("ParlayBet.MinBetAmount", BindingMode.OneWay, StaticConverter("FormatCurrency")));
        betRangeText.Spans.Add(minBetSpan);
        betRangeText.Spans.Add(new Span { Text = " - " });
        var maxBetSpan = new Span();
        maxBetSpan.SetBinding(Span.TextProperty, new Binding("ParlayBet.MaxBetAmount", BindingMode.OneWay, StaticConverter("FormatCurrency")));
        betRangeText.Spans.Add(maxBetSpan);
        betRangeLabel.FormattedText = betRangeText;
        betAmountGrid.Children.Add(betRangeLabel);

        var betAmountEntry = new EntryEx
        {
            Keyboard = Keyboard.Numeric,
            Margin = new Thickness(0d),
            ReturnType = ReturnType.Done
        };
        Grid.SetRow(betAmountEntry, 2);
        betAmountEntry.SetBinding(Entry.TextProperty, new Binding("ParlayBet.BetAmountEdit", BindingMode.TwoWay));
        betAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("ParlayBet.IsBetAmountValid"));
        betAmountGrid.Children.Add(betAmountEntry);
        amountsGrid.Children.Add(betAmountGrid);

        var totalsGrid = new Grid
        {
            RowSpacing = 0d,
            Margin = new Thickness(12d, 8d, 8d, 0d)
        };
        Grid.SetColumn(totalsGrid, 1);
        totalsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.BetAmountErrorMessage", converter: StaticConverter("IsNullOrEmpty")));
        totalsGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        totalsGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        totalsGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        totalsGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        totalsGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        totalsGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

        var totalCostCaption = new Label { Text = "Total cost" };
        Grid.SetRow(totalCostCaption, 0);
        Grid.SetColumn(totalCostCaption, 0);
        totalsGrid.Children.Add(totalCostCaption);

        var toWinCaption = new Label { Text = "To win" };
        Grid.SetRow(toWinCaption, 1);
        Grid.SetColumn(toWinCaption, 0);
        totalsGrid.Children.Add(toWinCaption);

        var riskAmountLabel = new Label
        {
            Margin = new Thickness(4d, 0d),
            HorizontalOptions = LayoutOptions.End,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetRow(riskAmountLabel, 0);
        Grid.SetColumn(riskAmountLabel, 1);
        riskAmountLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.RiskAmount", converter: StaticConverter("FormatCurrency")));
        totalsGrid.Children.Add(riskAmountLabel);

        var toWinAmountLabel = new Label
        {
            Margin = new Thickness(4d, 0d),
            HorizontalOptions = LayoutOptions.End,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetRow(toWinAmountLabel, 1);
        Grid.SetColumn(toWinAmountLabel, 1);
        toWinAmountLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.ToWinAmount", converter: StaticConverter("FormatCurrency")));
        totalsGrid.Children.Add(toWinAmountLabel);
        amountsGrid.Children.Add(totalsGrid);

        var betAmountErrorView = new ContentView
        {
            Margin = new Thickness(12d, 8d, 0d, 0d),
            Padding = new Thickness(6d, 2d, 6d, 4d),
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = (Color)FindStaticResource("ColorError")
        };
        Grid.SetColumn(betAmountErrorView, 1);
        betAmountErrorView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.BetAmountErrorMessage", converter: StaticConverter("IsNotNullOrEmpty")));
        var betAmountErrorLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
        betAmountErrorLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetAmountErrorMessage"));
        betAmountErrorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
        betAmountErrorView.Content = betAmountErrorLabel;
        amountsGrid.Children.Add(betAmountErrorView);
        betPanel.Children.Add(amountsGrid);

        var selectionsCaption = new Label
        {
            Text = "Selections:",
            FontSize = (double)FindStaticResource("FontSizeMedium"),
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        betPanel.Children.Add(selectionsCaption);

        var separator = new BoxView
        {
            HeightRequest = 1d,
            Margin = new Thickness(-8d, 0d, -8d, 6d)
        };
        separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
        betPanel.Children.Add(separator);
        layoutRoot.Children.Add(betPanel);

        // Selections of the parlay
        var detailsScroll = new ScrollView();
        Grid.SetRow(detailsScroll, 3);
        var detailsStack = new ItemsStack();
        detailsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("ParlayBet.Details"));
        detailsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(new BetDetailTemplate().LoadDataTemplate));
        detailsScroll.Content = detailsStack;
        layoutRoot.Children.Add(detailsScroll);

        // Action buttons
        var buttonsGrid = new Grid
        {
            HeightRequest = 50d,
            ColumnSpacing = 5d
        };
        Grid.SetRow(buttonsGrid, 4);
        buttonsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: StaticConverter("IsNotNull")));

        var placeBetButton = new ButtonEx
        {
            Style = (Style)FindStaticResource("PrimaryButton"),
            Margin = new Thickness(12d, 0d, 12d, 4d),
            Text = "Place Bet"
        };
        placeBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold", converter: StaticConverter("Not")));
        placeBetButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.CreateBetCommand"));
        buttonsGrid.Children.Add(placeBetButton);

        var acceptLineChangesButton = new Button
        {
            Margin = new Thickness(12d, 0d, 12d, 4d),
            Text = "Accept Line Changes"
        };
        acceptLineChangesButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasLineChangeErrors"));
        acceptLineChangesButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.AcceptLineChangesCommand"));
        buttonsGrid.Children.Add(acceptLineChangesButton);

        var repeatBetButton = new Button
        {
            Margin = new Thickness(12d, 0d, 12d, 4d),
            Text = "Repeat Bet"
        };
        repeatBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold"));
        repeatBetButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.ResetSoldCommand"));
        buttonsGrid.Children.Add(repeatBetButton);
        layoutRoot.Children.Add(buttonsGrid);

        var busyIndicator = new BusyIndicator();
        Grid.SetRow(busyIndicator, 0);
        Grid.SetRowSpan(busyIndicator, 5);
        busyIndicator.SetDynamicResource(VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
        busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, new Binding("IsBusy"));
        busyIndicator.SetBinding(BusyIndicator.BusyMessageProperty, new Binding("BusyMessage"));
        layoutRoot.Children.Add(busyIndicator);

        Content = layoutRoot;
    }

    private object FindStaticResource(string key)
    {
        // A key in this view's own resources takes precedence over the application-wide one.
        if (Resources.TryGetValue(key, out var value))
            return value;
        return Application.Current.Resources[key];
    }

    private IValueConverter StaticConverter(string key)
    {
        return (IValueConverter)FindStaticResource(key);
    }

    private static Thickness PlatformCaptionMargin()
    {
        if (DeviceInfo.Platform == DevicePlatform.Android)
            return new Thickness(4d, 8d, 0d, -10d);
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            return new Thickness(4d, 8d, 0d, 2d);
        // Platforms other than Android and iOS get a zero margin.
        return default;
    }
}
