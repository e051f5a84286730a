/*
 * Builds in code the visual tree for one game row of the live inventory list. The controls bind to
 * the row's binding context rather than holding data. An outer grid has a one-unit separator line
 * on top and, below it, an event grid on the left and a prop view on the right. Bindings to
 * IsNotStarted and IsStarted switch the event grid's two right columns between the start time and
 * the scores with their status text.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Live
{
  public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
  {
    /// <summary>
    /// Nothing is cached, so each call returns a new, independent root grid, typed as object.
    /// </summary>
    private object LoadDataTemplate ()
    {
      // The -8 left margin cancels the 8 left padding of the outer grid, so the line starts at the
      // row's left edge (8 - 8 = 0).
      var separator = new BoxView {
        Margin = new Thickness (left: -8, top: 0, right: 0, bottom: 0),
        HeightRequest = 1,
        HorizontalOptions = LayoutOptions.Fill,
      };
      // A dynamic resource keeps the color in step with later changes to ColorSeparator. The
      // FontSizeMicro lookups below read their value only once.
      separator.SetDynamicResource (BoxView.ColorProperty, "ColorSeparator");
      Grid.SetRow (separator, 0);
      Grid.SetColumn (separator, 0);
      // Spanning both outer columns draws the line across the event grid and the prop view. It
      // sits in the outer grid's 1-unit-high first row.
      Grid.SetColumnSpan (separator, 2);

      // Tail truncation keeps a long name on one line, so each team fits its star row. The 4 top
      // margin here and the 4 bottom margin on the home team pad the pair.
      var awayTeam = new Label {
        LineBreakMode = LineBreakMode.TailTruncation,
        Margin = new Thickness (left: 0, top: 4, right: 0, bottom: 0),
      };
      #region Data Binding
      awayTeam.SetBinding (Label.TextProperty, new Binding (path: "AwayTeam"));
      #endregion
      Grid.SetRow (awayTeam, 0);
      Grid.SetColumn (awayTeam, 0);

      var homeTeam = new Label {
        LineBreakMode = LineBreakMode.TailTruncation,
        Margin = new Thickness (left: 0, top: 0, right: 0, bottom: 4),
      };
      #region Data Binding
      homeTeam.SetBinding (Label.TextProperty, new Binding (path: "HomeTeam"));
      #endregion
      Grid.SetRow (homeTeam, 1);
      Grid.SetColumn (homeTeam, 0);

      // The cast throws if the FontSizeMicro resource is not a double.
      var startTime = new Label {
        FontSize = (double)Application.Current.Resources["FontSizeMicro"],
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Center,
      };
      #region Data Binding
      // The colon is escaped for the custom format. A start of 19:05 shows as "7:05 PM", with the
      // AM/PM text taken from the current culture.
      startTime.SetBinding (Label.TextProperty, new Binding (
        path: "Start",
        stringFormat: "{0:h\\:mm tt}"
      ));
      // Spanning rows 0–1 and columns 1–2 centers the time over the 28 + 40 = 68 units that the
      // scores and status use once the game has started.
      startTime.SetBinding (VisualElement.IsVisibleProperty, new Binding (
        path: "IsNotStarted"
      ));
      #endregion
      Grid.SetRow (startTime, 0);
      Grid.SetColumn (startTime, 1);
      Grid.SetRowSpan (startTime, 2);
      Grid.SetColumnSpan (startTime, 2);

      var awayScore = new Label {
        HorizontalTextAlignment = TextAlignment.End,
        HorizontalOptions = LayoutOptions.Fill,
        Margin = new Thickness (left: 0, top: 4, right: 8, bottom: 0),
      };
      #region Data Binding
      // Scores are right-aligned with an 8 right margin, which leaves about 20 of the column's 28
      // units for text.
      awayScore.SetBinding (Label.TextProperty, new Binding (path: "AwayScore"));

      awayScore.SetBinding (VisualElement.IsVisibleProperty, new Binding (path: "IsStarted"));
      #endregion
      Grid.SetRow (awayScore, 0);
      Grid.SetColumn (awayScore, 1);

      var homeScore = new Label {
        HorizontalTextAlignment = TextAlignment.End,
        HorizontalOptions = LayoutOptions.Fill,
        Margin = new Thickness (left: 0, top: 0, right: 8, bottom: 4),
      };
      #region Data Binding
      homeScore.SetBinding (Label.TextProperty, new Binding (path: "HomeScore"));

      homeScore.SetBinding (VisualElement.IsVisibleProperty, new Binding (path: "IsStarted"));
      #endregion
      Grid.SetRow (homeScore, 1);
      Grid.SetColumn (homeScore, 1);

      // Aligned to the end of column 1, this one-unit line divides the scores from the status
      // column.
      var scoreSeparator = new BoxView {
        VerticalOptions = LayoutOptions.Fill,
        HorizontalOptions = LayoutOptions.End,
        WidthRequest = 1,
      };
      #region Data Binding
      scoreSeparator.SetBinding (VisualElement.IsVisibleProperty, new Binding (path: "IsStarted"));
      #endregion
      scoreSeparator.SetDynamicResource (BoxView.ColorProperty, "ColorSeparator");
      Grid.SetRow (scoreSeparator, 0);
      Grid.SetColumn (scoreSeparator, 1);
      Grid.SetRowSpan (scoreSeparator, 2);

      var statusText1 = new Label {
        FontSize = (double)Application.Current.Resources["FontSizeMicro"],
        HorizontalOptions = LayoutOptions.Center,
      };
      #region Data Binding
      statusText1.SetBinding (Label.TextProperty, new Binding (path: "StatusText1"));
      // The IsNotNullOrEmpty converter hides an empty line. With Spacing 0 and centered layout, a
      // single status text then sits in the middle of the row.
      statusText1.SetBinding (VisualElement.IsVisibleProperty, new Binding (
        path: "StatusText1",
        converter: (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"]
      ));
      #endregion

      var statusText2 = new Label {
        FontSize = (double)Application.Current.Resources["FontSizeMicro"],
        HorizontalOptions = LayoutOptions.Center,
      };
      #region Data Binding
      statusText2.SetBinding (Label.TextProperty, new Binding (path: "StatusText2"));
      statusText2.SetBinding (VisualElement.IsVisibleProperty, new Binding (
        path: "StatusText2",
        converter: (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"]
      ));
      #endregion

      var status = new StackLayout {
        Orientation = StackOrientation.Vertical,
        Spacing = 0,
        HorizontalOptions = LayoutOptions.Fill,
        VerticalOptions = LayoutOptions.Center,
        Children = {
          statusText1,
          statusText2,
        },
      };
      #region Data Binding
      status.SetBinding (VisualElement.IsVisibleProperty, new Binding (path: "IsStarted"));
      #endregion
      Grid.SetRow (status, 0);
      Grid.SetColumn (status, 2);
      Grid.SetRowSpan (status, 2);

      var statusSeparator = new BoxView {
        VerticalOptions = LayoutOptions.Fill,
        HorizontalOptions = LayoutOptions.End,
        WidthRequest = 1,
      };
      #region Data Binding
      statusSeparator.SetBinding (VisualElement.IsVisibleProperty, new Binding (path: "IsStarted"));
      #endregion
      statusSeparator.SetDynamicResource (BoxView.ColorProperty, "ColorSeparator");
      Grid.SetRow (statusSeparator, 0);
      Grid.SetColumn (statusSeparator, 2);
      Grid.SetRowSpan (statusSeparator, 2);

      // The first column takes the remaining width. The fixed 28 and 40 columns keep scores and
      // status aligned from row to row.
      var eventGrid = new Grid {
        RowSpacing = 0,
        ColumnSpacing = 0,
        RowDefinitions = {
          new RowDefinition { Height = GridLength.Star },
          new RowDefinition { Height = GridLength.Star },
        },
        ColumnDefinitions = {
          new ColumnDefinition { Width = GridLength.Star },
          new ColumnDefinition { Width = new GridLength (value: 28) },
          new ColumnDefinition { Width = new GridLength (value: 40) },
        },
        Children = {
          awayTeam,
          homeTeam,
          startTime,
          awayScore,
          homeScore,
          scoreSeparator,
          status,
          statusSeparator,
        },
      };
      // The event grid goes in the outer grid's second row, left half.
      Grid.SetRow (eventGrid, 1);
      Grid.SetColumn (eventGrid, 0);

      var propView = new PropView ();
      #region Data Binding
      // One binding supplies the prop itself. The other turns the same value into a control
      // template through the converter, so both update together when PrincipalProp changes.
      propView.SetBinding (PropView.PropProperty, new Binding (path: "PrincipalProp"));

      propView.SetBinding (TemplatedView.ControlTemplateProperty, new Binding (
        path: "PrincipalProp",
        converter: (IValueConverter)Application.Current.Resources["PropToControlTemplateConverter"]
      ));
      #endregion
      Grid.SetRow (propView, 1);
      Grid.SetColumn (propView, 1);

      // Row 0 is a fixed height of 1 for the separator, and row 1 sizes to its content. The two
      // 1-star columns split the width evenly between the event grid and the prop view.
      var ctrl = new Grid {
        Padding = new Thickness (left: 8, top: 0, right: 0, bottom: 0),
        RowSpacing = 0,
        ColumnSpacing = 0,
        RowDefinitions = {
          new RowDefinition { Height = new GridLength (value: 1) },
          new RowDefinition { Height = GridLength.Auto },
        },
        ColumnDefinitions = {
          new ColumnDefinition { Width = new GridLength (value: 1, GridUnitType.Star) },
          new ColumnDefinition { Width = new GridLength (value: 1, GridUnitType.Star) },
        },
        Children = {
          separator,
          eventGrid,
          propView,
        }
      };
      return ctrl;
    }
  }
}
