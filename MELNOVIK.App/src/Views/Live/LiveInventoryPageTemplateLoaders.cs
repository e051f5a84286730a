/*
 * Holds the named views of the live inventory page and the loaders that build its templated
 * content, each loader calling a page method through its root reference when LoadDataTemplate
 * runs. Most loaders hand straight on to one Create method of the page; the point-spread loader
 * builds a grid and swaps each tile's template, and the per-sport game loaders all share one base
 * loader.
 */
using MELNOVIK.Controls;
using Xamarin.Forms;

namespace MELNOVIK.Views.Live
{
	/// <summary>
	/// The named parts and template loaders that InitializeComponent (LiveInventoryPage.InitializeComponent) sets and names,
	/// each loader handing on to the piece that builds its view.
	/// </summary>
	public partial class LiveInventoryPage
	{
		private HVScrollGridView SportMenu;
		private BoxView BetSlipOverlay;
		private ScrollView BetSlip;
		private TapGestureRecognizer UnusedRegion;

		/// <summary>
		/// Each loader needs root assigned before LoadDataTemplate is called, since every override
		/// except TotalPointsTemplateLoader's reads it.
		/// </summary>
		private abstract class TemplateLoader
		{
			internal object[] parentValues;

			internal LiveInventoryPage root;

			internal abstract object LoadDataTemplate();
		}

		private sealed class OddsOnlyOutcomeTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateOutcomeTemplate(); }
		/// <summary>
		/// Calls CreateCaptionPointsTemplate without root, so it resolves to a static member of the
		/// page and works even when root is null.
		/// </summary>
		private sealed class TotalPointsTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => CreateCaptionPointsTemplate().CreateContent(); }
		private sealed class PointSpreadOutcomeTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateOutcomeTemplateContent(); }
		private sealed class ThreeWayPropTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateThreeOutcomesTemplate().CreateContent(); }
		private sealed class TwoWayPropTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateOutcomesTemplate().CreateContent(); }
		private sealed class TwoWayReversedPropTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateSwappedOutcomesTemplate().CreateContent(); }
		private sealed class TwoWayInstancedReversedPropTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreatePropRowTemplate().CreateContent(); }
		private sealed class OverUnderPropTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreatePointsOutcomesTemplate().CreateContent(); }
		private sealed class SportMenuItemTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateSportMenuItem(); }
		private sealed class GameGroupHeaderTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateLeagueHeaderTemplate().CreateContent(); }
		private sealed class EmptyGameTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.CreateEmptyItemTemplate().CreateContent(); }

		/// <summary>
		/// The two-way tiles with points before the odds (the first commit's LiveInventoryPage.xaml).
		/// </summary>
		private sealed class PointSpreadPropTemplateLoader : TemplateLoader
		{
			internal override object LoadDataTemplate()
			{
				// Builds the grid from the prop's first and second outcome paths.
				var grid = root.CreateOutcomesGrid("Prop.Outcome1", "Prop.Outcome2");
				// Every child of the grid must be an OutcomeView, or the foreach cast throws
				// InvalidCastException.
				foreach (OutcomeView outcomeView in grid.Children)
					outcomeView.ControlTemplate = (ControlTemplate)root.FindStaticResource("PointSpreadOutcomeTemplate");
				return grid;
			}
		}

		/// <summary>
		/// Not sealed so the sport loaders can derive from it; none of them overrides anything, so
		/// every sport's game rows come from the same LoadLiveGameTemplate call.
		/// </summary>
		private class GameTemplateLoader : TemplateLoader { internal override object LoadDataTemplate() => root.LoadLiveGameTemplate(); }
		private sealed class SoccerGameTemplateLoader : GameTemplateLoader { }
		private sealed class FootballGameTemplateLoader : GameTemplateLoader { }
		private sealed class BaseballGameTemplateLoader : GameTemplateLoader { }
		private sealed class BasketballGameTemplateLoader : GameTemplateLoader { }
		private sealed class HockeyGameTemplateLoader : GameTemplateLoader { }
		private sealed class TennisGameTemplateLoader : GameTemplateLoader { }
		private sealed class RugbyGameTemplateLoader : GameTemplateLoader { }
		private sealed class CricketGameTemplateLoader : GameTemplateLoader { }
		private sealed class VolleyballGameTemplateLoader : GameTemplateLoader { }
	}
}
