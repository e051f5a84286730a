/*
 * Builds the live bet slip view in code and binds every part to a view model that supplies Bet,
 * the preset values and the commands. The converters and preset style go into the local Resources
 * first, because later lookups read them back. The layout shows the bet description, then either a
 * line-change warning with an accept button or the amount entries and preset buttons, then Cancel
 * and Place Bet.
 */
namespace MELNOVIK.Views.Live
{
	using System.Collections.Generic;
	using MELNOVIK.Controls;
	using MELNOVIK.Converters;
	using global::Xamarin.Forms;

	public partial class BetSlipView : global::Xamarin.Forms.ContentView
	{
		private EntryEx RiskAmountEntry;
		private EntryEx WinAmountEntry;

		private void InitializeComponent()
		{
			var nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new global::Xamarin.Forms.Internals.NameScope();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);

			RiskAmountEntry = new EntryEx();
			nameScope.RegisterName("RiskAmountEntry", RiskAmountEntry);
			if (RiskAmountEntry.StyleId == null)
				RiskAmountEntry.StyleId = "RiskAmountEntry";
			WinAmountEntry = new EntryEx();
			nameScope.RegisterName("WinAmountEntry", WinAmountEntry);
			if (WinAmountEntry.StyleId == null)
				WinAmountEntry.StyleId = "WinAmountEntry";

			Resources = new ResourceDictionary();

			var pointsColorConverter = new LineChangeFlagsToPointsColorConverter();
			pointsColorConverter.NormalColor = GetStaticResource<Color>("InverseColorForeground");
			pointsColorConverter.ChangedColor = GetStaticResource<Color>("ColorLiveBetSlipLineChange");
			Resources.Add("PointsColorConverter", pointsColorConverter);

			var oddsColorConverter = new LineChangeFlagsToOddsColorConverter();
			oddsColorConverter.NormalColor = GetStaticResource<Color>("InverseColorForeground");
			oddsColorConverter.ChangedColor = GetStaticResource<Color>("ColorLiveBetSlipLineChange");
			Resources.Add("OddsColorConverter", oddsColorConverter);

			var presetCaptionConverter = new PresetAmountCaptionConverter();
			presetCaptionConverter.NullCaption = "SET";
			Resources.Add("PresetCaptionConverter", presetCaptionConverter);

			var lineChangeMessageConverter = new LineChangeFlagsToMessageConverter();
			lineChangeMessageConverter.PointsChangeMessage = "Points have changed";
			lineChangeMessageConverter.OddsChangeMessage = "Odds have changed";
			lineChangeMessageConverter.PointsAndOddsChangeMessage = "Points and odds have changed";
			Resources.Add("LineChangeMessageConverter", lineChangeMessageConverter);

			var lineChangedConverter = new LineChangeFlagsToBoolConverter();
			lineChangedConverter.ChangedValue = true;
			Resources.Add("LineChangedConverter", lineChangedConverter);

			var lineNotChangedConverter = new LineChangeFlagsToBoolConverter();
			lineNotChangedConverter.ChangedValue = false;
			Resources.Add("LineNotChangedConverter", lineNotChangedConverter);

			var presetButtonStyle = new Style(typeof(Button));
			presetButtonStyle.BasedOn = GetStaticResource<Style>("InverseButtonStyle");
			presetButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Fill });
			presetButtonStyle.Setters.Add(new Setter { Property = VisualElement.MinimumWidthRequestProperty, Value = 60d });
			presetButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
			presetButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 2 });
			Resources.Add("PresetButtonStyle2", presetButtonStyle);

			var frame = new Frame();
			frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "InverseColorBackground");

			var mainLayout = new StackLayout { Spacing = 0 };

			// Bet description
			var betLayout = new StackLayout { Spacing = 0, Margin = new Thickness(0, 0, 0, 6) };
			betLayout.SetBinding(VisualElement.IsVisibleProperty, "Bet", converter: GetStaticResource<IValueConverter>("IsNotNull"));

			var gameTitleLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
			gameTitleLabel.SetBinding(Label.TextProperty, "Bet.GameTitle");
			gameTitleLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
			betLayout.Children.Add(gameTitleLabel);

			var propTitleLabel = new Label();
			propTitleLabel.SetBinding(Label.TextProperty, "Bet.PropTitle");
			propTitleLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForeground");
			betLayout.Children.Add(propTitleLabel);

			var outcomeLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

			var outcomeNameLabel = new Label();
			outcomeNameLabel.SetBinding(Label.TextProperty, "Bet.OutcomeName");
			outcomeNameLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForeground");
			outcomeLayout.Children.Add(outcomeNameLabel);

			var frozenLabel = new Label { Text = "Frozen" };
			frozenLabel.SetBinding(VisualElement.IsVisibleProperty, "Bet.IsActive", converter: GetStaticResource<IValueConverter>("Not"));
			frozenLabel.SetDynamicResource(Label.TextColorProperty, "ColorError");
			outcomeLayout.Children.Add(frozenLabel);

			var lineLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
			lineLayout.SetBinding(VisualElement.IsVisibleProperty, "Bet.IsActive");

			var pointsLabel = new Label();
			pointsLabel.SetBinding(Label.TextProperty, "Bet.DisplayPoints");
			pointsLabel.SetBinding(Label.TextColorProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("PointsColorConverter"));
			pointsLabel.SetBinding(VisualElement.IsVisibleProperty, "Bet.DisplayPoints", converter: GetStaticResource<IValueConverter>("IsNotNullOrEmpty"));
			lineLayout.Children.Add(pointsLabel);

			var oddsLabel = new Label();
			oddsLabel.SetBinding(Label.TextProperty, "Bet.DisplayOdds");
			oddsLabel.SetBinding(Label.TextColorProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("OddsColorConverter"));
			lineLayout.Children.Add(oddsLabel);

			outcomeLayout.Children.Add(lineLayout);
			betLayout.Children.Add(outcomeLayout);
			mainLayout.Children.Add(betLayout);

			// Active bet
			var activeLayout = new StackLayout { Spacing = 0 };
			activeLayout.SetBinding(VisualElement.IsVisibleProperty, "Bet.IsActive");

			var lineChangeView = new ContentView
			{
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(8, 4),
				Margin = new Thickness(0, 0, 0, 6)
			};
			lineChangeView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
			lineChangeView.SetBinding(VisualElement.IsVisibleProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("LineChangedConverter"));

			var lineChangeLabel = new Label();
			lineChangeLabel.SetBinding(Label.TextProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("LineChangeMessageConverter"));
			lineChangeLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
			lineChangeView.Content = lineChangeLabel;
			activeLayout.Children.Add(lineChangeView);

			var amountLayout = new StackLayout { Spacing = 0 };
			amountLayout.SetBinding(VisualElement.IsVisibleProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("LineNotChangedConverter"));

			var amountErrorView = new ContentView
			{
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(8, 4),
				Margin = new Thickness(0, 0, 0, 6)
			};
			amountErrorView.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorError");
			amountErrorView.SetBinding(VisualElement.IsVisibleProperty, "Bet.BetAmountErrorMessage", converter: GetStaticResource<IValueConverter>("IsNotNullOrEmpty"));

			var amountErrorLabel = new Label();
			amountErrorLabel.SetBinding(Label.TextProperty, "Bet.BetAmountErrorMessage");
			amountErrorLabel.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
			amountErrorView.Content = amountErrorLabel;
			amountLayout.Children.Add(amountErrorView);

			var amountGrid = new Grid { RowSpacing = 0, Margin = new Thickness(0, 0, 0, 6) };
			amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			amountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			amountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var riskAmountLabel = new Label { Text = "Risk amount" };
			Grid.SetColumn(riskAmountLabel, 0);
			Grid.SetRow(riskAmountLabel, 0);
			riskAmountLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
			riskAmountLabel.FontSize = GetStaticResource<double>("FontSizeMicro");
			riskAmountLabel.Margin = GetAmountLabelMargin();
			amountGrid.Children.Add(riskAmountLabel);

			Grid.SetColumn(RiskAmountEntry, 0);
			Grid.SetRow(RiskAmountEntry, 1);
			RiskAmountEntry.Style = GetStaticResource<Style>("InverseEntryExStyle");
			RiskAmountEntry.SetBinding(Entry.TextProperty, "Bet.RiskAmountEdit", BindingMode.TwoWay);
			RiskAmountEntry.Keyboard = Keyboard.Numeric;
			RiskAmountEntry.Margin = new Thickness(0);
			RiskAmountEntry.SetBinding(EntryEx.IsValidProperty, "Bet.IsBetAmountValid");
			RiskAmountEntry.ReturnType = ReturnType.Done;
			amountGrid.Children.Add(RiskAmountEntry);

			var winAmountLabel = new Label { Text = "To-win amount" };
			Grid.SetColumn(winAmountLabel, 1);
			Grid.SetRow(winAmountLabel, 0);
			winAmountLabel.SetDynamicResource(Label.TextColorProperty, "InverseColorForegroundSecondary");
			winAmountLabel.FontSize = GetStaticResource<double>("FontSizeMicro");
			winAmountLabel.Margin = GetAmountLabelMargin();
			amountGrid.Children.Add(winAmountLabel);

			Grid.SetColumn(WinAmountEntry, 1);
			Grid.SetRow(WinAmountEntry, 1);
			WinAmountEntry.Style = GetStaticResource<Style>("InverseEntryExStyle");
			WinAmountEntry.SetBinding(Entry.TextProperty, "Bet.WinAmountEdit", BindingMode.TwoWay);
			WinAmountEntry.Keyboard = Keyboard.Numeric;
			WinAmountEntry.Margin = new Thickness(0);
			WinAmountEntry.SetBinding(EntryEx.IsValidProperty, "Bet.IsBetAmountValid");
			WinAmountEntry.ReturnType = ReturnType.Done;
			amountGrid.Children.Add(WinAmountEntry);

			amountLayout.Children.Add(amountGrid);

			// Preset amounts
			var presetGrid = new Grid { Margin = new Thickness(0, 0, 0, 6) };
			presetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			presetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			presetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			presetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			presetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			presetGrid.Children.Add(CreatePresetButton(0, "Preset1"));
			presetGrid.Children.Add(CreatePresetButton(1, "Preset2"));
			presetGrid.Children.Add(CreatePresetButton(2, "Preset3"));
			presetGrid.Children.Add(CreatePresetButton(3, "Preset4"));

			var settingsImage = new PathImage
			{
				WidthRequest = 20,
				HeightRequest = 20,
				Margin = new Thickness(12, 0, 0, 0)
			};
			Grid.SetColumn(settingsImage, 4);
			settingsImage.Path = GetStaticResource<string>("IconPathSettings");
			settingsImage.SetDynamicResource(PathImage.FillColorProperty, "InverseColorForeground");
			var configurePresetsTap = new TapGestureRecognizer();
			configurePresetsTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConfigurePresetsCommand");
			settingsImage.GestureRecognizers.Add(configurePresetsTap);
			presetGrid.Children.Add(settingsImage);

			amountLayout.Children.Add(presetGrid);
			activeLayout.Children.Add(amountLayout);

			var acceptLineChangesButton = new Button();
			acceptLineChangesButton.Style = GetStaticResource<Style>("InverseButtonStyle");
			acceptLineChangesButton.HorizontalOptions = LayoutOptions.Fill;
			acceptLineChangesButton.Margin = new Thickness(0, 0, 0, 6);
			acceptLineChangesButton.Text = "Accept Line Changes";
			acceptLineChangesButton.SetBinding(VisualElement.IsVisibleProperty, "Bet.LineChangeFlags", converter: GetStaticResource<IValueConverter>("LineChangedConverter"));
			acceptLineChangesButton.SetBinding(Button.CommandProperty, "AcceptLineChangesCommand");
			activeLayout.Children.Add(acceptLineChangesButton);

			mainLayout.Children.Add(activeLayout);

			// Commands
			var commandGrid = new Grid();
			commandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			commandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

			var cancelButton = new ButtonEx();
			Grid.SetColumn(cancelButton, 0);
			cancelButton.Style = GetStaticResource<Style>("InverseCancelButton");
			cancelButton.Text = "Cancel";
			cancelButton.SetBinding(Button.CommandProperty, "CancelCommand");
			commandGrid.Children.Add(cancelButton);

			var placeBetButton = new ButtonEx();
			Grid.SetColumn(placeBetButton, 1);
			placeBetButton.Text = "Place Bet";
			placeBetButton.Style = GetStaticResource<Style>("InversePrimaryButton");
			placeBetButton.SetBinding(Button.CommandProperty, "PlaceBetCommand");
			commandGrid.Children.Add(placeBetButton);

			mainLayout.Children.Add(commandGrid);

			frame.Content = mainLayout;
			Content = frame;
		}

		private Button CreatePresetButton(int column, string presetPath)
		{
			var button = new Button();
			Grid.SetColumn(button, column);
			button.Style = GetStaticResource<Style>("PresetButtonStyle2");
			button.SetBinding(Button.TextProperty, presetPath, converter: GetStaticResource<IValueConverter>("PresetCaptionConverter"));
			button.SetBinding(Button.CommandProperty, "BetAmountPresetCommand");
			// The parameter binds to the same path as the caption, so the command receives the
			// preset value.
			button.SetBinding(Button.CommandParameterProperty, presetPath);
			return button;
		}

		private static Thickness GetAmountLabelMargin()
		{
			// Android uses a bottom margin of -10 and iOS one of 2; other platforms get a zero
			// thickness.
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

		/// <summary>
		/// Checks local Resources before application resources, so local keys win; a missing key
		/// throws KeyNotFoundException.
		/// </summary>
		private T GetStaticResource<T>(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
				return (T)value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return (T)value;
			throw new KeyNotFoundException("StaticResource not found for key " + key);
		}
	}
}
