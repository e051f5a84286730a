/*
 * Picks the row template for a game-list item: live games (VmGame) are routed by their league's
 * sport type, other games (VmGameBase) by their Sport value. Baseball and soccer reuse the same
 * template on both paths, and items of neither type get null.
 */
using Xamarin.Forms;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.Models;
using MELNOVIK.ViewModels.Live;
using SportType = EVROLIN.Model.SportType;

namespace MELNOVIK.Views.Sports {
	public class GameListDataTemplateSelector : DataTemplateSelector {
		/// <summary>
		/// The first five templates start as empty DataTemplate instances, so an unset one still
		/// yields a non-null template; TntLineTemplate and the live-page templates stay null until
		/// assigned.
		/// </summary>
		public DataTemplate PsTotMlTemplate { get; set; } = new DataTemplate();
		public DataTemplate BaseballTemplate { get; set; } = new DataTemplate();
		public DataTemplate MatchupTemplate { get; set; } = new DataTemplate();
		public DataTemplate SoccerTemplate { get; set; } = new DataTemplate();
		public DataTemplate TntTemplate { get; set; } = new DataTemplate();
		public DataTemplate TntLineTemplate { get; set; }

		// The live page's templates: one per sport of a live game (VmGame), EmptyTemplate for any other sport.
		public DataTemplate EmptyTemplate { get; set; }
		public DataTemplate FootballTemplate { get; set; }
		public DataTemplate BasketballTemplate { get; set; }
		public DataTemplate HockeyTemplate { get; set; }
		public DataTemplate TennisTemplate { get; set; }
		public DataTemplate RugbyTemplate { get; set; }
		public DataTemplate CricketTemplate { get; set; }
		public DataTemplate VolleyballTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container) {
			// VmGame is tested first and this branch always returns, so a VmGame never reaches the
			// Sport switch below.
			if (item is VmGame game) {
				switch (game.League.Sport.SportType) {
					case SportType.Soccer: return SoccerTemplate;
					case SportType.Football: return FootballTemplate;
					case SportType.Baseball: return BaseballTemplate;
					case SportType.Basketball: return BasketballTemplate;
					case SportType.Hockey: return HockeyTemplate;
					case SportType.Tennis: return TennisTemplate;
					case SportType.Rugby: return RugbyTemplate;
					case SportType.Cricket: return CricketTemplate;
					case SportType.Volleyball: return VolleyballTemplate;
				}
				return EmptyTemplate;
			}

			// A null item fails both type tests and ends here with null.
			var vmGameBase = item as VmGameBase;
			if (vmGameBase == null)
				return null;

			switch (vmGameBase.Sport) {
				// These five league codes share one template, e.g. NHL and NBA games both get
				// PsTotMlTemplate.
				case Sport.NBA:
				case Sport.NFL:
				case Sport.CBB:
				case Sport.CFB:
				case Sport.NHL:
					return PsTotMlTemplate;

				case Sport.MLB:
					return BaseballTemplate;

				case Sport.MU:
					return MatchupTemplate;

				case Sport.SOC:
					return SoccerTemplate;

				case Sport.TNT:
					// Only TNT checks for TntLineModel; other sports never use TntLineTemplate.
					if (vmGameBase is TntLineModel)
						return TntLineTemplate;
					return TntTemplate;
			}

			// Sport values not listed in the switch get no template.
			return null;
		}
	}
}
