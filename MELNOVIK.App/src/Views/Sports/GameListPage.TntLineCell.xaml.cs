/*
 * Builds, in code, the list cell for a team row: a grid whose star-width column stacks the team
 * number and name, with a fixed-size line button in an auto-width column. Every shown value comes
 * from bindings on the row's binding context, so the template keeps no per-row data. The button
 * style is fetched once at build time by FindStaticResource, which checks the elements in
 * parentValues before the application resources.
 */
using System.Collections.Generic;

using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
	public partial class GameListPage : ContentPage, IPageLifetime
	{
		private sealed partial class TeamCellTemplate
		{
			/// <summary>
			/// Possible resource owners, searched in array order; when null, only application
			/// resources are checked.
			/// </summary>
			internal object[] parentValues;

			internal object LoadDataTemplate()
			{
				var cell = new ViewCell();

				var grid = new Grid
				{
					Padding = new Thickness(3),
					RowSpacing = 1,
					ColumnSpacing = 0
				};
				// A dynamic resource lets the background follow later changes to the
				// "ColorBackground" entry, unlike the style below, which is read once.
				grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorBackground");
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var teamInfo = new StackLayout
				{
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetColumn(teamInfo, 0);

				var teamNumberLabel = new Label
				{
					LineBreakMode = LineBreakMode.TailTruncation
				};
				teamNumberLabel.SetBinding(Label.TextProperty, new Binding("TeamNumber"));
				teamInfo.Children.Add(teamNumberLabel);

				// The negative top margin pulls the name up closer under the number.
				var teamNameLabel = new Label
				{
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0, -8, 0, 0)
				};
				teamNameLabel.SetBinding(Label.TextProperty, new Binding("TeamName"));
				teamInfo.Children.Add(teamNameLabel);

				grid.Children.Add(teamInfo);

				var lineButton = new LineButton();
				Grid.SetColumn(lineButton, 1);
				// Throws KeyNotFoundException if no owner defines this key, so the cell cannot be
				// built without the style.
				lineButton.Style = (Style)FindStaticResource("LineButtonStyle");
				lineButton.WidthRequest = 68;
				lineButton.HeightRequest = 44;
				lineButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasOdds"));
				lineButton.SetBinding(LineButton.OddsProperty, new Binding("Odds"));
				// "." binds the whole row object, not one of its properties.
				lineButton.SetBinding(LineButton.GameProperty, new Binding("."));
				lineButton.SetBinding(LineButton.TntTeamNumProperty, new Binding("TeamNumber"));
				lineButton.SetBinding(LineButton.IsSelectedProperty, new Binding("IsSelected"));
				grid.Children.Add(lineButton);

				cell.View = grid;
				return cell;
			}

			private object FindStaticResource(string key)
			{
				if (parentValues != null)
				{
					foreach (var parent in parentValues)
					{
						// Entries that are not a VisualElement are skipped; the first element
						// holding the key wins.
						if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
							return value;
					}
				}

				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;

				throw new KeyNotFoundException($"StaticResource not found for key {key}");
			}
		}

		private sealed partial class GameCellTemplate
		{
			internal object[] parentValues;
			internal GameListPage root;
		}
	}
}
