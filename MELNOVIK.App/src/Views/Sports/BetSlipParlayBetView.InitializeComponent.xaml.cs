/*
 * Builds the parlay bet slip view in code as a five-row grid, whose sections show or hide through
 * bindings to ParlayBet, null or sold, with a busy overlay across all rows.
 */
using System;
using System.ComponentModel;
using MELNOVIK.Controls;
using MELNOVIK.Views.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipParlayBetView : ContentView
    {
        private void InitializeComponent()
        {
            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Row 0: no parlay possible
            var noParlayLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 20, 0, 0),
                Text = "A parlay is not possible with the selections that are currently on your bet slip.",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = FindResource<double>("FontSizeMedium"),
                FontAttributes = FontAttributes.Italic
            };
            Grid.SetRow(noParlayLabel, 0);
            noParlayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: FindResource<IValueConverter>("IsNull")));
            noParlayLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            rootGrid.Children.Add(noParlayLabel);

            // Row 1: placed ticket
            var soldPanel = new StackLayout { Spacing = 0 };
            Grid.SetRow(soldPanel, 1);
            soldPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold") { FallbackValue = false });

            var ticketLabel = new Label();
            ticketLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldEtsn", stringFormat: "Ticket number {0}"));
            soldPanel.Children.Add(ticketLabel);

            var placedLabel = new Label();
            placedLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.SoldDateTime", stringFormat: "Placed {0:MMM d, h\\:mm tt}"));
            soldPanel.Children.Add(placedLabel);

            var soldAmountsPanel = new StackLayout { Orientation = StackOrientation.Horizontal };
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
                FontSize = FindResource<double>("FontSizeMedium"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            soldDescriptionLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetDescription"));
            soldPanel.Children.Add(soldDescriptionLabel);
            rootGrid.Children.Add(soldPanel);

            // Row 2: bet editing
            var betPanel = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(8, 4, 8, 0),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(betPanel, 2);
            betPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: FindResource<IValueConverter>("IsNotNull")));

            var betTypePanel = new StackLayout();
            betTypePanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold", converter: FindResource<IValueConverter>("Not")));

            var descriptionLabel = new Label
            {
                FontSize = FindResource<double>("FontSizeMedium"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasBetTypeOptions", converter: FindResource<IValueConverter>("Not")));
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetDescription"));
            betTypePanel.Children.Add(descriptionLabel);

            var betTypeButton = new DualTextButton
            {
                Font1Size = FindResource<double>("FontSizeMicro"),
                Font2Size = FindResource<double>("FontSizeMedium"),
                Font2Attributes = FontAttributes.Bold
            };
            betTypeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasBetTypeOptions"));
            betTypeButton.SetBinding(DualTextButton.Text1Property, new Binding("ParlayBet.BetTypeOptionCount", stringFormat: "Parlay type ({0} options):"));
            betTypeButton.SetBinding(DualTextButton.Text2Property, new Binding("ParlayBet.SelectedBetTypeOption.Description"));
            betTypeButton.SetBinding(DualTextButton.CommandProperty, new Binding("ParlayBet.SelectBetTypeCommand"));
            betTypePanel.Children.Add(betTypeButton);
            betPanel.Children.Add(betTypePanel);

            var toWinLimitedView = new ContentView { Padding = new Thickness(8, 2, 8, 4) };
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
            betErrorsStack.SetValue(StackLayout.SpacingProperty, 0d);
            betErrorsStack.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(8, 2, 8, 4));
            betErrorsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(new BetErrorItemTemplate { root = this }.LoadDataTemplate));
            betPanel.Children.Add(betErrorsStack);

            var amountsGrid = new Grid();
            amountsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.CanEditBetAmounts"));
            amountsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            amountsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var betAmountGrid = new Grid { RowSpacing = 0 };
            Grid.SetColumn(betAmountGrid, 0);
            betAmountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            betAmountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            betAmountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var betAmountLabel = new Label
            {
                Text = "Bet amount (each)",
                FontSize = FindResource<double>("FontSizeMicro"),
                Margin = GetAmountLabelMargin()
            };
            Grid.SetRow(betAmountLabel, 0);
            betAmountLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            betAmountGrid.Children.Add(betAmountLabel);

            var amountRangeText = new FormattedString();
            var minAmountSpan = new Span();
            minAmountSpan.SetBinding(Span.TextProperty, new Binding("ParlayBet.MinBetAmount", BindingMode.OneWay, FindResource<IValueConverter>("FormatCurrency")));
            amountRangeText.Spans.Add(minAmountSpan);
            amountRangeText.Spans.Add(new Span { Text = " - " });
            var maxAmountSpan = new Span();
            maxAmountSpan.SetBinding(Span.TextProperty, new Binding("ParlayBet.MaxBetAmount", BindingMode.OneWay, FindResource<IValueConverter>("FormatCurrency")));
            amountRangeText.Spans.Add(maxAmountSpan);

            var amountRangeLabel = new Label
            {
                FontSize = FindResource<double>("FontSizeMicro"),
                Margin = GetAmountLabelMargin(),
                FormattedText = amountRangeText
            };
            Grid.SetRow(amountRangeLabel, 1);
            betAmountGrid.Children.Add(amountRangeLabel);

            var betAmountEntry = new EntryEx
            {
                Keyboard = Keyboard.Numeric,
                Margin = new Thickness(0),
                ReturnType = ReturnType.Done
            };
            Grid.SetRow(betAmountEntry, 2);
            betAmountEntry.SetBinding(Entry.TextProperty, new Binding("ParlayBet.BetAmountEdit", BindingMode.TwoWay));
            betAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("ParlayBet.IsBetAmountValid"));
            betAmountGrid.Children.Add(betAmountEntry);
            amountsGrid.Children.Add(betAmountGrid);

            var totalsGrid = new Grid
            {
                RowSpacing = 0,
                Margin = new Thickness(12, 8, 8, 0)
            };
            Grid.SetColumn(totalsGrid, 1);
            totalsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.BetAmountErrorMessage", converter: FindResource<IValueConverter>("IsNullOrEmpty")));
            totalsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            totalsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            totalsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            totalsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            totalsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            totalsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var totalCostLabel = new Label { Text = "Total cost" };
            Grid.SetRow(totalCostLabel, 0);
            Grid.SetColumn(totalCostLabel, 0);
            totalsGrid.Children.Add(totalCostLabel);

            var toWinLabel = new Label { Text = "To win" };
            Grid.SetRow(toWinLabel, 1);
            Grid.SetColumn(toWinLabel, 0);
            totalsGrid.Children.Add(toWinLabel);

            var riskAmountLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(riskAmountLabel, 0);
            Grid.SetColumn(riskAmountLabel, 1);
            riskAmountLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.RiskAmount", converter: FindResource<IValueConverter>("FormatCurrency")));
            totalsGrid.Children.Add(riskAmountLabel);

            var toWinAmountLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(toWinAmountLabel, 1);
            Grid.SetColumn(toWinAmountLabel, 1);
            toWinAmountLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.ToWinAmount", converter: FindResource<IValueConverter>("FormatCurrency")));
            totalsGrid.Children.Add(toWinAmountLabel);
            amountsGrid.Children.Add(totalsGrid);

            var betAmountErrorView = new ContentView
            {
                Margin = new Thickness(12, 8, 0, 0),
                Padding = new Thickness(6, 2, 6, 6),
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = FindResource<Color>("ColorError")
            };
            Grid.SetColumn(betAmountErrorView, 1);
            betAmountErrorView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.BetAmountErrorMessage", converter: FindResource<IValueConverter>("IsNotNullOrEmpty")));
            var betAmountErrorLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
            betAmountErrorLabel.SetBinding(Label.TextProperty, new Binding("ParlayBet.BetAmountErrorMessage"));
            betAmountErrorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
            betAmountErrorView.Content = betAmountErrorLabel;
            amountsGrid.Children.Add(betAmountErrorView);
            betPanel.Children.Add(amountsGrid);

            betPanel.Children.Add(new Label
            {
                Text = "Selections:",
                FontSize = FindResource<double>("FontSizeMedium"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            });

            var separator = new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(-8, 0, -8, 6)
            };
            separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            betPanel.Children.Add(separator);
            rootGrid.Children.Add(betPanel);

            // Row 3: selections
            var selectionsScrollView = new ScrollView();
            Grid.SetRow(selectionsScrollView, 3);
            var selectionsStack = new ItemsStack();
            selectionsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("ParlayBet.Details"));
            selectionsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(new SelectionItemTemplate { root = this }.LoadDataTemplate));
            selectionsScrollView.Content = selectionsStack;
            rootGrid.Children.Add(selectionsScrollView);

            // Row 4: actions
            var buttonsGrid = new Grid();
            Grid.SetRow(buttonsGrid, 4);
            buttonsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet", converter: FindResource<IValueConverter>("IsNotNull")));

            var placeBetButton = new ButtonEx
            {
                Style = FindResource<Style>("PrimaryButton"),
                Margin = new Thickness(12, 0, 12, 4),
                Text = "Place Bet"
            };
            placeBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold", converter: FindResource<IValueConverter>("Not")));
            placeBetButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.CreateBetCommand"));
            buttonsGrid.Children.Add(placeBetButton);

            var acceptLineChangesButton = new Button
            {
                Margin = new Thickness(12, 0, 12, 4),
                Text = "Accept Line Changes"
            };
            acceptLineChangesButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.HasLineChangeErrors"));
            acceptLineChangesButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.AcceptLineChangesCommand"));
            buttonsGrid.Children.Add(acceptLineChangesButton);

            var repeatBetButton = new Button
            {
                Margin = new Thickness(12, 0, 12, 4),
                Text = "Repeat Bet"
            };
            repeatBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ParlayBet.IsSold"));
            repeatBetButton.SetBinding(Button.CommandProperty, new Binding("ParlayBet.ResetSoldCommand"));
            buttonsGrid.Children.Add(repeatBetButton);
            rootGrid.Children.Add(buttonsGrid);

            var busyIndicator = new BusyIndicator();
            Grid.SetRow(busyIndicator, 0);
            Grid.SetRowSpan(busyIndicator, 5);
            busyIndicator.SetDynamicResource(VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
            busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, new Binding("IsBusy"));
            busyIndicator.SetBinding(BusyIndicator.BusyMessageProperty, new Binding("BusyMessage"));
            rootGrid.Children.Add(busyIndicator);

            Content = rootGrid;
        }

        private static T FindResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        private static Thickness GetAmountLabelMargin()
        {
            // Android gets a negative bottom margin that pulls the next row up; platforms other
            // than Android and iOS get a zero Thickness.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return new Thickness(4, 8, 0, -10);
                case Device.iOS:
                    return new Thickness(4, 8, 0, 2);
                default:
                    return default(Thickness);
            }
        }
    }
}
