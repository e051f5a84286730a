/*
 * Fetches the games of one league and lists the open ones under headings for each local calendar
 * day. Refresh either requests the games directly or, when the location-required setting is on,
 * goes through permission and location checks and PerformGetLeagueGames. That method re-requests
 * after the user agrees to refresh the location, and returns null when the attempt is given up.
 * Grouping runs on a worker thread, and the finished list replaces Groups in a single reset.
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
	public class VmLeagueGames : VmGameList
	{
		// ReSharper disable once NotAccessedField.Local
		private const string Tag = "VmLeagueGames";

		private readonly InteractionService _interact;
		private readonly IGeoComplyService _geoComplyService;
		
		private readonly int _leagueId;

		public VmLeagueGames(int leagueId, string leagueName)
		{
			_leagueId = leagueId;
			Title = leagueName;

			_geoComplyService = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IGeoComplyService>();
			_interact = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<InteractionService>();
		}

		/// <summary>
		/// Get-only override, so the league name given to the constructor is the title for the life
		/// of this view model.
		/// </summary>
		public override string Title { get; }

		#region Command methods

		/// <summary>
		/// The outer finally resets IsRefreshing on every path, including the early returns when
		/// permission or location is refused.
		/// </summary>
		protected override async void RefreshCommandExecute()
		{
			IsRefreshing = true;
			try
			{
				MobileSportsService svc = SvcFactory.CreateMobileSportsService();
				ServiceModel.Sports.GetGamesResp gamesResp;

		#region GeoComply Stuff

				// Defaults to false, so without a stored setting games are fetched with no
				// location step.
				if (this.Settings.ConfigStore.GetValue("MobileService.App.LocationRequired.ViewLines", false))
				{
					try { 
						if (!await Helpers.CheckLocationServicePermissionsAndShowAlert()) {
							return;
						}

						if (_geoComplyService.IsPlayerInValidLocation) {
							gamesResp = await PerformGetLeagueGames();
						}
						else {
							// not valid, have to fetch location 
							AddBusy("Acquiring location...");
							bool melnovikLatLongSuccess = await _geoComplyService.FetchLocationForBetPlacement();
							RemoveBusy("Acquiring location...");
							if (!melnovikLatLongSuccess) {
								return;
							}

							gamesResp = await PerformGetLeagueGames();
						}

						if (gamesResp == null) {
							return;
						}
					} finally {
						// Guarantees the location busy label is removed even if the fetch throws;
						// on normal paths it repeats the earlier removal.
						RemoveBusy("Acquiring location...");
					}
				}
				else {
					gamesResp = await svc.GetLeagueGames(new ServiceModel.Sports.GetLeagueGamesArgs
					{
						LeagueId = _leagueId
					});
				}
		#endregion GeoComply Stuff
		

				var groups = new List<GameGroup>();
				await Task.Run(() =>
				{
					DateTime lastGameDate = DateTime.MinValue;
					List<Game> currentGroup = null;
					// Only games with GameStat.Open are listed. Each start time is converted to
					// device local time before taking the date, so the headings follow the
					// device's time zone.
					foreach (Game game in gamesResp.Games.Where(g => g.GameStat == GameStat.Open))
					{
						DateTime localGameDt = TimeZoneInfo.ConvertTime(game.GameDt, TimeZoneInfo.Local);
						DateTime gameDate = localGameDt.Date;
						// A new group starts whenever a game's local date differs from the
						// previous game's. Groups therefore merge only consecutive games: dates A,
						// A, B give two groups, while A, B, A give three.
						if( currentGroup == null || lastGameDate != gameDate )
						{
							if (currentGroup != null)
							{
								groups.Add( new GameGroup(lastGameDate.ToString("dddd, MMMM d"),
										true, currentGroup,
										SelectionCommand, MoreCommand));
							}

							currentGroup = new List<Game>();
							lastGameDate = gameDate;
						}

						currentGroup.Add(game);
					}

					// Flushes the last open group. With no open games currentGroup stays null, and
					// Groups is reset to an empty list.
					if (currentGroup != null)
					{
						groups.Add(new GameGroup(lastGameDate.ToString("dddd, MMMM d"),
							true, currentGroup,
							SelectionCommand, MoreCommand));
					}
				});

				Groups.Reset(groups);
			}
			catch (Exception ex)
			{
				// Unlike the props screen, failures go to the shared notification handler rather
				// than a plain alert.
				await Notify.HandleException(ex);
			}
			finally
			{
				IsRefreshing = false;
			}
		}



		#region GeoComply Stuff
		/// <summary>
		/// Repeats the league request while the server reports a retryable location failure and the
		/// user chooses to try again with a fresh location. A valid response is returned as is, and
		/// every other outcome yields null.
		/// </summary>
		private async Task<ServiceModel.Sports.GetGamesResp> PerformGetLeagueGames()
		{
			 bool tryAgain = false;
			 MobileSportsService client = SvcFactory.CreateMobileSportsService();
			 do
			 {
				  tryAgain = false;
				  var leagueGamesResp = await client.GetLeagueGames(new ServiceModel.Sports.GetLeagueGamesArgs
				  {
						LeagueId = _leagueId
				  });

				  if (!leagueGamesResp.GCC_GeoLocationResponse.IsValid)
				  {
						var messages = leagueGamesResp.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message);
						// Joins every server error message into one dialog body, separated by
						// blank lines.
						var message = string.Join("\n\n", messages); 
						if (leagueGamesResp.GCC_GeoLocationResponse.IsRetry) 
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
						return leagueGamesResp;
				  }

			 } while (tryAgain);

			 return null;
		}
		#endregion GeoComply Stuff

		public override void OnSoftBackButtonPressed()
		{
			if (!IsBusy)
			{
				// The on-screen back button navigates only when nothing is in progress.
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
