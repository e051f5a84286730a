using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using MELNOVIK.Controls;
using MELNOVIK.Converters;

namespace MELNOVIK.Views.Live
{
    public partial class BetSlipView : ContentView
    {
        /// <summary>
        /// Builds the bet slip in code. It names the two amount entries, then fills the view's own
        /// Resources with converters and a preset button style before any control looks them up.
        /// Every binding resolves against the binding context. The root frame becomes Content last.
        /// </summary>
        [MemberNotNull(nameof(RiskAmountEntry))]
        [MemberNotNull(nameof(WinAmountEntry))]
        private void InitializeComponent()
        {
            EntryEx riskAmountEntry = new EntryEx();
            EntryEx winAmountEntry = new EntryEx();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("RiskAmountEntry", riskAmountEntry);
            if (riskAmountEntry.StyleId == null)
            {
                riskAmountEntry.StyleId = "RiskAmountEntry";
            }
            nameScope.RegisterName("WinAmountEntry", winAmountEntry);
            if (winAmountEntry.StyleId == null)
            {
                winAmountEntry.StyleId = "WinAmountEntry";
            }
            this.RiskAmountEntry = riskAmountEntry;
            this.WinAmountEntry = winAmountEntry;

            ResourceDictionary resourceDictionary = new ResourceDictionary();
            base.Resources = resourceDictionary;

            LineChangeFlagsToPointsColorConverter lineChangeFlagsToPointsColorConverter = new LineChangeFlagsToPointsColorConverter();
            lineChangeFlagsToPointsColorConverter.NormalColor = (Color)this.FindStaticResource("InverseColorForeground");
            lineChangeFlagsToPointsColorConverter.ChangedColor = (Color)this.FindStaticResource("ColorLiveBetSlipLineChange");
            resourceDictionary.Add("PointsColorConverter", lineChangeFlagsToPointsColorConverter);

            LineChangeFlagsToOddsColorConverter lineChangeFlagsToOddsColorConverter = new LineChangeFlagsToOddsColorConverter();
            lineChangeFlagsToOddsColorConverter.NormalColor = (Color)this.FindStaticResource("InverseColorForeground");
            lineChangeFlagsToOddsColorConverter.ChangedColor = (Color)this.FindStaticResource("ColorLiveBetSlipLineChange");
            resourceDictionary.Add("OddsColorConverter", lineChangeFlagsToOddsColorConverter);

            PresetAmountCaptionConverter presetAmountCaptionConverter = new PresetAmountCaptionConverter();
            presetAmountCaptionConverter.NullCaption = "SET";
            resourceDictionary.Add("PresetCaptionConverter", presetAmountCaptionConverter);

            LineChangeFlagsToMessageConverter lineChangeFlagsToMessageConverter = new LineChangeFlagsToMessageConverter();
            lineChangeFlagsToMessageConverter.PointsChangeMessage = "Points have changed";
            lineChangeFlagsToMessageConverter.OddsChangeMessage = "Odds have changed";
            lineChangeFlagsToMessageConverter.PointsAndOddsChangeMessage = "Points and odds have changed";
            resourceDictionary.Add("LineChangeMessageConverter", lineChangeFlagsToMessageConverter);

            LineChangeFlagsToBoolConverter lineChangeFlagsToBoolConverter = new LineChangeFlagsToBoolConverter();
            lineChangeFlagsToBoolConverter.ChangedValue = true;
            resourceDictionary.Add("LineChangedConverter", lineChangeFlagsToBoolConverter);

            LineChangeFlagsToBoolConverter lineChangeFlagsToBoolConverter2 = new LineChangeFlagsToBoolConverter();
            lineChangeFlagsToBoolConverter2.ChangedValue = false;
            resourceDictionary.Add("LineNotChangedConverter", lineChangeFlagsToBoolConverter2);

            Style presetButtonStyle = new Style(typeof(Button));
            presetButtonStyle.BasedOn = (Style)this.FindStaticResource("InverseButtonStyle");
            presetButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Fill });
            presetButtonStyle.Setters.Add(new Setter { Property = VisualElement.MinimumWidthRequestProperty, Value = 60d });
            presetButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0d) });
            presetButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 2 });
            resourceDictionary.Add("PresetButtonStyle2", presetButtonStyle);
            base.Resources = resourceDictionary;

            Frame frame = new Frame();
            frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "InverseColorBackground");

            StackLayout root = new StackLayout();
            root.Spacing = 0d;

            StackLayout card = new StackLayout();
            card.Spacing = 0d;
            card.Margin = new Thickness(0d, 0d, 0d, 6d);
            card.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet", converter: (IValueConverter)this.FindStaticResource("IsNotNull")));

            Label gameTitleLabel = new Label();
            gameTitleLabel.SetBinding(Label.TextProperty, new Binding("Bet.GameTitle"));
            gameTitleLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
            gameTitleLabel.LineBreakMode = LineBreakMode.WordWrap;
            card.Children.Add(gameTitleLabel);

            Label propTitleLabel = new Label();
            propTitleLabel.SetBinding(Label.TextProperty, new Binding("Bet.PropTitle"));
            propTitleLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForeground");
            card.Children.Add(propTitleLabel);

            StackLayout outcomeRow = new StackLayout();
            outcomeRow.Orientation = StackOrientation.Horizontal;

            Label outcomeLabel = new Label();
            outcomeLabel.SetBinding(Label.TextProperty, new Binding("Bet.OutcomeName"));
            outcomeLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForeground");
            outcomeRow.Children.Add(outcomeLabel);

            Label frozenLabel = new Label();
            frozenLabel.Text = "Frozen";
            frozenLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.IsActive", converter: (IValueConverter)this.FindStaticResource("Not")));
            frozenLabel.SetDynamicResource(Label.TextColorProperty, "ColorError");
            outcomeRow.Children.Add(frozenLabel);

            StackLayout lineRow = new StackLayout();
            lineRow.Orientation = StackOrientation.Horizontal;
            lineRow.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.IsActive"));

            Label pointsLabel = new Label();
            pointsLabel.SetBinding(Label.TextProperty, new Binding("Bet.DisplayPoints"));
            pointsLabel.SetBinding(Label.TextColorProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("PointsColorConverter")));
            pointsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.DisplayPoints", converter: (IValueConverter)this.FindStaticResource("IsNotNullOrEmpty")));
            lineRow.Children.Add(pointsLabel);

            Label oddsLabel = new Label();
            oddsLabel.SetBinding(Label.TextProperty, new Binding("Bet.DisplayOdds"));
            oddsLabel.SetBinding(Label.TextColorProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("OddsColorConverter")));
            lineRow.Children.Add(oddsLabel);

            outcomeRow.Children.Add(lineRow);
            card.Children.Add(outcomeRow);
            root.Children.Add(card);

            StackLayout acceptLineChangesPanel = new StackLayout();
            acceptLineChangesPanel.Spacing = 0d;
            acceptLineChangesPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.IsActive"));

            ContentView lineChangeBox = new ContentView();
            lineChangeBox.HorizontalOptions = LayoutOptions.Fill;
            lineChangeBox.VerticalOptions = LayoutOptions.Start;
            lineChangeBox.Padding = new Thickness(8d, 4d);
            lineChangeBox.Margin = new Thickness(0d, 0d, 0d, 6d);
            lineChangeBox.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
            lineChangeBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("LineChangedConverter")));

            Label lineChangeLabel = new Label();
            lineChangeLabel.SetBinding(Label.TextProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("LineChangeMessageConverter")));
            lineChangeLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
            lineChangeBox.Content = lineChangeLabel;
            acceptLineChangesPanel.Children.Add(lineChangeBox);

            StackLayout amountPanel = new StackLayout();
            amountPanel.Spacing = 0d;
            amountPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("LineNotChangedConverter")));

            ContentView amountErrorBox = new ContentView();
            amountErrorBox.HorizontalOptions = LayoutOptions.Fill;
            amountErrorBox.VerticalOptions = LayoutOptions.Start;
            amountErrorBox.Padding = new Thickness(8d, 4d);
            amountErrorBox.Margin = new Thickness(0d, 0d, 0d, 6d);
            amountErrorBox.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
            amountErrorBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.BetAmountErrorMessage", converter: (IValueConverter)this.FindStaticResource("IsNotNullOrEmpty")));

            Label amountErrorLabel = new Label();
            amountErrorLabel.SetBinding(Label.TextProperty, new Binding("Bet.BetAmountErrorMessage"));
            amountErrorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
            amountErrorBox.Content = amountErrorLabel;
            amountPanel.Children.Add(amountErrorBox);

            Grid presetBox = new Grid();
            presetBox.RowSpacing = 0d;
            presetBox.Margin = new Thickness(0d, 0d, 0d, 6d);
            presetBox.ColumnSpacing = 4d;
            presetBox.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            presetBox.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            presetBox.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            presetBox.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            OnPlatform<Thickness> captionMargin = new OnPlatform<Thickness>();
            captionMargin.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = new Thickness(4d, 8d, 0d, -10d) });
            captionMargin.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = new Thickness(4d, 8d, 0d, 2d) });

            Label riskAmountLabel = new Label();
            Grid.SetColumn(riskAmountLabel, 0);
            Grid.SetRow(riskAmountLabel, 0);
            riskAmountLabel.Text = "Risk amount";
            riskAmountLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
            riskAmountLabel.FontSize = (double)this.FindStaticResource("FontSizeMicro");
            riskAmountLabel.Margin = captionMargin;
            presetBox.Children.Add(riskAmountLabel);

            Grid.SetColumn(riskAmountEntry, 0);
            Grid.SetRow(riskAmountEntry, 1);
            riskAmountEntry.Style = (Style)this.FindStaticResource("InverseEntryExStyle");
            riskAmountEntry.SetBinding(Entry.TextProperty, new Binding("Bet.RiskAmountEdit", BindingMode.TwoWay));
            riskAmountEntry.Keyboard = Keyboard.Numeric;
            riskAmountEntry.Margin = new Thickness(0d);
            riskAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("Bet.IsBetAmountValid"));
            riskAmountEntry.ReturnType = ReturnType.Done;
            presetBox.Children.Add(riskAmountEntry);

            Label winAmountLabel = new Label();
            Grid.SetColumn(winAmountLabel, 1);
            Grid.SetRow(winAmountLabel, 0);
            winAmountLabel.Text = "To-win amount";
            winAmountLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
            winAmountLabel.FontSize = (double)this.FindStaticResource("FontSizeMicro");
            winAmountLabel.Margin = captionMargin;
            presetBox.Children.Add(winAmountLabel);

            Grid.SetColumn(winAmountEntry, 1);
            Grid.SetRow(winAmountEntry, 1);
            winAmountEntry.Style = (Style)this.FindStaticResource("InverseEntryExStyle");
            winAmountEntry.SetBinding(Entry.TextProperty, new Binding("Bet.WinAmountEdit", BindingMode.TwoWay));
            winAmountEntry.Keyboard = Keyboard.Numeric;
            winAmountEntry.Margin = new Thickness(0d);
            winAmountEntry.SetBinding(EntryEx.IsValidProperty, new Binding("Bet.IsBetAmountValid"));
            winAmountEntry.ReturnType = ReturnType.Done;
            presetBox.Children.Add(winAmountEntry);

            amountPanel.Children.Add(presetBox);

            Grid presetButtons = new Grid();
            presetButtons.Margin = new Thickness(0d, 0d, 0d, 6d);
            presetButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            presetButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            presetButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            presetButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            presetButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            presetButtons.Children.Add(this.CreatePresetButton("Preset1", 0, true));
            presetButtons.Children.Add(this.CreatePresetButton("Preset2", 1, true));
            presetButtons.Children.Add(this.CreatePresetButton("Preset3", 2, true));
            presetButtons.Children.Add(this.CreatePresetButton("Preset4", 3, false));

            PathImage path = new PathImage();
            Grid.SetColumn(path, 4);
            path.WidthRequest = 20d;
            path.HeightRequest = 20d;
            path.Margin = new Thickness(12d, 0d, 0d, 0d);
            path.Path = (string)this.FindStaticResource("IconPathSettings");
            path.SetDynamicResource(PathImage.FillColorProperty, "InverseColorForeground");
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ConfigurePresetsCommand"));
            path.GestureRecognizers.Add(tapGestureRecognizer);
            presetButtons.Children.Add(path);

            amountPanel.Children.Add(presetButtons);
            acceptLineChangesPanel.Children.Add(amountPanel);

            Button button = new Button();
            button.Style = (Style)this.FindStaticResource("InverseButtonStyle");
            button.HorizontalOptions = LayoutOptions.Fill;
            button.Margin = new Thickness(0d, 0d, 0d, 6d);
            button.Text = "Accept Line Changes";
            button.SetBinding(VisualElement.IsVisibleProperty, new Binding("Bet.LineChangeFlags", converter: (IValueConverter)this.FindStaticResource("LineChangedConverter")));
            button.SetBinding(Button.CommandProperty, new Binding("AcceptLineChangesCommand"));
            acceptLineChangesPanel.Children.Add(button);

            root.Children.Add(acceptLineChangesPanel);

            Grid actionRow = new Grid();
            actionRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
            actionRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });

            ButtonEx cancelButton = new ButtonEx();
            Grid.SetColumn(cancelButton, 0);
            cancelButton.Style = (Style)this.FindStaticResource("InverseCancelButton");
            cancelButton.Text = "Cancel";
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CancelCommand"));
            cancelButton.Margin = new Thickness(0d, 0d, 2d, 0d);
            actionRow.Children.Add(cancelButton);

            ButtonEx placeBetButton = new ButtonEx();
            Grid.SetColumn(placeBetButton, 1);
            placeBetButton.Text = "Place Bet";
            placeBetButton.Style = (Style)this.FindStaticResource("InversePrimaryButton");
            placeBetButton.SetBinding(Button.CommandProperty, new Binding("PlaceBetCommand"));
            actionRow.Children.Add(placeBetButton);

            root.Children.Add(actionRow);
            frame.Content = root;
            this.Content = frame;
        }

        private Button CreatePresetButton(string presetPath, int column, bool hasTrailingMargin)
        {
            Button presetButton = new Button();
            Grid.SetColumn(presetButton, column);
            // Needs "PresetButtonStyle2" to be in the view's Resources already, so call this only
            // after InitializeComponent has added it.
            presetButton.Style = (Style)this.FindStaticResource("PresetButtonStyle2");
            presetButton.SetBinding(Button.TextProperty, new Binding(presetPath, converter: (IValueConverter)this.FindStaticResource("PresetCaptionConverter")));
            presetButton.SetBinding(Button.CommandProperty, new Binding("BetAmountPresetCommand"));
            // Binding the parameter to the same path as the caption passes that preset's current
            // value to BetAmountPresetCommand.
            presetButton.SetBinding(Button.CommandParameterProperty, new Binding(presetPath));
            if (hasTrailingMargin)
            {
                presetButton.Margin = new Thickness(0d, 0d, 2d, 0d);
            }
            return presetButton;
        }

        /// <summary>
        /// Checks the view's Resources first, then the application's. For example,
        /// "PresetButtonStyle2" is found locally and "InverseButtonStyle" comes from
        /// Application.Current.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (base.Resources != null && base.Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            // Also reached when Application.Current is null. A missing key throws instead of
            // returning null.
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }
    }
}
