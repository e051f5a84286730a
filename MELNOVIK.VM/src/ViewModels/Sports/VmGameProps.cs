/*
 * Loads one game with its child lines and shows them as up to three titled groups: the game
 * itself, its period lines and its propositions. RefreshCommandExecute picks the fetch path from a
 * config flag. When location is required, it checks permissions, obtains a location if the
 * player's current one is not valid, and calls PerformGetGameAndChildren, which repeats the
 * request while the server marks the location as retryable and the user agrees. The response is
 * partitioned off the UI thread and pushed into Groups in one reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.GeoComply;

namespace MELNOVIK.ViewModels.Sports
{
	public class VmGameProps : VmGameList
	{
		// ReSharper disable once NotAccessedField.Local
		private const string Tag = "VmGameProps";

		private readonly IGeoComplyService _geoComplyService;
		private readonly InteractionService _interact;
		private readonly int _gameId;

		public VmGameProps(int gameId)
		{
			_gameId = gameId;
			_geoComplyService = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IGeoComplyService>();
			_interact = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<InteractionService>();
		}

		public override string Title
		{
			get { return "Props"; }
		}

		

		#region Command methods

		/// <summary>
		/// This is async void, so every failure has to be caught here: the catch shows the
		/// exception message in an alert, and the finally clears IsRefreshing on every exit,
		/// including the early returns that leave Groups unchanged.
		/// </summary>
		protected override async void RefreshCommandExecute()
		{
			IsRefreshing = true;
			try
			{
				MobileSportsService svc = SvcFactory.CreateMobileSportsService();
				ServiceModel.Sports.GetGamesResp gamesResp;


			#region GeoComply Stuff
				// The flag defaults to false, so when no value is stored the plain request in the
				// else branch is used with no location check.
				if (this.Settings.ConfigStore.GetValue("MobileService.App.LocationRequired.ViewLines", false))
				{
					try {
						if (!await Helpers.CheckLocationServicePermissionsAndShowAlert()) {
							return;
						}

						if (_geoComplyService.IsPlayerInValidLocation) {
							gamesResp = await PerformGetGameAndChildren();
						}
						else {
							// not valid, have to fetch location 
							AddBusy("Acquiring location...");
							bool melnovikLatLongSuccess = await _geoComplyService.FetchLocationForBetPlacement();
							RemoveBusy("Acquiring location...");
							if (!melnovikLatLongSuccess) {
								return;
							}

							gamesResp = await PerformGetGameAndChildren();
						}

						if (gamesResp == null) {
							return;
						}
					} finally {
						// This runs even when the location fetch or the request throws, so the
						// busy label is not left behind. On the normal path it repeats the removal
						// already done right after the fetch.
						RemoveBusy("Acquiring location...");
					}
				}
		#endregion GeoComply Stuff
				else {
					gamesResp = await svc.GetGameAndChildren(new ServiceModel.Sports.GetGameAndChildrenArgs
					{
						GameId = _gameId
					});
				}

				var parentGame = new List<Game>();
				var periods = new List<Game>();
				var props = new List<Game>();
				var groups = new List<GameGroup>();

				await Task.Run(() =>
				{
					// The game whose Id equals the requested id goes to Game. Any other game whose
					// Period is not Period.Game goes to Periods, and the rest go to Propositions.
					// For example, the requested id, a half-time line and a second full-game line
					// end up one in each group.
					foreach (var game in gamesResp.Games)
					{
						if( game.Id == _gameId )
						{
							parentGame.Add(game);
						}
						else if( game.Period != Period.Game )
						{
							periods.Add(game);
						}
						else
						{
							props.Add(game);
						}
					}

					// Empty categories get no group, so the list shows zero to three sections,
					// always in the order Game, Periods, Propositions.
					if( parentGame.Count > 0 )
					{
						groups.Add(new GameGroup("Game",
							true, parentGame,
							SelectionCommand, MoreCommand));
					}

					if( periods.Count > 0 )
					{
						groups.Add(new GameGroup("Periods",
							true, periods,
							SelectionCommand, MoreCommand));
					}

					if( props.Count > 0 )
					{
						groups.Add(new GameGroup("Propositions",
							true, props,
							SelectionCommand, MoreCommand));
					}
				});

				Groups.Reset(groups);
			}
			catch (Exception ex)
			{
				await Interact.DisplayAlert("Error", ex.Message, "OK");
			}
			finally
			{
				IsRefreshing = false;
			}
		}

		
		

		#region GeoComply Stuff
		/// <summary>
		/// Returns the response only once its location result is valid. It returns null when the
		/// user cancels, when a new location cannot be obtained, or when the server rejects the
		/// location without offering a retry; the caller then stops without touching the list.
		/// </summary>
		private async Task<ServiceModel.Sports.GetGamesResp> PerformGetGameAndChildren()
		{
			bool tryAgain = false;
			MobileSportsService client = SvcFactory.CreateMobileSportsService();
			do
			{
				tryAgain = false;
				var getGameAndChildrenResp = await client.GetGameAndChildren(new ServiceModel.Sports.GetGameAndChildrenArgs
				{
					GameId = _gameId
				});

				if (!getGameAndChildrenResp.GCC_GeoLocationResponse.IsValid)
				{
					var messages = getGameAndChildrenResp.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message);
					// All of the server's error messages go into one dialog, separated by blank
					// lines.
					var message = string.Join("\n\n", messages);
					if (getGameAndChildrenResp.GCC_GeoLocationResponse.IsRetry) 
					{
						bool tryAgainClicked = await _interact.Confirm("We Cannot Place Your Bet", message, "Try again", "Cancel");
						if (!tryAgainClicked) 
						{
							return null;
						}

						AddBusy("Acquiring location...");
						bool melnovikLatLongSuccess = await _geoComplyService.FetchLocationForBetPlacement();
						RemoveBusy("Acquiring location...");
						if (!melnovikLatLongSuccess)
						{
							return null;
						}

						// Loops to send the same request again with the newly acquired location.
						tryAgain = true;
					}
					else
					{
						await _interact.DisplayAlert("We Cannot Place Your Bet", message, "Ok");
						return null;
					}
				}
				else 
				{
					 return getGameAndChildrenResp;
				}

			} while (tryAgain);

			return null;
		}

		#endregion GeoComply Stuff


		public override void OnSoftBackButtonPressed()
		{
			if( !IsBusy )
			{
				// The on-screen back button only pops the page when nothing is busy.
				_nav.Pop();
			}
		}

		public override bool OnBackButtonPressed()
		{
			// always handle back button if we're busy
			return IsBusy;
		}

		#endregion Command methods
	}
}
