/*
 * Builds the overview page entirely in code: six styled bullet rows in a two-column grid, then a
 * button bound by name to ContinueCommand on the page's binding context, all inside a scroll view.
 * Each bullet's text and style values are looked up by resource key, and any missing key throws
 * during construction.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Registration.WorkflowA;

namespace MELNOVIK.Views.Registration.WorkflowA
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class OverviewPage : ContentPage, IPageLifetime
  {
    public OverviewPage ()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Required by IPageLifetime; nothing allocated here needs releasing.
    /// </summary>
    public void CleanupPage()
    {
    }

    /// <summary>
    /// Created at the start of InitializeComponent, then filled and placed in the grid by
    /// AddBullet.
    /// </summary>
    private Label Bullet1Text, Bullet2Text, Bullet3Text, Bullet4Text, Bullet5Text, Bullet6Text;

    /// <summary>
    /// Styles are added to Resources before the bullets use them.
    /// </summary>
    private void InitializeComponent()
    {
      Bullet1Text = new Label { StyleId = "Bullet1Text" };
      Bullet2Text = new Label { StyleId = "Bullet2Text" };
      Bullet3Text = new Label { StyleId = "Bullet3Text" };
      Bullet4Text = new Label { StyleId = "Bullet4Text" };
      Bullet5Text = new Label { StyleId = "Bullet5Text" };
      Bullet6Text = new Label { StyleId = "Bullet6Text" };

      Title = (string)FindStaticResource("RegWorkflowA.Overview.PageTitle");

      var bulletListIconStyle = new Style(typeof(PathImage));
      bulletListIconStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 8d });
      bulletListIconStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 8d });
      bulletListIconStyle.Setters.Add(new Setter { Property = PathImage.PathProperty, Value = FindStaticResource("IconPathArrowRight") });
      bulletListIconStyle.Setters.Add(new Setter { Property = PathImage.FillColorProperty, Value = FindStaticResource("ColorForeground") });
      bulletListIconStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 0d, 0d, 12d) });
      Resources.Add("BulletListIconStyle", bulletListIconStyle);

      var bulletListLabelStyle = new Style(typeof(Label));
      bulletListLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("ColorForeground") });
      bulletListLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = FindStaticResource("FontSizeSmall") });
      bulletListLabelStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 0d, 0d, 12d) });
      Resources.Add("BulletListLabelStyle", bulletListLabelStyle);

      var grid = new Grid { ColumnSpacing = 12d, RowSpacing = 0d };
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
      for (int row = 0; row < 6; row++)
      {
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
      }

      AddBullet(grid, 0, Bullet1Text, "RegWorkflowA.Overview.Bullet1Text", bulletListIconStyle, bulletListLabelStyle);
      AddBullet(grid, 1, Bullet2Text, "RegWorkflowA.Overview.Bullet2Text", bulletListIconStyle, bulletListLabelStyle);
      AddBullet(grid, 2, Bullet3Text, "RegWorkflowA.Overview.Bullet3Text", bulletListIconStyle, bulletListLabelStyle);
      AddBullet(grid, 3, Bullet4Text, "RegWorkflowA.Overview.Bullet4Text", bulletListIconStyle, bulletListLabelStyle);
      AddBullet(grid, 4, Bullet5Text, "RegWorkflowA.Overview.Bullet5Text", bulletListIconStyle, bulletListLabelStyle);
      AddBullet(grid, 5, Bullet6Text, "RegWorkflowA.Overview.Bullet6Text", bulletListIconStyle, bulletListLabelStyle);

      var continueButton = new Button
      {
        Text = (string)FindStaticResource("RegWorkflowA.Overview.ContinueButtonText")
      };
      continueButton.SetBinding(Button.CommandProperty, "ContinueCommand");

      var stack = new StackLayout { Padding = new Thickness(20d, 12d) };
      stack.Children.Add(grid);
      stack.Children.Add(continueButton);

      Content = new ScrollView { Content = stack };
    }

    private void AddBullet(Grid grid, int row, Label text, string textKey, Style iconStyle, Style labelStyle)
    {
      var icon = new PathImage { Style = iconStyle };
      // The icon binds to the label's Text, so a row whose text resolves empty hides both icon and
      // label.
      icon.SetBinding(VisualElement.IsVisibleProperty, new Binding("Text", converter: (IValueConverter)FindStaticResource("IsNotNullOrEmpty"), source: text));
      // The icon goes in the Auto-width column 0 and its label in the star column 1 of the same
      // row.
      grid.Children.Add(icon, 0, row);

      text.Style = labelStyle;
      text.Text = (string)FindStaticResource(textKey);
      // The label's visibility follows its own Text.
      text.SetBinding(VisualElement.IsVisibleProperty, new Binding("Text", converter: (IValueConverter)FindStaticResource("IsNotNullOrEmpty"), source: text));
      grid.Children.Add(text, 1, row);
    }

    /// <summary>
    /// Page resources are searched before application resources, so a page-level key shadows an
    /// app-wide one. A key missing from both throws instead of returning null.
    /// </summary>
    private object FindStaticResource(string key)
    {
      // The page itself holds only the two bullet style keys, so every other lookup falls through
      // to application resources.
      if (Resources.TryGetValue(key, out var value))
        return value;
      if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        return value;
      throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
  }
}
