/*
 * Builds, in code, the item template for one game row of the live inventory list: a one-unit
 * separator on top, then a two-column row with the game summary on the left and a PropView on the
 * right. LoadDataTemplate creates a fresh visual tree on each call and binds it by property name
 * to whatever item the row receives. FindResource supplies converters and font sizes, first from
 * the elements in parentValues and then from the application, so those keys must be defined in one
 * of those places.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Live;

public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
{
   private sealed partial class ek
   {
      /// <summary>
      /// Every call returns a new, independent Grid, so no element is shared between rows; all
      /// values come through bindings on the row's binding context.
      /// </summary>
      internal object LoadDataTemplate()
      {
         Grid root = new Grid
         {
            Padding = new Thickness(8.0, 0.0, 0.0, 0.0),
            RowSpacing = 0.0,
            ColumnSpacing = 0.0
         };
         // Row 0 is fixed at one unit to hold only the top separator, and row 1 sizes to its
         // content.
         root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0) });
         root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
         root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
         root.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });

         // The negative left margin cancels the root's 8-unit left padding, so the line runs the
         // full width of the row while the content stays indented.
         BoxView topSeparator = new BoxView
         {
            Margin = new Thickness(-8.0, 0.0, 0.0, 0.0),
            HeightRequest = 1.0,
            HorizontalOptions = LayoutOptions.Fill
         };
         Grid.SetRow(topSeparator, 0);
         Grid.SetColumn(topSeparator, 0);
         Grid.SetColumnSpan(topSeparator, 2);
         // A dynamic resource lets the colour follow later resource changes, such as a theme
         // switch, unlike the font sizes below, which are read once when the row is built.
         topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
         root.Children.Add(topSeparator);

         Grid gameGrid = new Grid
         {
            RowSpacing = 0.0,
            ColumnSpacing = 0.0
         };
         Grid.SetRow(gameGrid, 1);
         Grid.SetColumn(gameGrid, 0);
         gameGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
         gameGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
         gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
         // There are three columns: team names take the remaining width, scores take 28 units and
         // status takes 40 units, so spanning columns 1 and 2 gives 68 units.
         gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28.0) });
         gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40.0) });

         Label awayTeamLabel = new Label
         {
            Margin = new Thickness(0.0, 4.0, 0.0, 0.0),
            LineBreakMode = LineBreakMode.TailTruncation
         };
         Grid.SetRow(awayTeamLabel, 0);
         Grid.SetColumn(awayTeamLabel, 0);
         awayTeamLabel.SetBinding(Label.TextProperty, "AwayTeam");
         gameGrid.Children.Add(awayTeamLabel);

         Label homeTeamLabel = new Label
         {
            Margin = new Thickness(0.0, 0.0, 0.0, 4.0),
            LineBreakMode = LineBreakMode.TailTruncation
         };
         Grid.SetRow(homeTeamLabel, 1);
         Grid.SetColumn(homeTeamLabel, 0);
         homeTeamLabel.SetBinding(Label.TextProperty, "HomeTeam");
         gameGrid.Children.Add(homeTeamLabel);

         Label startLabel = new Label
         {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center
         };
         Grid.SetRow(startLabel, 0);
         Grid.SetColumn(startLabel, 1);
         Grid.SetRowSpan(startLabel, 2);
         Grid.SetColumnSpan(startLabel, 2);
         // The escaped colon keeps the format literal, so a start at 19:05 shows as "7:05 PM",
         // with the AM/PM text depending on the culture.
         startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
         // The start label covers the same cells as the scores and status, which are bound to
         // IsStarted; when the two flags are opposite, only one set is visible at a time.
         startLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNotStarted");
         // The lookup result is unboxed straight to double, so if the key is missing, FindResource
         // returns null and the cast throws.
         startLabel.FontSize = (double)FindResource("FontSizeMicro");
         gameGrid.Children.Add(startLabel);

         Label awayScoreLabel = new Label
         {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End,
            Margin = new Thickness(0.0, 4.0, 8.0, 0.0)
         };
         Grid.SetRow(awayScoreLabel, 0);
         Grid.SetColumn(awayScoreLabel, 1);
         awayScoreLabel.SetBinding(Label.TextProperty, "AwayScore");
         awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
         gameGrid.Children.Add(awayScoreLabel);

         Label homeScoreLabel = new Label
         {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.End,
            Margin = new Thickness(0.0, 0.0, 8.0, 4.0)
         };
         Grid.SetRow(homeScoreLabel, 1);
         Grid.SetColumn(homeScoreLabel, 1);
         homeScoreLabel.SetBinding(Label.TextProperty, "HomeScore");
         homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
         gameGrid.Children.Add(homeScoreLabel);

         BoxView scoreSeparator = new BoxView
         {
            WidthRequest = 1.0,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.End
         };
         Grid.SetRow(scoreSeparator, 0);
         Grid.SetColumn(scoreSeparator, 1);
         Grid.SetRowSpan(scoreSeparator, 2);
         scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
         scoreSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
         gameGrid.Children.Add(scoreSeparator);

         StackLayout statusStack = new StackLayout
         {
            Orientation = StackOrientation.Vertical,
            Spacing = 0.0,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center
         };
         Grid.SetRow(statusStack, 0);
         Grid.SetColumn(statusStack, 2);
         Grid.SetRowSpan(statusStack, 2);
         statusStack.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");

         Label statusText1Label = new Label();
         statusText1Label.SetBinding(Label.TextProperty, "StatusText1");
         // Each status line hides itself when its text is empty, so one non-empty line centres
         // alone in the stack.
         statusText1Label.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("StatusText1", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
         statusText1Label.FontSize = (double)FindResource("FontSizeMicro");
         statusText1Label.HorizontalOptions = LayoutOptions.Center;
         statusStack.Children.Add(statusText1Label);

         Label statusText2Label = new Label();
         statusText2Label.SetBinding(Label.TextProperty, "StatusText2");
         statusText2Label.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("StatusText2", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
         statusText2Label.FontSize = (double)FindResource("FontSizeMicro");
         statusText2Label.HorizontalOptions = LayoutOptions.Center;
         statusStack.Children.Add(statusText2Label);

         gameGrid.Children.Add(statusStack);

         BoxView statusSeparator = new BoxView
         {
            WidthRequest = 1.0,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.End
         };
         Grid.SetRow(statusSeparator, 0);
         Grid.SetColumn(statusSeparator, 2);
         Grid.SetRowSpan(statusSeparator, 2);
         statusSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
         gameGrid.Children.Add(statusSeparator);

         root.Children.Add(gameGrid);

         // PropView takes the right-hand half of row 1, beside the game summary.
         PropView propView = new PropView();
         Grid.SetRow(propView, 1);
         Grid.SetColumn(propView, 1);
         propView.SetBinding(PropView.PropProperty, "PrincipalProp");
         // The control template is chosen by the converter from the same PrincipalProp value, so
         // changing that value can swap the view's whole layout as well as its data.
         propView.SetBinding(TemplatedView.ControlTemplateProperty,
            new Binding("PrincipalProp", converter: (IValueConverter)FindResource("PropToControlTemplateConverter")));
         root.Children.Add(propView);

         return root;
      }

      /// <summary>
      /// Search order is fixed: each entry of parentValues in sequence, where the first
      /// VisualElement whose own Resources holds the key wins; then application resources; then
      /// null.
      /// </summary>
      private object FindResource(string key)
      {
         if (parentValues != null)
         {
            foreach (object parent in parentValues)
            {
               // Entries that are not VisualElement are skipped rather than treated as an error.
               if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                  return value;
            }
         }

         if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            return appValue;

         // Callers cast this result directly, so null here surfaces as an exception or a null
         // converter in the calling code.
         return null;
      }
   }
}
