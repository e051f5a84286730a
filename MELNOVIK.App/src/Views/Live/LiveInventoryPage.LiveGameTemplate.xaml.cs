/*
 * Builds in code the view tree for one live game row. A one-unit separator sits on top. Below it,
 * the left half shows the away and home teams with either a start time or scores and status text,
 * and the right half shows a PropView. All displayed values come from bindings without an explicit
 * source, so they resolve against the row's inherited BindingContext. Font sizes and converters
 * come from LookupTemplateResource, which searches the page's resources before the application's.
 */
using MELNOVIK.Models;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
	{
		/// <summary>
		/// Each call returns a new, unshared tree, typed as object.
		/// </summary>
		private object LoadLiveGameTemplate()
		{
			// The left padding of 8 indents the game content; the top separator cancels it with a
			// negative margin.
			var rootGrid = new Grid
			{
				Padding = new Thickness(8, 0, 0, 0),
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			// Row 0 is fixed at one unit to hold the separator line, and row 1 sizes itself to the
			// game and prop content.
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// Two equal star columns split the width evenly: the game grid goes in column 0 and
			// the PropView in column 1.
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			var topSeparator = new BoxView
			{
				Margin = new Thickness(-8, 0, 0, 0),
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(topSeparator, 0);
			Grid.SetColumn(topSeparator, 0);
			Grid.SetColumnSpan(topSeparator, 2);
			topSeparator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
			rootGrid.Children.Add(topSeparator);

			var gameGrid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			Grid.SetRow(gameGrid, 1);
			Grid.SetColumn(gameGrid, 0);
			gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			gameGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			// Columns 1 and 2 are 28 and 40 units wide and hold the scores and status; the start
			// label spans both, giving it 68 units.
			gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28) });
			gameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

			var awayTeamLabel = new Label
			{
				Margin = new Thickness(0, 4, 0, 0),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetRow(awayTeamLabel, 0);
			Grid.SetColumn(awayTeamLabel, 0);
			awayTeamLabel.SetBinding(Label.TextProperty, new Binding("AwayTeam"));
			gameGrid.Children.Add(awayTeamLabel);

			var homeTeamLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 4),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetRow(homeTeamLabel, 1);
			Grid.SetColumn(homeTeamLabel, 0);
			homeTeamLabel.SetBinding(Label.TextProperty, new Binding("HomeTeam"));
			gameGrid.Children.Add(homeTeamLabel);

			var startLabel = new Label
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(startLabel, 0);
			Grid.SetColumn(startLabel, 1);
			Grid.SetRowSpan(startLabel, 2);
			Grid.SetColumnSpan(startLabel, 2);
			// For a DateTime the escaped colon is literal, so 19:05 renders as "7:05 PM", with the
			// designator depending on culture.
			startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
			// This label overlaps the score and status cells, and its visibility comes from
			// IsNotStarted, while theirs comes from IsStarted.
			startLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotStarted"));
			// Unboxing a missing resource, which makes the lookup return null, throws a
			// NullReferenceException here.
			startLabel.FontSize = (double)LookupTemplateResource("FontSizeMicro");
			gameGrid.Children.Add(startLabel);

			var awayScoreLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Fill,
				HorizontalTextAlignment = TextAlignment.End,
				Margin = new Thickness(0, 4, 8, 0)
			};
			Grid.SetRow(awayScoreLabel, 0);
			Grid.SetColumn(awayScoreLabel, 1);
			awayScoreLabel.SetBinding(Label.TextProperty, new Binding("AwayScore"));
			awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			gameGrid.Children.Add(awayScoreLabel);

			var homeScoreLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Fill,
				HorizontalTextAlignment = TextAlignment.End,
				Margin = new Thickness(0, 0, 8, 4)
			};
			Grid.SetRow(homeScoreLabel, 1);
			Grid.SetColumn(homeScoreLabel, 1);
			homeScoreLabel.SetBinding(Label.TextProperty, new Binding("HomeScore"));
			homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			gameGrid.Children.Add(homeScoreLabel);

			var scoreSeparator = new BoxView
			{
				WidthRequest = 1,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(scoreSeparator, 0);
			Grid.SetColumn(scoreSeparator, 1);
			Grid.SetRowSpan(scoreSeparator, 2);
			scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));
			scoreSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
			gameGrid.Children.Add(scoreSeparator);

			var statusStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(statusStack, 0);
			Grid.SetColumn(statusStack, 2);
			Grid.SetRowSpan(statusStack, 2);
			statusStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarted"));

			var statusText1Label = new Label
			{
				HorizontalOptions = LayoutOptions.Center
			};
			statusText1Label.SetBinding(Label.TextProperty, new Binding("StatusText1"));
			// An empty or null StatusText1 hides the label, so the centred stack shows only the
			// remaining line.
			statusText1Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText1", converter: (IValueConverter)LookupTemplateResource("IsNotNullOrEmpty")));
			statusText1Label.FontSize = (double)LookupTemplateResource("FontSizeMicro");
			statusStack.Children.Add(statusText1Label);

			var statusText2Label = new Label
			{
				HorizontalOptions = LayoutOptions.Center
			};
			statusText2Label.SetBinding(Label.TextProperty, new Binding("StatusText2"));
			statusText2Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText2", converter: (IValueConverter)LookupTemplateResource("IsNotNullOrEmpty")));
			statusText2Label.FontSize = (double)LookupTemplateResource("FontSizeMicro");
			statusStack.Children.Add(statusText2Label);

			gameGrid.Children.Add(statusStack);

			// Unlike the score separator, this line has no IsStarted binding, so it also shows
			// before the game starts, at the right edge of column 2.
			var statusSeparator = new BoxView
			{
				WidthRequest = 1,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.End
			};
			Grid.SetRow(statusSeparator, 0);
			Grid.SetColumn(statusSeparator, 2);
			Grid.SetRowSpan(statusSeparator, 2);
			statusSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
			gameGrid.Children.Add(statusSeparator);

			rootGrid.Children.Add(gameGrid);

			var principalPropView = new PropView();
			Grid.SetRow(principalPropView, 1);
			Grid.SetColumn(principalPropView, 1);
			principalPropView.SetBinding(PropView.PropProperty, new Binding("PrincipalProp"));
			// Both bindings read PrincipalProp: one supplies the data, and the converter chooses
			// the ControlTemplate that displays it.
			principalPropView.SetBinding(TemplatedView.ControlTemplateProperty, new Binding("PrincipalProp", converter: (IValueConverter)LookupTemplateResource("PropToControlTemplateConverter")));
			rootGrid.Children.Add(principalPropView);

			return rootGrid;
		}

		/// <summary>
		/// The page's own dictionary is searched first, so a page key shadows an application key
		/// with the same name; the method returns null when neither dictionary has the key.
		/// </summary>
		private object LookupTemplateResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
