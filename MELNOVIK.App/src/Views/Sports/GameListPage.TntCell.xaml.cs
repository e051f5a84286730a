/*
 * Builds the game list's cell in code. Each cell is a two-row grid: a one-unit separator sits
 * above a styled stack of bound labels for the game date, an optional heading, an optional banner
 * and the name. Styles, colors and converters come from FindStaticResource, which checks the
 * page's own resources before the application's.
 */
#nullable disable
namespace MELNOVIK.Views.Sports
{
  using Xamarin.Forms;
  using Xamarin.Forms.Xaml;
  using Xamarin.Essentials;

  using PELNEREN;
  using PELNEREN.MVVM;
  using MELNOVIK.Platform;
  using MELNOVIK.Model;
  using MELNOVIK.ServiceModel;
  using MELNOVIK.ViewModels;
  using MELNOVIK.ViewModels.Sports;
  using cvt = MELNOVIK.Converters;

  public partial class GameListPage : ContentPage, IPageLifetime
  {
    /// <summary>
    /// Returns a new ViewCell on each call. Every label is bound, so the cell's BindingContext must
    /// expose GameDt, Heading, Banner2 and Name.
    /// </summary>
    private object LoadGameCell()
    {
      var cell = new ViewCell();
      var cellGrid = new Grid();
      cellGrid.RowDefinitions.Add( new RowDefinition { Height = GridLength.Auto } );
      cellGrid.RowDefinitions.Add( new RowDefinition { Height = GridLength.Auto } );

      var separator = new BoxView
      {
        HeightRequest = 1d,
        HorizontalOptions = LayoutOptions.Fill,
        Color = (Color)FindStaticResource( "ColorSeparator" ),
        Margin = Device.RuntimePlatform == Device.iOS ? new Thickness( 0, 1, 0, 0 ) : default( Thickness ),
      };
      Grid.SetRow( separator, 0 );
      cellGrid.Children.Add( separator );

      var gameStack = new StackLayout
      {
        Style = (Style)FindStaticResource( "GameStackStyle" ),
      };
      Grid.SetRow( gameStack, 1 );

      var textStack = new StackLayout
      {
        Spacing = 0d,
        VerticalOptions = LayoutOptions.End,
      };

      // This converter drives IsVisible for the heading and banner labels, so a null or empty
      // value hides the label instead of leaving a blank line.
      var notEmpty = (IValueConverter)FindStaticResource( "IsNotNullOrEmpty" );

      var dateLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
      // For example, a GameDt of 3 March at 14:05 shows as "Mar 3, 2:05 PM" under an English
      // culture; the colon is escaped because it is a custom-format separator.
      dateLabel.SetBinding( Label.TextProperty, new Binding( "GameDt", stringFormat: "{0:MMM d, h\\:mm tt}" ) );
      textStack.Children.Add( dateLabel );

      var headingLabel = new Label
      {
        FontAttributes = FontAttributes.Bold,
        FontFamily = "CustomBoldFont",
      };
      headingLabel.SetBinding( Label.TextProperty, new Binding( "Heading" ) );
      headingLabel.SetBinding( VisualElement.IsVisibleProperty, new Binding( "Heading", converter: notEmpty ) );
      textStack.Children.Add( headingLabel );

      var bannerLabel = new Label
      {
        FontSize = (double)FindStaticResource( "FontSizeMicro" ),
        FontAttributes = FontAttributes.Bold,
        FontFamily = "CustomBoldFont",
      };
      bannerLabel.SetBinding( Label.TextProperty, new Binding( "Banner2" ) );
      bannerLabel.SetBinding( VisualElement.IsVisibleProperty, new Binding( "Banner2", converter: notEmpty ) );
      textStack.Children.Add( bannerLabel );

      var nameLabel = new Label
      {
        FontAttributes = FontAttributes.Bold,
        FontFamily = "CustomBoldFont",
      };
      // Name has no visibility binding, so this label always shows.
      nameLabel.SetBinding( Label.TextProperty, new Binding( "Name" ) );
      textStack.Children.Add( nameLabel );

      gameStack.Children.Add( textStack );
      cellGrid.Children.Add( gameStack );

      cell.View = cellGrid;
      return cell;
    }

    /// <summary>
    /// A key in the page's dictionary wins over the application's; if neither has the key, the
    /// application indexer throws.
    /// </summary>
    private object FindStaticResource( string key )
    {
      if ( Resources != null && Resources.TryGetValue( key, out var value ) )
        return value;
      return Application.Current.Resources[key];
    }
  }
}
