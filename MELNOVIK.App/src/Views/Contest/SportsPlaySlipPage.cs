/*
 * Builds the contest slip page in code: a header for the contest and current leg, a games list
 * using open or closed templates, a footer with pick counts and Continue, and a busy overlay.
 */
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.ViewModels;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;
using TelerikListView = Telerik.XamarinForms.DataControls.ListView;

namespace MELNOVIK.Views.Contest
{
  public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
  {
    /// <summary>
    /// Games list, assigned in InitializeComponent; each game is drawn with the open,
    /// open-with-total-score or closed template.
    /// </summary>
    private RadListView ListView;

    /// <summary>
    /// Builds the page in code; app-level resources looked up here must already exist or the casts
    /// throw.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ResourceDictionary();
      Resources = resources;

      var mandatoryPickStatusColorConverter = new ContestMandatoryPickStatusColorConverter
      {
        OptionalColor = (Color)Application.Current.Resources["ColorBackground"],
        MandatoryColor = (Color)Application.Current.Resources["ColorRequiredSelection"],
        MandatorySelectedColor = (Color)Application.Current.Resources["ColorRequiredSelectionSelected"]
      };
      resources.Add("MandatoryPickStatusColorConverter", mandatoryPickStatusColorConverter);

      var selectionBackgroundColorConverter = new BoolToColorConverter
      {
        TrueColor = (Color)Application.Current.Resources["ColorSecondary"],
        FalseColor = (Color)Application.Current.Resources["ColorPrimary"]
      };
      resources.Add("SelectionBackgroundColorConverter", selectionBackgroundColorConverter);

      var selectionForegroundColorConverter = new BoolToColorConverter
      {
        TrueColor = (Color)Application.Current.Resources["ColorSecondaryText"],
        FalseColor = (Color)Application.Current.Resources["ColorPrimaryText"]
      };
      resources.Add("SelectionForegroundColorConverter", selectionForegroundColorConverter);

      Title = "Contest Slip";

      var grid = new Grid { RowSpacing = 0 };
      grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
      grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
      grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

      // Header: contest name, current leg and its status
      var header = new StackLayout { Spacing = 0, Padding = new Thickness(12, 8) };
      header.SetDynamicResource(BackgroundColorProperty, "ColorPrimaryLight");

      var contestNameLabel = new Label();
      contestNameLabel.SetBinding(Label.TextProperty, "ContestName");
      contestNameLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
      contestNameLabel.FontSize = (double)Application.Current.Resources["FontSizeMedium"];
      header.Children.Add(contestNameLabel);

      var legLabel = new Label();
      legLabel.SetBinding(IsVisibleProperty, new Binding("CurrentLeg", converter: (IValueConverter)Application.Current.Resources["IsNotNull"]));
      legLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
      legLabel.LineBreakMode = LineBreakMode.WordWrap;
      var legText = new FormattedString();
      var legDescSpan = new Span();
      legDescSpan.SetBinding(Span.TextProperty, new Binding("CurrentLeg.LegDesc", BindingMode.OneWay));
      legText.Spans.Add(legDescSpan);
      legText.Spans.Add(new Span { Text = " " });
      var entrySpan = new Span();
      entrySpan.SetBinding(Span.TextProperty, new Binding("Entry.EntrySeq", BindingMode.OneWay, stringFormat: "Entry #{0}"));
      legText.Spans.Add(entrySpan);
      legLabel.FormattedText = legText;
      header.Children.Add(legLabel);

      var legStatusLabel = new Label();
      legStatusLabel.SetBinding(Label.TextProperty, new Binding("CurrentLeg", converter: (IValueConverter)Application.Current.Resources["ContestLegStatusConverter"]));
      legStatusLabel.SetBinding(IsVisibleProperty, new Binding("CurrentLeg", converter: (IValueConverter)Application.Current.Resources["IsNotNull"]));
      legStatusLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
      header.Children.Add(legStatusLabel);

      grid.Children.Add(header);

      // Games list
      ListView = new RadListView();
      Grid.SetRow(ListView, 1);
      ListView.SelectionMode = TelerikListView.SelectionMode.None;
      ListView.SetBinding(RadListView.ItemsSourceProperty, "Games");
      ListView.ItemStyle = (TelerikListView.ListViewItemStyle)Application.Current.Resources["DefaultListViewItemStyle"];

      var groupHeaderLoader = new GroupHeaderTemplateLoader { root = this };
      var groupHeaderTemplate = new DataTemplate(groupHeaderLoader.LoadDataTemplate);
      groupHeaderLoader.parentValues = new object[] { groupHeaderTemplate, ListView, grid, this };
      ListView.GroupHeaderTemplate = groupHeaderTemplate;

      var templateSelector = new ContestGameListTemplateSelector();

      var openGameLoader = new OpenGameTemplateLoader { root = this };
      var openGameTemplate = new DataTemplate(openGameLoader.LoadDataTemplate);
      openGameLoader.parentValues = new object[] { openGameTemplate, templateSelector, ListView, grid, this };
      templateSelector.OpenGameTemplate = openGameTemplate;

      var openGameWithTotalScoreLoader = new OpenGameWithTotalScoreTemplateLoader { root = this };
      var openGameWithTotalScoreTemplate = new DataTemplate(openGameWithTotalScoreLoader.LoadDataTemplate);
      openGameWithTotalScoreLoader.parentValues = new object[] { openGameWithTotalScoreTemplate, templateSelector, ListView, grid, this };
      templateSelector.OpenGameWithTotalScoreTemplate = openGameWithTotalScoreTemplate;

      var closedGameLoader = new ClosedGameTemplateLoader { root = this };
      var closedGameTemplate = new DataTemplate(closedGameLoader.LoadDataTemplate);
      closedGameLoader.parentValues = new object[] { closedGameTemplate, templateSelector, ListView, grid, this };
      templateSelector.ClosedGameTemplate = closedGameTemplate;

      ListView.ItemTemplateSelector = templateSelector;
      grid.Children.Add(ListView);

      // Footer: required picks, mandatory picks and continue button
      var footer = new StackLayout { Spacing = 0, Padding = new Thickness(12, 8) };
      Grid.SetRow(footer, 2);
      footer.SetDynamicResource(BackgroundColorProperty, "ColorPrimaryDark");

      var picksSummary = new StackLayout { Orientation = StackOrientation.Horizontal };
      picksSummary.SetBinding(IsVisibleProperty, new Binding("IsRequiredNumPicksSelected", converter: (IValueConverter)Application.Current.Resources["Not"]));

      var selectedNumPicksLabel = new Label();
      selectedNumPicksLabel.SetBinding(Label.TextProperty, "SelectedNumPicks");
      selectedNumPicksLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
      picksSummary.Children.Add(selectedNumPicksLabel);

      var ofLabel = new Label { Text = "of" };
      ofLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
      picksSummary.Children.Add(ofLabel);

      var requiredNumPicksLabel = new Label();
      requiredNumPicksLabel.SetBinding(Label.TextProperty, "RequiredNumPicks");
      requiredNumPicksLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
      picksSummary.Children.Add(requiredNumPicksLabel);

      var requiredPicksLabel = new Label { Text = "required picks" };
      requiredPicksLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");
      picksSummary.Children.Add(requiredPicksLabel);

      footer.Children.Add(picksSummary);

      var mandatoryPicksStack = new ItemsStack { Spacing = 0 };
      mandatoryPicksStack.SetBinding(ItemsStack.ItemsSourceProperty, "MandatoryPicks");
      var mandatoryPickLoader = new MandatoryPickTemplateLoader { root = this };
      var mandatoryPickTemplate = new DataTemplate(mandatoryPickLoader.LoadDataTemplate);
      mandatoryPickLoader.parentValues = new object[] { mandatoryPickTemplate, mandatoryPicksStack, footer, grid, this };
      mandatoryPicksStack.SetValue(ItemsStack.ItemTemplateProperty, mandatoryPickTemplate);
      footer.Children.Add(mandatoryPicksStack);

      var continueButton = new ButtonEx();
      continueButton.Style = (Style)Application.Current.Resources["PrimaryButton"];
      continueButton.Margin = new Thickness(12, 0, 12, 4);
      continueButton.SetBinding(IsVisibleProperty, "IsValid");
      continueButton.SetBinding(Button.CommandProperty, "ContinueCommand");
      continueButton.Text = "Continue";
      footer.Children.Add(continueButton);

      var bottomSpacer = new SafeInsetSpacer();
      bottomSpacer.SetValue(SafeInsetSpacer.EdgeProperty, Edge.Bottom);
      footer.Children.Add(bottomSpacer);

      grid.Children.Add(footer);

      // Busy overlay
      var busyOverlay = new ContentView();
      Grid.SetRow(busyOverlay, 0);
      Grid.SetRowSpan(busyOverlay, 3);
      busyOverlay.BackgroundColor = (Color)Application.Current.Resources["BusyOverlayColor"];
      busyOverlay.SetBinding(IsVisibleProperty, "IsBusy");

      var busyStack = new StackLayout
      {
        Orientation = StackOrientation.Vertical,
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Center
      };

      var busyIndicator = new ActivityIndicator();
      busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
      busyStack.Children.Add(busyIndicator);

      var busyMessageLabel = new Label();
      busyMessageLabel.SetBinding(Label.TextProperty, "BusyMessage");
      busyMessageLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryText");
      busyMessageLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
      busyMessageLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
      busyStack.Children.Add(busyMessageLabel);

      busyOverlay.Content = busyStack;
      grid.Children.Add(busyOverlay);

      Content = grid;
    }
  }
}
