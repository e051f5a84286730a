/*
 * Builds the deposit menu page entirely in code: a title view, a bound toolbar item, a scrollable
 * column of tappable payment-method rows and a busy overlay. Each row and the separator after it
 * bind visibility to the same flag path, so hiding a method hides both. Commands, flags and status
 * come from the binding context by path. Text, colours and most styles follow dynamic resources,
 * while a few values are read once from application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

#nullable disable
namespace MELNOVIK.Views.Account;

public partial class DepositMenuPage : ContentPage, IPageLifetime
{
	/// <summary>
	/// The busy indicator is added after the scroll view into the same grid cell, so it draws on
	/// top of the menu while IsBusy is true.
	/// </summary>
	private void InitializeComponent()
	{
		var titleLabel = new Label();
		titleLabel.SetDynamicResource(Label.TextProperty, "DepositMenu.PageTitle");
		titleLabel.Style = GetStaticResource<Style>("TitleLabelStyle");
		titleLabel.VerticalOptions = LayoutOptions.Center;
		titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
		NavigationPage.SetTitleView(this, titleLabel);

		var menuItem = new CustomToolbarItem { Order = ToolbarItemOrder.Primary };
		menuItem.SetBinding(CustomToolbarItem.IsVisibleProperty, "IsMenuIconEnabled");
		menuItem.SetBinding(MenuItem.IconImageSourceProperty, "menuImage");
		menuItem.SetBinding(MenuItem.CommandProperty, "MenuCommand");
		ToolbarItems.Add(menuItem);

		var documentDepositMenuItemStack = new StackLayout { Spacing = 0 };

		var paymentResponseView = new ContentView();
		paymentResponseView.SetBinding(VisualElement.IsVisibleProperty, "PaymentResponseVisibility");
		paymentResponseView.SetBinding(TemplatedView.ControlTemplateProperty,
			new Binding("TptcStatus", converter: GetStaticResource<IValueConverter>("tptcstatustotemplateselector")));
		documentDepositMenuItemStack.Children.Add(paymentResponseView);

		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsSightlineEnabled", "SightlineCommand",
			CreateMenuImage("PlayPlusImageStyle"), CreateMenuLabel("DepositMenu.SightlineText", false)));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsSightlineEnabled"));

		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsVisaCardEnabled", "VisaCardCommand",
			CreateMenuImage("VisaCardImageStyle"), CreateMenuLabel("DepositMenu.VisaCardText", true)));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsVisaCardEnabled"));

		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsMasterCardEnabled", "MasterCardCommand",
			CreateMenuImage("MasterCardImageStyle"), CreateMenuLabel("DepositMenu.MasterCardText", true)));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsMasterCardEnabled"));

		var labelVipPreffered = CreateMenuLabel("DepositMenu.VIPPrefferedText", true);
		labelVipPreffered.MaxLines = 2;
		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsVipPrefferedEnabled", "VipPrefferedCommand",
			CreateMenuImage("VIPPreferedImageStyle"), labelVipPreffered));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsVipPrefferedEnabled"));

		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsPaypalEnabled", "PayPalCommand",
			CreateMenuImage("PaypalImageStyle"), CreateMenuLabel("DepositMenu.PaypalMenuText", true)));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsPaypalEnabled"));

		var imagePayNearMe = new Image();
		Grid.SetColumn(imagePayNearMe, 0);
		imagePayNearMe.SetDynamicResource(VisualElement.StyleProperty, "PayNearMeImageStyle");
		imagePayNearMe.Margin = new Thickness(8, 0);
		imagePayNearMe.VerticalOptions = LayoutOptions.FillAndExpand;
		imagePayNearMe.HorizontalOptions = LayoutOptions.FillAndExpand;
		imagePayNearMe.Aspect = Aspect.AspectFill;
		documentDepositMenuItemStack.Children.Add(CreateMenuRow("IsPayNearMeEnabled", "PayNearMeCommand",
			imagePayNearMe, CreateMenuLabel("DepositMenu.PayNearMeSubtext", true), false));
		documentDepositMenuItemStack.Children.Add(CreateSeparator("IsPayNearMeEnabled"));

		var scrollView = new ScrollView { Content = documentDepositMenuItemStack };

		var rootGrid = new Grid();
		rootGrid.Children.Add(scrollView);

		var busyIndicator = new BusyIndicator();
		Grid.SetRow(busyIndicator, 0);
		busyIndicator.SetDynamicResource(VisualElement.StyleProperty, "BusyIndicatorWithOverlayStyle");
		busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
		busyIndicator.SetBinding(BusyIndicator.IsBusyProperty, "IsBusy");
		busyIndicator.SetValue(BusyIndicator.BusyMessageProperty, "Please wait");
		rootGrid.Children.Add(busyIndicator);

		Content = rootGrid;
	}

	/// <summary>
	/// Columns are auto, star, auto for image, label and chevron; callers must set columns 0 and 1
	/// on image and label, since only the chevron's column is set here. A tap anywhere on the row
	/// runs the bound command.
	/// </summary>
	private static Grid CreateMenuRow(string isVisiblePath, string commandPath, View image, Label label, bool zeroColumnSpacing = true)
	{
		var row = new Grid { RowSpacing = 0 };
		// Passing false keeps the grid's default column spacing, as the PayNearMe row does.
		if (zeroColumnSpacing)
		{
			row.ColumnSpacing = 0;
		}
		row.Padding = new Thickness(0, 4);
		row.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
		row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
		row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

		var tapGestureRecognizer = new TapGestureRecognizer();
		tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
		row.GestureRecognizers.Add(tapGestureRecognizer);

		row.Children.Add(image);
		row.Children.Add(label);
		row.Children.Add(CreateChevron());
		return row;
	}

	private static Image CreateMenuImage(string styleKey)
	{
		var image = new Image();
		Grid.SetColumn(image, 0);
		image.SetDynamicResource(VisualElement.StyleProperty, styleKey);
		image.Margin = new Thickness(8, 0);
		image.VerticalOptions = LayoutOptions.Center;
		image.HorizontalOptions = LayoutOptions.Start;
		return image;
	}

	private static Label CreateMenuLabel(string textKey, bool centerVertically)
	{
		var label = new Label();
		Grid.SetColumn(label, 1);
		label.LineBreakMode = LineBreakMode.WordWrap;
		label.SetDynamicResource(Label.TextProperty, textKey);
		// Passing false leaves the default alignment; only the Sightline label does this.
		if (centerVertically)
		{
			label.VerticalTextAlignment = TextAlignment.Center;
		}
		label.SetDynamicResource(Label.TextColorProperty, "ColorForeground");
		label.FontSize = GetStaticResource<double>("FontSizeSmall");
		return label;
	}

	private static PathImage CreateChevron()
	{
		var chevron = new PathImage();
		Grid.SetColumn(chevron, 2);
		chevron.Path = GetStaticResource<string>("IconPathChevronRight");
		chevron.SetDynamicResource(PathImage.FillColorProperty, "AccessoryColor");
		chevron.HeightRequest = 16;
		chevron.WidthRequest = 16;
		chevron.Margin = new Thickness(4, 4, 8, 4);
		chevron.VerticalOptions = LayoutOptions.Center;
		return chevron;
	}

	private static BoxView CreateSeparator(string isVisiblePath)
	{
		var separator = new BoxView();
		separator.HeightRequest = 1;
		separator.HorizontalOptions = LayoutOptions.Fill;
		separator.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
		separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
		return separator;
	}

	private static T GetStaticResource<T>(string key)
	{
		// Unlike SetDynamicResource, the value is read once when the element is built, so
		// replacing the resource later is not picked up.
		return (T)Application.Current.Resources[key];
	}
}
