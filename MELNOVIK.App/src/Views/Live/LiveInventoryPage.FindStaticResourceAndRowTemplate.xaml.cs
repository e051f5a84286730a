/*
 * Builds in code the row template for a list of games: a thin separator line on top, and below it
 * the game details on the left and a prop view on the right. FindStaticResource supplies the font
 * size and the value converters the row needs, looking first in the page's resources and then in
 * the application's. LoadDataTemplate wraps all construction in a factory lambda, so every row
 * gets its own element tree and its own bindings to that row's item. Within a row, the start time
 * and the scores or status share the same cells, and bindings on IsNotStarted and IsStarted decide
 * which of them is shown.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Live
{
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
	{
		#region Methods

		/// <summary>
		/// Page-level entries win over application-level ones with the same key. The method returns
		/// null when neither dictionary has the key, and the callers cast the result directly, so a
		/// missing FontSizeMicro would make the unboxing cast to double throw.
		/// </summary>
		private object FindStaticResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}

		private DataTemplate LoadDataTemplate()
		{
			// The lambda runs each time the list creates a row, not when LoadDataTemplate is
			// called, so the resource lookups happen at row creation.
			return new DataTemplate(() =>
			{
				// Row 0 is exactly 1 unit tall and holds only the separator, while row 1 sizes to
				// its content. The two equal star columns split the width in half: the game on the
				// left, the prop view on the right.
				Grid grid = new Grid
				{
					Padding = new Thickness(8, 0d, 0d, 0d),
					RowSpacing = 0d,
					ColumnSpacing = 0d,
					RowDefinitions =
					{
						new RowDefinition
						{
							Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1")
						},
						new RowDefinition
						{
							Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")
						}
					},
					ColumnDefinitions =
					{
						new ColumnDefinition
						{
							Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1*")
						},
						new ColumnDefinition
						{
							Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1*")
						}
					}
				};

				// The -8 left margin cancels the outer grid's 8 left padding, so the line reaches
				// the row's left edge.
				BoxView separator = new BoxView
				{
					Margin = new Thickness(-8, 0d, 0d, 0d),
					HeightRequest = 1d,
					HorizontalOptions = LayoutOptions.Fill
				};
				Grid.SetRow(separator, 0);
				Grid.SetColumn(separator, 0);
				Grid.SetColumnSpan(separator, 2);
				// A dynamic resource, unlike a one-time lookup, updates the colour if the
				// ColorSeparator entry is later replaced.
				separator.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
				grid.Children.Add(separator);

				// Away and home get equal star rows. The name column takes whatever width is left
				// after the fixed 28-wide score column and the 40-wide status column.
				Grid gameGrid = new Grid
				{
					RowSpacing = 0d,
					ColumnSpacing = 0d,
					RowDefinitions =
					{
						new RowDefinition
						{
							Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")
						},
						new RowDefinition
						{
							Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")
						}
					},
					ColumnDefinitions =
					{
						new ColumnDefinition
						{
							Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")
						},
						new ColumnDefinition
						{
							Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("28")
						},
						new ColumnDefinition
						{
							Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("40")
						}
					}
				};
				Grid.SetRow(gameGrid, 1);
				Grid.SetColumn(gameGrid, 0);

				Label awayTeamLabel = new Label
				{
					Margin = new Thickness(0, 4, 0, 0),
					LineBreakMode = LineBreakMode.TailTruncation
				};
				Grid.SetRow(awayTeamLabel, 0);
				Grid.SetColumn(awayTeamLabel, 0);
				awayTeamLabel.SetBinding(Label.TextProperty, "AwayTeam");
				gameGrid.Children.Add(awayTeamLabel);

				Label homeTeamLabel = new Label
				{
					Margin = new Thickness(0, 0, 0, 4),
					LineBreakMode = LineBreakMode.TailTruncation
				};
				Grid.SetRow(homeTeamLabel, 1);
				Grid.SetColumn(homeTeamLabel, 0);
				homeTeamLabel.SetBinding(Label.TextProperty, "HomeTeam");
				gameGrid.Children.Add(homeTeamLabel);

				// Spanning columns 1 and 2 over both rows, the start time covers the same cells as
				// the scores and the status. It is visible only while IsNotStarted holds, and
				// those elements only while IsStarted holds. The escaped colon gives output such
				// as "7:05 PM" in an English culture.
				Label startLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					FontSize = (double)FindStaticResource("FontSizeMicro")
				};
				Grid.SetRow(startLabel, 0);
				Grid.SetColumn(startLabel, 1);
				Grid.SetRowSpan(startLabel, 2);
				Grid.SetColumnSpan(startLabel, 2);
				startLabel.SetBinding(Label.TextProperty, new Binding("Start", stringFormat: "{0:h\\:mm tt}"));
				startLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNotStarted");
				gameGrid.Children.Add(startLabel);

				// The 8 right margin keeps right-aligned digits clear of the score separator drawn
				// at the column's right edge.
				Label awayScoreLabel = new Label
				{
					HorizontalOptions = LayoutOptions.Fill,
					HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"),
					Margin = new Thickness(0, 4, 8, 0)
				};
				Grid.SetRow(awayScoreLabel, 0);
				Grid.SetColumn(awayScoreLabel, 1);
				awayScoreLabel.SetBinding(Label.TextProperty, "AwayScore");
				awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
				gameGrid.Children.Add(awayScoreLabel);

				Label homeScoreLabel = new Label
				{
					HorizontalOptions = LayoutOptions.Fill,
					HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"),
					Margin = new Thickness(0, 0, 8, 4)
				};
				Grid.SetRow(homeScoreLabel, 1);
				Grid.SetColumn(homeScoreLabel, 1);
				homeScoreLabel.SetBinding(Label.TextProperty, "HomeScore");
				homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
				gameGrid.Children.Add(homeScoreLabel);

				// End alignment with a width of 1 draws a vertical line on the right edge of the
				// score column.
				BoxView scoreSeparator = new BoxView
				{
					WidthRequest = 1d,
					VerticalOptions = LayoutOptions.Fill,
					HorizontalOptions = LayoutOptions.End
				};
				Grid.SetRow(scoreSeparator, 0);
				Grid.SetColumn(scoreSeparator, 1);
				Grid.SetRowSpan(scoreSeparator, 2);
				scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");
				scoreSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
				gameGrid.Children.Add(scoreSeparator);

				StackLayout statusLayout = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					Spacing = 0d,
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow(statusLayout, 0);
				Grid.SetColumn(statusLayout, 2);
				Grid.SetRowSpan(statusLayout, 2);
				statusLayout.SetBinding(VisualElement.IsVisibleProperty, "IsStarted");

				// Both status labels sit inside a vertically centred stack, so one or two lines
				// stay centred in column 2.
				Label status1Label = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					FontSize = (double)FindStaticResource("FontSizeMicro")
				};
				status1Label.SetBinding(Label.TextProperty, "StatusText1");
				// The IsNotNullOrEmpty converter hides a label whose text is empty, so the stack
				// then takes no space for it and the other line stays centred.
				status1Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText1", converter: (IValueConverter)FindStaticResource("IsNotNullOrEmpty")));
				statusLayout.Children.Add(status1Label);

				Label status2Label = new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					FontSize = (double)FindStaticResource("FontSizeMicro")
				};
				status2Label.SetBinding(Label.TextProperty, "StatusText2");
				status2Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("StatusText2", converter: (IValueConverter)FindStaticResource("IsNotNullOrEmpty")));
				statusLayout.Children.Add(status2Label);

				gameGrid.Children.Add(statusLayout);

				// Unlike the score separator, this line has no IsStarted binding, so it also shows
				// before the game starts.
				BoxView statusSeparator = new BoxView
				{
					WidthRequest = 1d,
					VerticalOptions = LayoutOptions.Fill,
					HorizontalOptions = LayoutOptions.End
				};
				Grid.SetRow(statusSeparator, 0);
				Grid.SetColumn(statusSeparator, 2);
				Grid.SetRowSpan(statusSeparator, 2);
				statusSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorSeparator");
				gameGrid.Children.Add(statusSeparator);

				grid.Children.Add(gameGrid);

				PropView propView = new PropView();
				Grid.SetRow(propView, 1);
				Grid.SetColumn(propView, 1);
				propView.SetBinding(PropView.PropProperty, "PrincipalProp");
				// The control template is chosen from PrincipalProp through the converter. Any
				// change to that property can therefore swap the prop view's whole template as
				// well as its Prop value.
				propView.SetBinding(TemplatedView.ControlTemplateProperty, new Binding("PrincipalProp", converter: (IValueConverter)FindStaticResource("PropToControlTemplateConverter")));
				grid.Children.Add(propView);

				return grid;
			});
		}

		#endregion
	}
}
