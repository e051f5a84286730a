/*
 * Builds the deposit menu page in code: a title view, a toolbar menu button, a payment-result
 * panel whose control template follows TptcStatus, one tappable row per payment method, and a busy
 * overlay. Each payment row comes from CreateMenuRow, which hands back its icon and label through
 * out parameters so the caller can adjust a single row afterwards, as it does for the VIP and
 * PayNearMe rows. Visibility, commands and the busy state are bindings on the binding context,
 * while texts, colours and styles are dynamic resources looked up by key. Any resource that is
 * unboxed here must exist, because GetStaticResource returns null for a missing key.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels.Account;
using MenuItem = Xamarin.Forms.MenuItem;

namespace MELNOVIK.Views.Account
{
    public partial class DepositMenuPage : ContentPage, IPageLifetime
    {
        /// <summary>
        /// Rows are added in display order, each followed by its separator. The busy indicator is
        /// added after the scroll view so it draws on top of it.
        /// </summary>
        private void InitializeComponent()
        {
            var titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            titleLabel.SetDynamicResource(Label.TextProperty, "DepositMenu.PageTitle");
            titleLabel.Style = (Style)GetStaticResource("TitleLabelStyle");
            NavigationPage.SetTitleView(this, titleLabel);

            var menuItem = new CustomToolbarItem { Order = ToolbarItemOrder.Primary };
            menuItem.SetBinding(CustomToolbarItem.IsVisibleProperty, "IsMenuIconEnabled");
            menuItem.SetBinding(MenuItem.IconProperty, "menuImage");
            menuItem.SetBinding(MenuItem.CommandProperty, "MenuCommand");
            ToolbarItems.Add(menuItem);

            var menuStack = new StackLayout { Spacing = 0 };

            var paymentResponseView = new ContentView();
            paymentResponseView.SetBinding(VisualElement.IsVisibleProperty, "PaymentResponseVisibility");
            paymentResponseView.SetBinding(TemplatedView.ControlTemplateProperty,
                new Binding("TptcStatus", converter: (IValueConverter)GetStaticResource("tptcstatustotemplateselector")));
            menuStack.Children.Add(paymentResponseView);

            menuStack.Children.Add(CreateMenuRow("IsSightlineEnabled", "SightlineCommand", "PlayPlusImageStyle", "DepositMenu.SightlineText", false, out _, out _));
            menuStack.Children.Add(CreateSeparator("IsSightlineEnabled"));

            menuStack.Children.Add(CreateMenuRow("IsVisaCardEnabled", "VisaCardCommand", "VisaCardImageStyle", "DepositMenu.VisaCardText", true, out _, out _));
            menuStack.Children.Add(CreateSeparator("IsVisaCardEnabled"));

            menuStack.Children.Add(CreateMenuRow("IsMasterCardEnabled", "MasterCardCommand", "MasterCardImageStyle", "DepositMenu.MasterCardText", true, out _, out _));
            menuStack.Children.Add(CreateSeparator("IsMasterCardEnabled"));

            var vipRow = CreateMenuRow("IsVipPrefferedEnabled", "VipPrefferedCommand", "VIPPreferedImageStyle", "DepositMenu.VIPPrefferedText", true, out _, out var vipLabel);
            vipLabel.MaxLines = 2;
            menuStack.Children.Add(vipRow);
            menuStack.Children.Add(CreateSeparator("IsVipPrefferedEnabled"));

            menuStack.Children.Add(CreateMenuRow("IsPaypalEnabled", "PayPalCommand", "PaypalImageStyle", "DepositMenu.PaypalMenuText", true, out _, out _));
            menuStack.Children.Add(CreateSeparator("IsPaypalEnabled"));

            var payNearMeRow = CreateMenuRow("IsPayNearMeEnabled", "PayNearMeCommand", "PayNearMeImageStyle", "DepositMenu.PayNearMeSubtext", true, out var payNearMeImage, out _);
            payNearMeRow.ClearValue(Grid.ColumnSpacingProperty);
            payNearMeImage.VerticalOptions = LayoutOptions.FillAndExpand;
            payNearMeImage.HorizontalOptions = LayoutOptions.FillAndExpand;
            payNearMeImage.Aspect = Aspect.AspectFill;
            menuStack.Children.Add(payNearMeRow);
            menuStack.Children.Add(CreateSeparator("IsPayNearMeEnabled"));

            var scrollView = new ScrollView { Content = menuStack };

            var busyIndicator = new BusyIndicator();
            Grid.SetRow(busyIndicator, 0);
            busyIndicator.SetDynamicResource(VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, "IsBusy");
            busyIndicator.SetValue(BusyIndicator.BusyMessageProperty, "Please wait");

            var rootGrid = new Grid();
            rootGrid.Children.Add(scrollView);
            rootGrid.Children.Add(busyIndicator);

            Content = rootGrid;
        }

        /// <summary>
        /// The out parameters expose the row's icon and label so one row can be changed after it is
        /// built; centerText only sets the label's vertical text alignment.
        /// </summary>
        private Grid CreateMenuRow(string enabledPath, string commandPath, string imageStyleKey, string textKey, bool centerText, out Image image, out Label label)
        {
            var row = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0, 4)
            };
            // A row is shown only while its enabled flag is true, and its separator binds to the
            // same path, so a hidden option leaves no stray line behind.
            row.SetBinding(VisualElement.IsVisibleProperty, enabledPath);
            // The auto, star and auto columns keep the icon and chevron at their natural width
            // while the label takes the rest and wraps within it.
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // The tap sits on the whole row, so touches on the icon, text or chevron all run the
            // same bound command.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            row.GestureRecognizers.Add(tap);

            image = new Image
            {
                Margin = new Thickness(8, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(image, 0);
            // The icon gets no source here; its picture comes from the style under imageStyleKey,
            // applied as a dynamic resource.
            image.SetDynamicResource(VisualElement.StyleProperty, imageStyleKey);
            row.Children.Add(image);

            label = new Label { LineBreakMode = LineBreakMode.WordWrap };
            Grid.SetColumn(label, 1);
            label.SetDynamicResource(Label.TextProperty, textKey);
            if (centerText)
            {
                label.VerticalTextAlignment = TextAlignment.Center;
            }
            label.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
            // Read once at build time, unlike the text and colour, so a later change to
            // FontSizeSmall does not reach the label; the cast throws if the key is missing.
            label.FontSize = (double)GetStaticResource("FontSizeSmall");
            row.Children.Add(label);

            // The auto column holding the chevron ends up 28 wide: 16 for the icon plus the 4 left
            // and 8 right margins.
            var chevron = new PathImage
            {
                Path = (string)GetStaticResource("IconPathChevronRight"),
                HeightRequest = 16,
                WidthRequest = 16,
                Margin = new Thickness(4, 4, 8, 4),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(chevron, 2);
            chevron.SetDynamicResource(PathImage.FillColorProperty, "AccessoryColor");
            row.Children.Add(chevron);

            return row;
        }

        /// <summary>
        /// Static because it uses no page state; binding to the row's enabled path keeps the line
        /// and its row visible together.
        /// </summary>
        private static BoxView CreateSeparator(string enabledPath)
        {
            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            separator.SetBinding(VisualElement.IsVisibleProperty, enabledPath);
            separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
            return separator;
        }

        /// <summary>
        /// Looks up the page's own resources first, then the application's, so a page-level key
        /// overrides an app-level one. Returns null when neither has the key, and callers cast the
        /// result directly, so a missing numeric key such as FontSizeSmall throws on unboxing.
        /// </summary>
        private object GetStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }
            // Skipped when Application.Current is null, so the method falls through to null
            // instead of dereferencing it.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
