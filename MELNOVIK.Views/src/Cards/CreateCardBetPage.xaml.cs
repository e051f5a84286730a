/*
 * Builds the card bet page's UI in code: it registers three converters as page resources, then
 * fills a three-row grid with a header, a scrolling selections list and a bet panel, binding each
 * element to view-model properties by name.
 */
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Cards;

//--------------------------------------------------------------------------------

public partial class CreateCardBetPage : ContentPage, IPageLifetime
{
    //----------------------------------------------------------------------------

    private void InitializeComponent()
    {
        Title = "Card Bet";

        Resources.Add("SelectionLimitVisibilityConverter", new SelectionLimitVisibilityConverter());

        var selectionLimitColorConverter = new BoolToColorConverter();
        selectionLimitColorConverter.TrueColor = FindResource<Color>("ColorForeground");
        selectionLimitColorConverter.FalseColor = FindResource<Color>("ColorForegroundSecondary");
        Resources.Add("SelectionLimitColorConverter", selectionLimitColorConverter);

        var selectionLimitDecorationsConverter = new BoolToTextDecorationsConverter();
        selectionLimitDecorationsConverter.TrueDecorations = TextDecorations.None;
        selectionLimitDecorationsConverter.FalseDecorations = TextDecorations.Strikethrough;
        Resources.Add("SelectionLimitDecorationsConverter", selectionLimitDecorationsConverter);

        var layoutGrid = new Grid { RowSpacing = 0 };
        layoutGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        layoutGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        layoutGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        // Header: card name, description, limit warning and selections caption

        var header = new StackLayout { Spacing = 0, Padding = new Thickness(8, 8, 8, 0) };
        Grid.SetRow(header, 0);

        var nameLabel = new Label
        {
            FontSize = FindResource<double>("FontSizeMedium"),
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        nameLabel.SetBinding(Label.TextProperty, "CardDefName");
        header.Children.Add(nameLabel);

        var descriptionLabel = new Label
        {
            FontSize = FindResource<double>("FontSizeMedium"),
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        descriptionLabel.SetBinding(Label.TextProperty, "CardDescription");
        header.Children.Add(descriptionLabel);

        var rangeWarning = new ContentView
        {
            BackgroundColor = FindResource<Color>("ColorWarning"),
            Padding = new Thickness(4),
            Content = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = FindResource<Color>("ColorWarningForeground"),
                Text = "The limit for this set of selections is lower than the minimum bet. Removing one or more selections may resolve the problem."
            }
        };
        rangeWarning.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMinMaxRangeValid", converter: FindResource<IValueConverter>("Not")));
        header.Children.Add(rangeWarning);

        header.Children.Add(new Label
        {
            Text = "Selections",
            Margin = new Thickness(0, 8, 0, 2)
        });

        header.Children.Add(new BoxView
        {
            Color = FindResource<Color>("ColorSeparator"),
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill,
            Margin = new Thickness(-8, 0)
        });

        layoutGrid.Children.Add(header);

        // Selections list

        var selectionsStack = new ItemsStack { Spacing = 0 };
        selectionsStack.SetBinding(ItemsStack.ItemsSourceProperty, "Selections");
        selectionsStack.SetValue(ItemsStack.ItemTemplateProperty, new DataTemplate(LoadDataTemplate));

        var selectionsScroll = new ScrollView
        {
            Padding = new Thickness(0),
            Content = selectionsStack
        };
        Grid.SetRow(selectionsScroll, 1);
        layoutGrid.Children.Add(selectionsScroll);

        // Bet panel

        var betPanel = new Grid();
        Grid.SetRow(betPanel, 2);
        betPanel.SetBinding(VisualElement.IsVisibleProperty, "IsBetValid");
        betPanel.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        betPanel.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        var betDetails = new Grid();
        Grid.SetRow(betDetails, 0);
        betDetails.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Star)));
        betDetails.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(2, GridUnitType.Star)));

        var amountGrid = new Grid { RowSpacing = 0, Padding = new Thickness(8, 0, 0, 0) };
        Grid.SetColumn(amountGrid, 0);
        amountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        amountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        amountGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

        var amountCaption = new Label
        {
            Text = "Bet amount",
            FontSize = FindResource<double>("FontSizeMicro"),
            Margin = MicroLabelMargin()
        };
        Grid.SetRow(amountCaption, 0);
        amountCaption.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        amountGrid.Children.Add(amountCaption);

        var minBetSpan = new Span();
        minBetSpan.SetBinding(Span.TextProperty, new Binding("MinBetAmount", BindingMode.OneWay, FindResource<IValueConverter>("FormatCurrency")));

        var maxBetSpan = new Span();
        maxBetSpan.SetBinding(Span.TextProperty, new Binding("MaxBetAmount", BindingMode.OneWay, FindResource<IValueConverter>("FormatCurrency")));

        var rangeText = new FormattedString();
        rangeText.Spans.Add(minBetSpan);
        rangeText.Spans.Add(new Span { Text = " - " });
        rangeText.Spans.Add(maxBetSpan);

        var rangeLabel = new Label
        {
            FontSize = FindResource<double>("FontSizeMicro"),
            Margin = MicroLabelMargin(),
            FormattedText = rangeText
        };
        Grid.SetRow(rangeLabel, 1);
        amountGrid.Children.Add(rangeLabel);

        var amountEntry = new EntryEx
        {
            Keyboard = Keyboard.Numeric,
            Margin = new Thickness(0),
            ReturnType = ReturnType.Done
        };
        Grid.SetRow(amountEntry, 2);
        amountEntry.SetBinding(Entry.TextProperty, new Binding("BetAmountEdit", BindingMode.TwoWay));
        amountEntry.SetBinding(EntryEx.IsValidProperty, "IsBetAmountValid");
        amountGrid.Children.Add(amountEntry);

        betDetails.Children.Add(amountGrid);

        var errorView = new ContentView
        {
            Margin = new Thickness(12, 8, 0, 0),
            Padding = new Thickness(6, 2, 6, 6),
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = FindResource<Color>("ColorError")
        };
        Grid.SetColumn(errorView, 1);
        errorView.SetBinding(VisualElement.IsVisibleProperty, new Binding("BetAmountErrorMessage", converter: FindResource<IValueConverter>("IsNotNullOrEmpty")));

        var errorLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
        errorLabel.SetBinding(Label.TextProperty, "BetAmountErrorMessage");
        errorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
        errorView.Content = errorLabel;

        betDetails.Children.Add(errorView);

        var summaryGrid = new Grid { RowSpacing = 0, Margin = new Thickness(12, 8, 8, 0) };
        Grid.SetColumn(summaryGrid, 1);
        summaryGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("BetAmountErrorMessage", converter: FindResource<IValueConverter>("IsNullOrEmpty")));
        summaryGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        summaryGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        summaryGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

        var costCaption = new Label { Text = "Cost" };
        Grid.SetRow(costCaption, 0);
        Grid.SetColumn(costCaption, 0);
        summaryGrid.Children.Add(costCaption);

        var toWinCaption = new Label { Text = "To win" };
        Grid.SetRow(toWinCaption, 1);
        Grid.SetColumn(toWinCaption, 0);
        summaryGrid.Children.Add(toWinCaption);

        var costLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetRow(costLabel, 0);
        Grid.SetColumn(costLabel, 1);
        costLabel.SetBinding(Label.TextProperty, new Binding("BetAmount", converter: FindResource<IValueConverter>("FormatCurrency")));
        summaryGrid.Children.Add(costLabel);

        var toWinLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End
        };
        Grid.SetRow(toWinLabel, 1);
        Grid.SetColumn(toWinLabel, 1);
        toWinLabel.SetBinding(Label.TextProperty, new Binding("ToWinAmount", converter: FindResource<IValueConverter>("FormatCurrency")));
        summaryGrid.Children.Add(toWinLabel);

        var limitedLabel = new Label
        {
            BackgroundColor = FindResource<Color>("ColorWarning"),
            TextColor = FindResource<Color>("ColorWarningForeground"),
            Text = "Win amount limited by the max payout. You may be able to win the same amount while risking less."
        };
        Grid.SetRow(limitedLabel, 2);
        Grid.SetColumn(limitedLabel, 0);
        Grid.SetColumnSpan(limitedLabel, 3);
        limitedLabel.SetBinding(VisualElement.IsVisibleProperty, "ToWinLimited");
        summaryGrid.Children.Add(limitedLabel);

        betDetails.Children.Add(summaryGrid);

        betPanel.Children.Add(betDetails);

        var placeBetButton = new ButtonEx
        {
            Style = FindResource<Style>("PrimaryButton"),
            Margin = new Thickness(12, 4),
            Text = "Place Bet"
        };
        Grid.SetRow(placeBetButton, 1);
        placeBetButton.SetBinding(Button.CommandProperty, "PlaceBetCommand");
        betPanel.Children.Add(placeBetButton);

        layoutGrid.Children.Add(betPanel);

        Content = layoutGrid;
    }

    //----------------------------------------------------------------------------

    private static Thickness MicroLabelMargin()
    {
        // On Android the bottom margin is −10, which pulls the next row up; iOS gets 2, and other
        // platforms get zero.
        if (DeviceInfo.Platform == DevicePlatform.Android)
            return new Thickness(4, 8, 0, -10);

        if (DeviceInfo.Platform == DevicePlatform.iOS)
            return new Thickness(4, 8, 0, 2);

        return new Thickness();
    }

    //----------------------------------------------------------------------------

    private T FindResource<T>(string key)
    {
        // Page resources are checked before application ones. If a value is found but has the
        // wrong type, the cast throws.
        if (Resources.TryGetValue(key, out var value))
            return (T)value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return (T)value;

        throw new KeyNotFoundException($"Resource '{key}' not found.");
    }

    //----------------------------------------------------------------------------
}

//--------------------------------------------------------------------------------
