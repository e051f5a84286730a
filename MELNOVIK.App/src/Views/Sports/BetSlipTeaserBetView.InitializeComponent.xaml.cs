/*
 * Builds the teaser bet slip in code. Bindings on IsEmpty and TeaserBet decide whether the top row
 * shows a message or the bet header. Selection details scroll in the middle, action buttons sit
 * below, and a busy overlay covers everything.
 */
using MELNOVIK.Controls;
using MELNOVIK.Models;
using MELNOVIK.ViewModels.Sports;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    /// <summary>
    /// BetSlipTeaserBetView
    /// </summary>
    public partial class BetSlipTeaserBetView
        : ContentView
    {

        void InitializeComponent()
        {
            var mainGrid = new Grid { RowSpacing = 0d };
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0d, 0d, 1d, 1d));
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Empty bet slip message
            var emptyLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d, 20d, 0d, 0d),
                Text = "Your bet slip is empty",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = (double)GetStaticResource("FontSizeMedium"),
                FontAttributes = FontAttributes.Italic
            };
            Grid.SetRow(emptyLabel, 0);
            emptyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty"));
            emptyLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            mainGrid.Children.Add(emptyLabel);

            // Teaser not possible message
            var notPossibleView = new ContentView();
            Grid.SetRow(notPossibleView, 0);
            notPossibleView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsEmpty", converter: (IValueConverter)GetStaticResource("Not")));
            var notPossibleLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d, 20d, 0d, 0d),
                Text = "A teaser is not possible with the selections that are currently on your bet slip.",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = (double)GetStaticResource("FontSizeMedium"),
                FontAttributes = FontAttributes.Italic
            };
            notPossibleLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet", converter: (IValueConverter)GetStaticResource("IsNull")));
            notPossibleLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            notPossibleView.Content = notPossibleLabel;
            mainGrid.Children.Add(notPossibleView);

            // Teaser bet header
            var betStack = new StackLayout
            {
                Spacing = 0d,
                Padding = new Thickness(8d, 4d, 8d, 0d)
            };
            Grid.SetRow(betStack, 0);
            betStack.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet", converter: (IValueConverter)GetStaticResource("IsNotNull")));

            // Sold ticket details
            var soldStack = new StackLayout { Spacing = 0d };
            soldStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.IsSold"));

            var ticketLabel = new Label();
            ticketLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.SoldEtsn", stringFormat: "Ticket number {0}"));
            soldStack.Children.Add(ticketLabel);

            var placedLabel = new Label();
            placedLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.SoldDateTime", stringFormat: "Placed {0:MMM d, h\\:mm tt}"));
            soldStack.Children.Add(placedLabel);

            var amountsStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            amountsStack.Children.Add(new Label { Text = "Risk:" });
            var soldRiskLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            soldRiskLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.SoldRiskAmount", stringFormat: "{0:C}"));
            amountsStack.Children.Add(soldRiskLabel);
            amountsStack.Children.Add(new Label { Text = "To Win:" });
            var soldToWinLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            soldToWinLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.SoldToWinAmount", stringFormat: "{0:C}"));
            amountsStack.Children.Add(soldToWinLabel);
            soldStack.Children.Add(amountsStack);

            var betDescriptionLabel = new Label
            {
                FontSize = (double)GetStaticResource("FontSizeMedium"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            betDescriptionLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.BetDescription"));
            soldStack.Children.Add(betDescriptionLabel);
            betStack.Children.Add(soldStack);

            // Teaser type selection
            var teaserStack = new StackLayout();
            teaserStack.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet.IsSold", converter: (IValueConverter)GetStaticResource("Not")));

            var teaserPicker = new Picker { Title = "Select a teaser type" };
            teaserPicker.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.HasAvailableTeasers"));
            teaserPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("TeaserBet.AvailableTeasers"));
            teaserPicker.ItemDisplayBinding = new Binding("TeaserDesc");
            teaserPicker.SetBinding(Picker.SelectedItemProperty, new Binding("TeaserBet.SelectedTeaser", BindingMode.TwoWay));
            teaserStack.Children.Add(teaserPicker);

            var noTeasersLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "There are no teasers that can accommodate this combination of selections",
                LineBreakMode = LineBreakMode.WordWrap,
                FontSize = (double)GetStaticResource("FontSizeMedium"),
                FontAttributes = FontAttributes.Italic
            };
            noTeasersLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet.HasAvailableTeasers", converter: (IValueConverter)GetStaticResource("Not")));
            noTeasersLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            teaserStack.Children.Add(noTeasersLabel);
            betStack.Children.Add(teaserStack);

            // To-win limited warning
            var warningView = new ContentView { Padding = new Thickness(8d, 2d, 8d, 4d) };
            warningView.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.ToWinLimited"));
            warningView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWarning");
            var warningLabel = new Label
            {
                Text = "WARNING: Win amount was limited by rule. You may be able to win the same amount while risking less."
            };
            warningLabel.SetDynamicResource(Label.TextColorProperty, "ColorWarningForeground");
            warningView.Content = warningLabel;
            betStack.Children.Add(warningView);

            // Bet amount error
            var amountErrorView = new ContentView { Padding = new Thickness(8d, 2d, 8d, 4d) };
            amountErrorView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet.BetAmountErrorMessage", converter: (IValueConverter)GetStaticResource("IsNotNullOrEmpty")));
            amountErrorView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
            var amountErrorLabel = new Label();
            amountErrorLabel.SetBinding(Label.TextProperty, new Binding("TeaserBet.BetAmountErrorMessage"));
            amountErrorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
            amountErrorView.Content = amountErrorLabel;
            betStack.Children.Add(amountErrorView);

            // Bet errors
            var betErrorsStack = new ItemsStack();
            betErrorsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.HasBetErrors"));
            betErrorsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("TeaserBet.BetErrors"));
            betErrorsStack.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
            betErrorsStack.SetValue(StackLayout.SpacingProperty, 0d);
            betErrorsStack.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(8d, 2d, 8d, 4d));
            var betErrorTemplate = new DataTemplate(new BetErrorTemplateLoader { root = this }.LoadDataTemplate);
            betErrorsStack.SetValue(ItemsStack.ItemTemplateProperty, betErrorTemplate);
            betStack.Children.Add(betErrorsStack);

            // Bet amounts
            var amountGrid = new Grid
            {
                RowSpacing = 0d,
                Margin = Device.RuntimePlatform == Device.iOS
                    ? new Thickness(0d, 0d, 0d, 6d)
                    : new Thickness(0d)
            };
            amountGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.CanEditBetAmounts"));
            amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            amountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            amountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            Thickness amountLabelMargin;
            if (Device.RuntimePlatform == Device.Android)
                amountLabelMargin = new Thickness(4d, 8d, 0d, -10d);
            else if (Device.RuntimePlatform == Device.iOS)
                amountLabelMargin = new Thickness(4d, 8d, 0d, 2d);
            else
                amountLabelMargin = new Thickness();

            var riskAmountLabel = new Label
            {
                Text = "Risk amount",
                FontSize = (double)GetStaticResource("FontSizeMicro"),
                Margin = amountLabelMargin
            };
            Grid.SetColumn(riskAmountLabel, 0);
            Grid.SetRow(riskAmountLabel, 0);
            riskAmountLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            amountGrid.Children.Add(riskAmountLabel);

            RiskAmountEntry = new EntryEx
            {
                Keyboard = Keyboard.Numeric,
                Margin = new Thickness(0d),
                ReturnType = ReturnType.Next
            };
            Grid.SetColumn(RiskAmountEntry, 0);
            Grid.SetRow(RiskAmountEntry, 1);
            RiskAmountEntry.SetBinding(Entry.TextProperty, new Binding("TeaserBet.RiskAmountEdit", BindingMode.TwoWay));
            RiskAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("TeaserBet.IsBetAmountValid"));
            RiskAmountEntry.Completed += RiskAmountEntry_OnCompleted;
            amountGrid.Children.Add(RiskAmountEntry);

            var winAmountLabel = new Label
            {
                Text = "To-win amount",
                FontSize = (double)GetStaticResource("FontSizeMicro"),
                Margin = amountLabelMargin
            };
            Grid.SetColumn(winAmountLabel, 1);
            Grid.SetRow(winAmountLabel, 0);
            winAmountLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            amountGrid.Children.Add(winAmountLabel);

            WinAmountEntry = new EntryEx
            {
                Keyboard = Keyboard.Numeric,
                Margin = new Thickness(0d),
                ReturnType = ReturnType.Done
            };
            Grid.SetColumn(WinAmountEntry, 1);
            Grid.SetRow(WinAmountEntry, 1);
            WinAmountEntry.SetBinding(Entry.TextProperty, new Binding("TeaserBet.WinAmountEdit", BindingMode.TwoWay));
            WinAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("TeaserBet.IsBetAmountValid"));
            amountGrid.Children.Add(WinAmountEntry);
            betStack.Children.Add(amountGrid);

            var selectionsLabel = new Label
            {
                Text = "Selections:",
                FontSize = (double)GetStaticResource("FontSizeMedium"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "CustomBoldFont"
            };
            betStack.Children.Add(selectionsLabel);

            var separator = new BoxView
            {
                HeightRequest = 1d,
                Margin = new Thickness(-8d, 0d, -8d, 6d)
            };
            separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
            betStack.Children.Add(separator);
            mainGrid.Children.Add(betStack);

            // Selection details
            var detailsScroll = new ScrollView();
            Grid.SetRow(detailsScroll, 1);
            var detailsStack = new ItemsStack();
            detailsStack.SetBinding(ItemsStack.ItemsSourceProperty, new Binding("TeaserBet.Details"));
            var detailTemplateSelector = new TeaserDetailTemplateSelector
            {
                EnabledDetailTemplate = new DataTemplate(new EnabledDetailTemplateLoader { root = this }.LoadDataTemplate),
                DisabledDetailTemplate = new DataTemplate(new DisabledDetailTemplateLoader { root = this }.LoadDataTemplate)
            };
            detailsStack.SetValue(ItemsStack.ItemTemplateProperty, detailTemplateSelector);
            detailsScroll.Content = detailsStack;
            mainGrid.Children.Add(detailsScroll);

            // Buttons
            var buttonGrid = new Grid();
            Grid.SetRow(buttonGrid, 2);
            buttonGrid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet", converter: (IValueConverter)GetStaticResource("IsNotNull")));

            var placeBetButton = new ButtonEx
            {
                Style = (Style)GetStaticResource("PrimaryButton"),
                Margin = new Thickness(12d, 0d, 12d, 4d),
                Text = "Place Bet"
            };
            placeBetButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TeaserBet.IsSold", converter: (IValueConverter)GetStaticResource("Not")));
            placeBetButton.SetBinding(Button.CommandProperty, new Binding("TeaserBet.CreateBetCommand"));
            buttonGrid.Children.Add(placeBetButton);

            var acceptLineChangesButton = new Button
            {
                Margin = new Thickness(12d, 0d, 12d, 4d),
                Text = "Accept Line Changes"
            };
            acceptLineChangesButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.HasLineChangeErrors"));
            acceptLineChangesButton.SetBinding(Button.CommandProperty, new Binding("TeaserBet.AcceptLineChangesCommand"));
            buttonGrid.Children.Add(acceptLineChangesButton);

            var repeatBetButton = new Button
            {
                Margin = new Thickness(12d, 0d, 12d, 4d),
                Text = "Repeat Bet"
            };
            repeatBetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("TeaserBet.IsSold"));
            repeatBetButton.SetBinding(Button.CommandProperty, new Binding("TeaserBet.ResetSoldCommand"));
            buttonGrid.Children.Add(repeatBetButton);
            mainGrid.Children.Add(buttonGrid);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(mainGrid);

            // Busy overlay
            var busyOverlay = new ContentView
            {
                BackgroundColor = (Color)GetStaticResource("BusyOverlayColor")
            };
            AbsoluteLayout.SetLayoutFlags(busyOverlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(busyOverlay, new Rectangle(0d, 0d, 1d, 1d));
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            rootLayout.Children.Add(busyOverlay);

            var busyStack = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(busyStack, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(busyStack, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            busyStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            var busyIndicator = new ActivityIndicator();
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            busyStack.Children.Add(busyIndicator);
            var busyMessageLabel = new Label();
            busyMessageLabel.SetBinding(Label.TextProperty, new Binding("BusyMessage"));
            busyStack.Children.Add(busyMessageLabel);
            rootLayout.Children.Add(busyStack);

            Content = rootLayout;
        }

        static object GetStaticResource(string key)
        {
            return Application.Current.Resources[key];
        }

        void RiskAmountEntry_OnCompleted(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (RiskAmountEntry != null && WinAmountEntry != null)
                    {
                        // Pressing Next in the risk entry moves focus to the to-win entry.
                        WinAmountEntry.Focus();
                    }
                }
                catch { }
            });
        }

    }

}
