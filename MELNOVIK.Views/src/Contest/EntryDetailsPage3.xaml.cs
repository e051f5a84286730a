/*
 * Builds the entry details page in code: page resources, a title view, a bound toolbar item, and a
 * two-row grid with a contest header above a leg list whose item template a selector picks per
 * leg.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Ioc;
using MELNOVIK.Pages;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ViewModels.Scoring;
using CommunityToolkit.Maui.Core.Extensions;

namespace MELNOVIK.Views.Contest;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EntryDetailsPage3 : ContentPage, IPageLifetime
{
	private void InitializeComponent()
	{
		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("entryDetailsPage", this);
		if (StyleId == null)
			StyleId = "entryDetailsPage";
		entryDetailsPage = this;

		// Page resources
		var resources = new ResourceDictionary();
		Resources = resources;
		resources.Add("EposPicksRequiredConverter", new EntryLegToEposPicksRequiredConverter());

		var pastLegTemplate = new DataTemplate(LoadPastLegTemplate);
		resources.Add("PastLegTemplate", pastLegTemplate);

		var currentLegTemplate = new DataTemplate(LoadCurrentLegTemplate);
		resources.Add("CurrentLegTemplate", currentLegTemplate);

		var legTemplateSelector = new EntryDetailsLegTemplateSelector
		{
			CurrentLegTemplate = currentLegTemplate,
			PastLegTemplate = pastLegTemplate
		};
		resources.Add("LegTemplateSelector", legTemplateSelector);

		// Title
		var titleLabel = new Label
		{
			Text = "Entry Details",
			Style = (Style)FindStaticResource("TitleLabelStyle"),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.StartAndExpand
		};
		NavigationPage.SetTitleView(this, titleLabel);

		// Toolbar
		var menuItem = new CustomToolbarItem { Order = ToolbarItemOrder.Primary };
		menuItem.SetBinding(CustomToolbarItem.IsVisibleProperty, "IsMenuIconEnabled");
		menuItem.SetBinding(MenuItem.IconImageSourceProperty, "menuImage");
		menuItem.SetBinding(MenuItem.CommandProperty, "MenuCommand");
		ToolbarItems.Add(menuItem);

		// Content
		var grid = new Grid { RowSpacing = 0d };
		grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

		var header = new VerticalStackLayout
		{
			Spacing = 0d,
			Padding = new Thickness(12d, 8d)
		};
		Grid.SetRow(header, 0);
		header.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");

		var contestNameLabel = new Label();
		contestNameLabel.SetBinding(Label.TextProperty, "ContestName");
		contestNameLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
		contestNameLabel.FontSize = (double)FindStaticResource("FontSizeMedium");
		header.Children.Add(contestNameLabel);

		var entrySeqLabel = new Label();
		entrySeqLabel.SetBinding(Label.TextProperty, new Binding("EntrySeq", stringFormat: "Entry #{0}"));
		entrySeqLabel.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryLightText");
		entrySeqLabel.FontSize = (double)FindStaticResource("FontSizeSmall");
		header.Children.Add(entrySeqLabel);

		grid.Children.Add(header);

		var legsView = new CollectionView { SelectionMode = SelectionMode.None };
		Grid.SetRow(legsView, 1);
		legsView.SetBinding(ItemsView.ItemsSourceProperty, "Legs");
		legsView.ItemTemplate = legTemplateSelector;

		var footer = new BoxView
		{
			HeightRequest = 1d,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(12d, 4d, 0d, 0d),
			VerticalOptions = LayoutOptions.End
		};
		footer.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
		legsView.Footer = footer;

		grid.Children.Add(legsView);

		Content = grid;
	}

	private object FindStaticResource(string key)
	{
		// Page resources are checked first, so they take precedence over application resources
		// with the same key.
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		throw new KeyNotFoundException($"StaticResource not found for key {key}");
	}
}
