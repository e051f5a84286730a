/*
 * Keeps a live, in-memory inventory of games grouped by league and sport, fed by a SignalR hub,
 * and exposes it as bindable collections. ConnectToHub opens the connection, registers push
 * handlers and loads the StartSubscription snapshot into _allGamesById and
 * _allGameGroupsByLeagueId. Sports and GameGroups are views built from those dictionaries.
 * Choosing a sport runs SelectedSportChanged, which swaps the sport-score subscription and picks a
 * principal market; choosing a market runs SelectedSportPrincipalMarketChanged, which swaps the
 * market subscription and attaches props to the shown games. Push handlers move onto the main
 * thread before touching shared state, and suspend, resume and reconnect-failure events stop or
 * rebuild the connection.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Newtonsoft.Json.Linq;
using MELNOVIK.AppServices;
using MELNOVIK.Configuration;
using MELNOVIK.Extensions;
using MELNOVIK.Model;
using MELNOVIK.Model.Live;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Live;
using EVROLIN.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Live
{
	public class VmLiveInventory : VmStgBase
	{
		private const string Tag = nameof(VmLiveInventory);

		/// <summary>
		/// Shared by every instance; they are passed to AddSorted and List.Sort so that Sports,
		/// GameGroups and each group's games keep a consistent order as items arrive.
		/// </summary>
		private static readonly SportComparer      SportComparer      = new SportComparer();
		private static readonly GameGroupComparer  GameGroupComparer  = new GameGroupComparer();
		private static readonly GameComparer       GameComparer       = new GameComparer();

		private readonly ILogger               _logger;
		private readonly SettingsService       _settings;
		private readonly InteractionService    _interact;
		private readonly VmNotification        _notify;
		private readonly NavigationService2    _nav;
		private readonly IApiServiceFactory    _svcFactory;
		private readonly VmMain                _main;
		private readonly VmLiveBetSlip         _betSlip;
		private readonly LiveSportMruList      _sportMruList;

		/// <summary>
		/// Both are created in ConnectToHub and set to null in HubConnection_Closed, so a fresh
		/// pair is built on each connect.
		/// </summary>
		private HubConnection   _hubConnection;
		private IHubProxy       _hubProxy;

		/// <summary>
		/// Each holds the registration returned by IHubProxy.On; HubConnection_Closed disposes them
		/// so the callbacks stop firing.
		/// </summary>
		private IDisposable     _gameAddedHandler;
		private IDisposable     _gameUpdatedHandler;
		private IDisposable     _gameRemovedHandler;
		private IDisposable     _gameProgressAddedHandler;
		private IDisposable     _gameProgressUpdatedHandler;
		private IDisposable     _gameProgressRemovedHandler;
		private IDisposable     _propAddedHandler;
		private IDisposable     _propUpdatedHandler;
		private IDisposable     _propRemovedHandler;
		private IDisposable     _propSelectionAddedHandler;
		private IDisposable     _propSelectionUpdatedHandler;

		private string          _locationValidationPrecedence;

		public string LocationValidationPrecedence
		{
			get => _locationValidationPrecedence;
			set { _locationValidationPrecedence = value; RaisePropertyChanged(); }
		}

		/// <summary>
		/// Built in ConnectToHub ordered by SportOrder; sports that first appear through a
		/// gameAdded push are inserted with SportComparer instead.
		/// </summary>
		public SmartCollection<Sport> Sports { get; } = new SmartCollection<Sport>();

		private HubConnState    _connState = HubConnState.Disconnected;
		/// <summary>
		/// Mirrors the SignalR connection state through HubConnection_StateChanged; PropertyChanged
		/// is raised only when the value actually changes.
		/// </summary>
		public HubConnState ConnState
		{
			get => _connState;
			private set
			{
				if (_connState == value)
					return;

				_connState = value;
				RaisePropertyChanged();
			}
		}

		private bool            _isEmpty;
		public bool IsEmpty
		{
			get => _isEmpty;
			private set
			{
				if (_isEmpty == value)
					return;

				_isEmpty = value;
				RaisePropertyChanged();
			}
		}

		private EVROLIN.Model.Sport  _selectedSport;
		/// <summary>
		/// Any new value, including null, runs SelectedSportChanged; assigning the same reference
		/// does nothing.
		/// </summary>
		public EVROLIN.Model.Sport SelectedSport
		{
			get => _selectedSport;
			set
			{
				if (_selectedSport == value)
					return;

				_selectedSport = value;
				RaisePropertyChanged();

				SelectedSportChanged();
			}
		}

		private List<MarketID>  _sportPrincipalMarkets;
		/// <summary>
		/// Null when no sport is selected, when disconnected, or when the sport type has no market
		/// list in SelectedSportChanged.
		/// </summary>
		public List<MarketID> SportPrincipalMarkets
		{
			get => _sportPrincipalMarkets;
			private set
			{
				_sportPrincipalMarkets = value;
				RaisePropertyChanged();
			}
		}

		private MarketID        _selectedSportPrincipalMarket = MarketID.Empty;
		/// <summary>
		/// MarketID.Empty means no market. Each real change re-runs the hub market subscription
		/// through SelectedSportPrincipalMarketChanged.
		/// </summary>
		public MarketID SelectedSportPrincipalMarket
		{
			get => _selectedSportPrincipalMarket;
			set
			{
				if (_selectedSportPrincipalMarket.Equals(value))
					return;

				_selectedSportPrincipalMarket = value;
				RaisePropertyChanged();

				SelectedSportPrincipalMarketChanged();
			}
		}

		/// <summary>
		/// Holds only the groups whose league belongs to SelectedSport; the full set lives in
		/// _allGameGroupsByLeagueId.
		/// </summary>
		public SmartCollection<GameGroup> GameGroups { get; } = new SmartCollection<GameGroup>();

		/// <summary>
		/// The market the hub is currently subscribed to, or Empty. HubConnection_Reconnected
		/// compares it with SelectedSportPrincipalMarket to decide whether to subscribe again.
		/// </summary>
		private MarketID        _marketSubscriptionMarketId = MarketID.Empty;


		public VmLiveBetSlip  BetSlip => _betSlip;

		public event EventHandler AfterGamesLoaded;

		/// <summary>
		/// The getter creates a new RelayCommand on every read.
		/// </summary>
		public RelayCommand MenuCommand => new RelayCommand(() => _main.IsMenuVisible = true);


		/// <summary>
		/// Services are resolved from SimpleIoc, the MRU list is loaded for the current user, and
		/// the connection is started at once. ConnectToHub is async void, so the constructor
		/// returns before the hub is connected.
		/// </summary>
		public VmLiveInventory ()
		{
			_logger       = SimpleIoc.Default.GetInstance<ILogger>();
			_settings     = SimpleIoc.Default.GetInstance<SettingsService>();
			_interact     = SimpleIoc.Default.GetInstance<InteractionService>();
			_notify       = SimpleIoc.Default.GetInstance<VmNotification>();
			_nav          = SimpleIoc.Default.GetInstance<NavigationService2>();
			_svcFactory   = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_main         = SimpleIoc.Default.GetInstance<VmMain>();
			_betSlip      = SimpleIoc.Default.GetInstance<VmLiveBetSlip>();

			_sportMruList = new LiveSportMruList();
			_sportMruList.Load(_main.UserName);

			Messaging.Subscribe(this, MessageType.AppSuspended,           OnAppSuspended);
			Messaging.Subscribe(this, MessageType.PostResumeSessionValid, OnPostResumeSessionValid);

			ConnectToHub();
		}
		

		/// <summary>
		/// Saves the MRU list and clears the bet slip before stopping the hub connection.
		/// </summary>
		public override void Cleanup ()
		{
			_sportMruList.Save();

			_betSlip.Clear();

			DisconnectFromHub();

			base.Cleanup();
		}
		

		/// <summary>
		/// Async void, so every failure must be caught here; the busy message is removed in finally
		/// on success and on failure alike.
		/// </summary>
		private async void ConnectToHub ()
		{
			_logger.Debug(Tag, nameof(ConnectToHub));

			AddBusy("Connecting to service...");

			try
			{
				// Read the session ID cookie from the API Service Client
				var sessionIdCookie = _svcFactory.GetCookies()["ASP.NET_SessionId"];

				// With no session cookie the general catch below shows an alert whose reason is
				// "AuthenticationException" and navigates home.
				if (sessionIdCookie == null)
					throw new AuthenticationException();

				var sessionId = sessionIdCookie.Value;
				
				// Create the SignalR hub
				StoreValue url = _settings.ConfigStore["MobileService.App.InventoryServiceUrl"];

				_logger.Debug(Tag, $"Hub URL: {url}");

				// Full SignalR tracing is routed to the app logger under this class's tag.
				_hubConnection             = new HubConnection(url)
				{
					TraceLevel             = TraceLevels.All,
					TraceWriter            = new LogTextWriter(Tag),
				};
				// These events are detached again in HubConnection_Closed; each new connection
				// gets its own subscriptions.
				_hubConnection.Error      += HubConnection_Error;
				_hubConnection.Closed     += HubConnection_Closed;
				_hubConnection.ConnectionSlow += HubConnection_ConnectionSlow;
				_hubConnection.Received   += HubConnection_Received;
				_hubConnection.Reconnected += HubConnection_Reconnected;
				_hubConnection.Reconnecting += HubConnection_Reconnecting;
				_hubConnection.StateChanged += HubConnection_StateChanged;

				StoreValue hubName = _settings.ConfigStore["MobileService.App.InventoryServiceHubName"];

				_logger.Debug(Tag, $"Hub name: {hubName}");

				_hubProxy                  = _hubConnection.CreateHubProxy(hubName);

				// SignalR proxy state is sent with each hub invocation, which lets the server tie
				// calls on this connection to the API session.
				_hubProxy["sessionId"]     = sessionId;

				// Handlers are registered before Start so that the hub is subscribed when the
				// connection starts.
				_gameAddedHandler          = _hubProxy.On<Game>("gameAdded",           GameAddedOrUpdated);
				_gameUpdatedHandler        = _hubProxy.On<Game>("gameUpdated",         GameAddedOrUpdated);
				_gameRemovedHandler        = _hubProxy.On<int,int>("gameRemoved",      GameRemoved);
				_gameProgressAddedHandler  = _hubProxy.On<GameProgress>("gameProgressAdded",   GameProgressAddedOrUpdated);
				_gameProgressUpdatedHandler = _hubProxy.On<GameProgress>("gameProgressUpdated", GameProgressAddedOrUpdated);
				_gameProgressRemovedHandler = _hubProxy.On<int>("gameProgressRemoved",         GameProgressRemoved);

				_propAddedHandler          = _hubProxy.On<Prop>("propAdded",           PropAdded);
				_propUpdatedHandler        = _hubProxy.On<Prop>("propUpdated",         PropUpdated);
				_propRemovedHandler        = _hubProxy.On<int,int>("propRemoved",      PropRemoved);

				_propSelectionAddedHandler = _hubProxy.On<PropSelection>("propSelectionAdded",   PropSelectionAddedOrUpdated);
				_propSelectionUpdatedHandler = _hubProxy.On<PropSelection>("propSelectionUpdated", PropSelectionAddedOrUpdated);
				
				// Connect to the service
				_logger.Debug(Tag, "_hubConnection.Start()");

				// Only the WebSockets transport is offered to the server.
				await _hubConnection.Start(new WebSocketTransport());
				
				// Subscribe to all inventory
				_logger.Debug(Tag, "StartSubscription()");

				// The response carries the full set of active games, used to rebuild the
				// dictionaries from scratch.
				var resp = await _hubProxy.Invoke<StartSubscriptionResp>("StartSubscription");

				// Keyed by SportID so that a sport with many games is listed once.
				var sports = new Dictionary<int, Sport>();

				// Cleared so that a reconnect through this method does not keep games that ended
				// while it was disconnected.
				_allGamesById.Clear();
				_allGameGroupsByLeagueId.Clear();

				foreach (var game in resp.Games)
				{
					// Games share the VmLeague of their group, so a league update made through
					// AddOrUpdateGameGroup shows on all its games.
					var gg = AddOrUpdateGameGroup(game.League);
					var vm = new VmGame(game, gg.League);
					
					_allGamesById[game.GameID] = vm;
					gg.AddSorted(vm, GameComparer);

					sports[game.League.Sport.SportID] = game.League.Sport;
				}

				_logger.Debug(Tag, $"{_allGamesById.Count} active game(s)");

				Sports.Clear();
				foreach (var sport in sports.Values.OrderBy(s => s.SportOrder))
					Sports.Add(sport);

				var hasSelectedSportFromMru = false;

				// Picks the first MRU sport that still has games. Example: MRU order [5, 2] and
				// live sports {2, 7} select sport 2.
				foreach (var sportMruItem in _sportMruList.Get())
				{
					var sport = Sports.FirstOrDefault(s => s.SportID == sportMruItem.SportId);

					if (sport != null)
					{
						hasSelectedSportFromMru = true;
						SelectedSport = sport;
						break;
					}
				}

				// Falls back to the first sport by SportOrder, or null when no games are live.
				if (!hasSelectedSportFromMru)
					SelectedSport = Sports.FirstOrDefault();

				IsEmpty = Sports.Count == 0;
			}
			catch (HubException ex)
			{
				var notifyInteraction = true;

				if (ex.ErrorData is JObject errorDataJObject)
				{
					var errorData = errorDataJObject.ToObject<ApiFault2>();
					var exception = new ApiFaultException2(ex.Message, errorData.Reason, (Dictionary<string, object>)errorData.Properties);
					
					await _notify.HandleException(exception);

					notifyInteraction = false;
				}

				if (notifyInteraction)
					await _notify.HandleException(ex);

				_nav.NavigateHome();
			}
			catch (Exception ex)
			{
				_logger.Error (Tag, "Error connecting to inventory service");

				_logger.Error(Tag, ex);

				string reason;

				if (ex is HttpClientException httpClientException)
					reason = httpClientException.Response.StatusCode.ToString();
				else
				{
					reason = ex.GetType().Name;

					for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
						reason += ", " + inner.GetType().Name;
				}

				await _interact.DisplayAlert ("Error", "Unable to connect to the inventory service.\n\n(" + reason + ")", "OK");

				_nav.NavigateHome();
			}
			finally
			{
				RemoveBusy("Connecting to service...");
			}
		}


		/// <summary>
		/// Safe to call before a connection exists. Stopping the client ends the connection, after
		/// which HubConnection_Closed runs its teardown.
		/// </summary>
		private void DisconnectFromHub()
		{
			_logger.Debug(Tag, nameof(DisconnectFromHub));
			_hubConnection?.Stop();
		}


		/// <summary>
		/// Starts a one-minute grace timer when the app is suspended and disconnects only if it
		/// runs out. A non-null _suspensionTimerCancelSource marks a timer already pending, so
		/// repeated suspend messages do not start a second one.
		/// </summary>
		private async void OnAppSuspended (object sender)
		{
			_logger.Debug(Tag, nameof(OnAppSuspended));

			if (_suspensionTimerCancelSource != null)
			{
				_logger.Debug(Tag, "Suspension timer already running. Doing nothing.");
				return;
			}

			using (_suspensionTimerCancelSource = new CancellationTokenSource())
			{
				try
				{
					var ts = TimeSpan.FromMinutes(1);

					_logger.Debug (Tag, $"Starting suspension timer: {ts}");

					// Cancellation from OnPostResumeSessionValid throws TaskCanceledException
					// here, so the disconnect below is skipped.
					await Task.Delay(TimeSpan.FromMinutes(1), _suspensionTimerCancelSource.Token);

					_logger.Debug(Tag, "Suspension timer expired.");

					DisconnectFromHub();
				}
				catch (TaskCanceledException)
				{
					_logger.Debug(Tag, "Suspension timer canceled.");
				}
			}

			// Cleared after the using block disposes the source, so the next suspend can start a
			// new timer.
			_suspensionTimerCancelSource = null;
		}


		/// <summary>
		/// On resume within the grace minute, cancelling the pending timer keeps the existing
		/// connection. Once the timer has fired and the hub is Disconnected, a full reconnect is
		/// started instead.
		/// </summary>
		private void OnPostResumeSessionValid (object sender)
		{
			_logger.Debug(Tag, nameof(OnPostResumeSessionValid));

			if (_suspensionTimerCancelSource != null)
			{
				_logger.Debug(Tag, "Suspension timer is running.");
				_suspensionTimerCancelSource.Cancel();
				return;
			}

			_logger.Debug(Tag, $"Suspension timer is not running, _connState={_connState}");

			if (_connState == HubConnState.Disconnected)
				ConnectToHub();
		}


		/// <summary>
		/// Non-null while HubConnection_ConnectionSlow is handling a slow notice; state changes and
		/// Closed cancel it.
		/// </summary>
		CancellationTokenSource _connSlowCancellation;


		/// <summary>
		/// Runs on every SignalR state transition: it cancels slow-connection handling, maps the
		/// state onto ConnState, and decides whether to rebuild the connection after a failed
		/// reconnect.
		/// </summary>
		private void HubConnection_StateChanged(StateChange stateChange)
		{
			_logger.Debug(Tag, $"StateChanged: {stateChange.OldState} -> {stateChange.NewState}");

			_connSlowCancellation?.Cancel();

			switch (stateChange.NewState)
			{
				case Microsoft.AspNet.SignalR.Client.ConnectionState.Connecting:   ConnState = HubConnState.Connecting;   break;
				case Microsoft.AspNet.SignalR.Client.ConnectionState.Connected:    ConnState = HubConnState.Connected;    break;
				case Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting: ConnState = HubConnState.Reconnecting; break;
				case Microsoft.AspNet.SignalR.Client.ConnectionState.Disconnected: ConnState = HubConnState.Disconnected; break;
			}

			// Each new reconnect attempt starts with the flag cleared, so only an error seen
			// during this attempt can request a restart.
			if (stateChange.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting)
				_restartConnectionAfterReconnectFailure = false;

			// A restart is requested only when the state goes from Reconnecting to Disconnected
			// and HubConnection_Error set the flag. ConnectToHub then builds a new connection on
			// the main thread.
			if (stateChange.OldState == Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting
					&& stateChange.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Disconnected
					&& _restartConnectionAfterReconnectFailure)
			{
				Device.BeginInvokeOnMainThread(() => ConnectToHub());
			}
		}


		// N.B. The hub client invokes the connection slow handler when it sends a keep-alive message to the server
		// but doesn't receive a response within 80% of the time specified in the service's last keep-alive message.

		private void HubConnection_ConnectionSlow ()
		{
			_logger.Warn(Tag, nameof(HubConnection_ConnectionSlow));

			if (_connSlowCancellation != null)
				return;

			using (_connSlowCancellation = new CancellationTokenSource())
			{
				try
				{
					Task.Delay(10000, _connSlowCancellation.Token);

					if (ConnState == HubConnState.Slow)
						ConnState = HubConnState.Connected;
				}
				catch (TaskCanceledException)
				{
				}
			}

			_connSlowCancellation = null;
		}


		/// <summary>
		/// Errors are always logged, but action is taken only while reconnecting. A
		/// WebSocketException with no inner exception and the exact message "Unable to connect to
		/// the remote server" marks the reconnect as failed.
		/// </summary>
		private void HubConnection_Error (Exception e)
		{
			_logger.Error(Tag, $"HubConnection_Error event fired, _connState={_connState}");

			if (_connState == HubConnState.Reconnecting)
			{
				_logger.Error(Tag, "e.GetType().FullName=" + e.GetType().FullName);

				if (e is WebSocketException wse)
					_logger.Error(Tag, $"wse.ErrorCode={wse.ErrorCode}, wse.WebSocketErrorCode={wse.WebSocketErrorCode}");

				var restart = false;

				if (e is WebSocketException && e.InnerException == null && e.Message == "Unable to connect to the remote server")
					restart = true;

				if (restart)
				{
					// The flag is set before the hub is stopped, so the Reconnecting to
					// Disconnected transition that follows sees it and reconnects.
					Device.BeginInvokeOnMainThread(() =>
					{
						_restartConnectionAfterReconnectFailure = true;

						_logger.Info(Tag, "Calling DisconnectFromHub");
						DisconnectFromHub();
					});
				}
			}

			_logger.Error(Tag, e);
		}


		private void HubConnection_Reconnecting()
		{
		}


		/// <summary>
		/// After SignalR reconnects, subscriptions recorded as missing are set up again. The sport
		/// check comes first because SelectedSportChanged also re-selects the market. Example:
		/// selected sport 3 with _sportScoreSubscriptionSportId null runs SelectedSportChanged.
		/// </summary>
		private void HubConnection_Reconnected()
		{
			_logger.Debug(Tag, "Reconnected");

			if (SelectedSport != null && SelectedSport.SportID != _sportScoreSubscriptionSportId)
			{
				_logger.Debug(Tag, $"Invoking SelectedSportChanged() because SelectedSport.SportID={SelectedSport.SportID}, _sportScoreSubscriptionSportId={_sportScoreSubscriptionSportId}");
				SelectedSportChanged();
			}
			else if (!SelectedSportPrincipalMarket.Equals(MarketID.Empty)
				&& !SelectedSportPrincipalMarket.Equals(_marketSubscriptionMarketId))
			{
				_logger.Debug(Tag, $"Invoking SelectedSportPrincipalMarketChanged because selected market is {SelectedSportPrincipalMarket} and subscribed market is {_marketSubscriptionMarketId}");
				SelectedSportPrincipalMarketChanged();
			}
		}


		private void HubConnection_Received (string obj)
		{
		}
		
		/// <summary>
		/// Disposes every push handler, detaches connection events and drops the proxy and
		/// connection so the next ConnectToHub starts clean. The subscription records are reset
		/// because they belonged to the closed connection.
		/// </summary>
		private void HubConnection_Closed ()
		{
			_logger.Info(Tag, nameof(HubConnection_Closed) + "()");

			_connSlowCancellation?.Cancel();

			_gameAddedHandler?.Dispose();
			_gameUpdatedHandler?.Dispose();
			_gameRemovedHandler?.Dispose();
			_gameProgressAddedHandler?.Dispose();
			_gameProgressUpdatedHandler?.Dispose();
			_gameProgressRemovedHandler?.Dispose();
			_propAddedHandler?.Dispose();
			_propUpdatedHandler?.Dispose();
			_propRemovedHandler?.Dispose();
			_propSelectionAddedHandler?.Dispose();
			_propSelectionUpdatedHandler?.Dispose();
			_hubProxy = null;

			if (_hubConnection != null)
			{
				_hubConnection.Error      -= HubConnection_Error;
				_hubConnection.Closed     -= HubConnection_Closed;
				_hubConnection.ConnectionSlow -= HubConnection_ConnectionSlow;
				_hubConnection.Received   -= HubConnection_Received;
				_hubConnection.Reconnected -= HubConnection_Reconnected;
				_hubConnection.Reconnecting -= HubConnection_Reconnecting;
				_hubConnection.StateChanged -= HubConnection_StateChanged;
				_hubConnection = null;
			}

			_sportScoreSubscriptionSportId = null;
			_marketSubscriptionMarketId = MarketID.Empty;
		}


		/// <summary>
		/// Marshalled to the main thread because it changes bound collections and shared
		/// dictionaries. An unknown sport is inserted in sorted order, a known game is updated in
		/// place, and a new game is wrapped in a VmGame and added to its league group.
		/// </summary>
		private void GameAddedOrUpdated (Game game)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_logger.Debug(Tag, $"{nameof(GameAddedOrUpdated)}: gameId={game.GameID}");

				var sport = Sports.FirstOrDefault(s => s.SportID == game.League.SportID);

				if (sport == null)
				{
					_logger.Debug(Tag, $"Adding sport \"{game.League.Sport.SportName}\"");
					sport = game.League.Sport;
					Sports.AddSorted(sport, SportComparer);
				}
				
				if (_allGamesById.TryGetValue(game.GameID, out var vm))
				{
					_logger.Debug(Tag, $"Updating game: gameId={game.GameID}");
					var oldLeagueId = vm.League.LeagueId;
					vm.UpdateGame(game);

					// When an update moves a game to another league, it leaves the old group,
					// which may delete that group and its sport, and is inserted sorted into the
					// new one.
					if (vm.League.LeagueId != oldLeagueId)
					{
						if (_allGameGroupsByLeagueId.TryGetValue(oldLeagueId, out var oldGameGroup))
						{
							RemoveGameFromGameGroup(oldGameGroup, vm);
						}

						AddOrUpdateGameGroup(game.League).AddSorted(vm, GameComparer);
					}
				}
				else
				{
					var gg = AddOrUpdateGameGroup(game.League);

					_logger.Debug(Tag, $"Adding game: gameId={game.GameID}");
					vm = new VmGame(game, gg.League);
					_allGamesById[game.GameID] = vm;
					gg.AddSorted(vm, GameComparer);

					IsEmpty = false;
				}

				// The first game to arrive while no sport is selected selects its sport, which
				// loads GameGroups through SelectedSportChanged.
				if (SelectedSport == null)
					SelectedSport = sport;
			});
		}


		/// <summary>
		/// The sport ID is only logged; the game's own league locates the group. Removing the last
		/// game of a group can also remove the group and its sport.
		/// </summary>
		private void GameRemoved (int gameId, int sportId)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_logger.Info(Tag, $"{nameof(GameRemoved)}: gameId={gameId}, sportId={sportId}");

				if (!_allGamesById.TryGetValue(gameId, out var vm))
					return;

				_allGamesById.Remove(vm.GameId);

				if (!_allGameGroupsByLeagueId.TryGetValue(vm.League.LeagueId, out var gameGroup))
					return;

				RemoveGameFromGameGroup(gameGroup, vm);
			});
		}


		/// <summary>
		/// Progress for a game that is not in the inventory is dropped.
		/// </summary>
		private void GameProgressAddedOrUpdated (GameProgress gp)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_logger.Debug(Tag, $"{nameof(GameProgressAddedOrUpdated)}: gameId={gp.GameID}");

				if (_allGamesById.TryGetValue(gp.GameID, out var vm))
				{
					vm.UpdateGameProgress(gp);
				}
			});
		}


		private void GameProgressRemoved (int gameId)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_logger.Info(Tag, $"{nameof(GameProgressRemoved)}: gameId={gameId}");

				if (_allGamesById.TryGetValue(gameId, out var vm))
				{
					vm.RemoveGameProgress();
				}
			});
		}


		/// <summary>
		/// Props of the selected market that arrived by propAdded but are not yet complete, keyed
		/// by PropID. A prop moves into its game once HasAllOutcomes is true, and the buffer is
		/// emptied whenever the market changes.
		/// </summary>
		private readonly Dictionary<int, VmProp>   _incompletePropBuffer = new Dictionary<int, VmProp>();


		/// <summary>
		/// Props for other markets are ignored. A repeated propAdded for the same PropID replaces
		/// the buffered prop with a new one.
		/// </summary>
		private void PropAdded (Prop prop)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (!prop.Market.Equals(SelectedSportPrincipalMarket))
					return;

				_logger.Debug(Tag, $"{nameof(PropAdded)}: gameId={prop.GameID}, propId={prop.PropID}");
				
				_incompletePropBuffer[prop.PropID] = new VmProp(prop);
			});
		}


		/// <summary>
		/// Only props of the selected market are handled. A buffered prop is updated and moved to
		/// its game once complete; otherwise the update goes to the game's prop list.
		/// </summary>
		private void PropUpdated(Prop prop)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (!prop.Market.Equals(SelectedSportPrincipalMarket))
					return;
				
				_logger.Debug(Tag, $"{nameof(PropUpdated)}: gameId={prop.GameID}, propId={prop.PropID}");

				// Update bet slip selection if present
				BetSlip.PropUpdated(prop);

				// Update in buffer
				if (_incompletePropBuffer.TryGetValue(prop.PropID, out var vmProp))
				{
					vmProp.UpdateProp(prop);

					if (vmProp.HasAllOutcomes)
					{
						_incompletePropBuffer.Remove(vmProp.PropId);

                        // If the game is no longer in the inventory, the completed prop is
                        // dropped, since it has already left the buffer.
                        if (_allGamesById.TryGetValue(vmProp.GameId, out var vm))
						{
							vm.AddPrincipalMarketProp(vmProp);
						}
					}
				}
				else
				{
                    if (_allGamesById.TryGetValue(prop.GameID, out var vm))
					{
						vm.UpdatePrincipalMarketProp(prop);
                    }
				}
			});
		}


		/// <summary>
		/// No market filter applies here: the prop is removed from the buffer if present, otherwise
		/// from its game.
		/// </summary>
		private void PropRemoved(int propId, int gameId)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				_logger.Debug(Tag, $"{nameof(PropRemoved)}: propId={propId}");

				// Remove from buffer
				if (_incompletePropBuffer.ContainsKey(propId))
				{
					_incompletePropBuffer.Remove(propId);
				}
				else if (_allGamesById.TryGetValue(gameId, out var vm))
				{
					vm.RemovePrincipalMarketProp(propId);
				}
			});
		}


		/// <summary>
		/// Follows the same path as PropUpdated, but for single outcomes: adding an outcome can
		/// complete a buffered prop and move it into its game.
		/// </summary>
		private void PropSelectionAddedOrUpdated(PropSelection outcome)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (!outcome.Market.Equals(SelectedSportPrincipalMarket))
					return;

				_logger.Debug(Tag, $"{nameof(PropSelectionAddedOrUpdated)}: gameId={outcome.GameID}, propId={outcome.PropID}, position={outcome.Position}");

				// Update bet slip selection if present
				BetSlip.PropSelectionUpdated(outcome);
				
				// Update in buffer
				if (_incompletePropBuffer.TryGetValue(outcome.PropID, out var vmProp))
				{
					vmProp.AddOrUpdateOutcome(outcome);

					if (vmProp.HasAllOutcomes)
					{
						_incompletePropBuffer.Remove(vmProp.PropId);

						if (_allGamesById.TryGetValue(vmProp.GameId, out var vm))
						{
							vm.AddPrincipalMarketProp(vmProp);
						}
					}
				}
				else
				{
					if (_allGamesById.TryGetValue(outcome.GameID, out var vm))
					{
						vm.UpdatePrincipalMarketPropOutcome(outcome);
					}
				}
			});
		}
		

		/// <summary>
		/// Master store for all sports, keyed by GameID and LeagueID. GameGroups and Sports are
		/// rebuilt from or trimmed against these.
		/// </summary>
		private readonly Dictionary<int,VmGame>  _allGamesById = new Dictionary<int, VmGame>();
		private readonly Dictionary<int,GameGroup>  _allGameGroupsByLeagueId = new Dictionary<int, GameGroup>();

		/// <summary>
		/// Updates an existing group's league data, or creates and registers a new group. A new
		/// group is shown at once only if its sport is selected; otherwise it appears when
		/// SelectedSportChanged rebuilds GameGroups.
		/// </summary>
		private GameGroup AddOrUpdateGameGroup (League league)
		{
			if (_allGameGroupsByLeagueId.TryGetValue(league.LeagueID, out var gameGroup))
			{
				gameGroup.League.UpdateLeague(league);
			}
			else
			{
				gameGroup = new GameGroup(new VmLeague(league));
				_allGameGroupsByLeagueId.Add(gameGroup.League.LeagueId, gameGroup);

				if (SelectedSport != null && SelectedSport.SportID == gameGroup.League.Sport.SportID)
				{
					GameGroups.AddSorted(gameGroup, GameGroupComparer);
				}
			}

			return gameGroup;
		}


		/// <summary>
		/// Removes the game and, if the group becomes empty, deletes the group. If no group is left
		/// for its sport, the sport is also removed and deselected. Example: removing the only game
		/// of the only league of sport 4 removes sport 4 from Sports.
		/// </summary>
		private void RemoveGameFromGameGroup (GameGroup gameGroup, VmGame game)
		{
			gameGroup.Remove(game);

			if (gameGroup.Count > 0)
				return;

			_allGameGroupsByLeagueId.Remove(gameGroup.League.LeagueId);

			if (GameGroups.Contains(gameGroup))
				GameGroups.Remove(gameGroup);

			var anyIncompleteGroupsForThisSport = _allGameGroupsByLeagueId.Values.Any(g => g.League.Sport.SportID == gameGroup.League.Sport.SportID);

			if (!anyIncompleteGroupsForThisSport)
			{
				var sport = Sports.FirstOrDefault(s => s.SportID == gameGroup.League.Sport.SportID);

				if (sport != null)
				{
					if (SelectedSport == sport)
						SelectedSport = null;

					Sports.Remove(sport);
				}
			}

			// Recomputed on every call, so IsEmpty is true when the last sport goes.
			IsEmpty = Sports.Count == 0;
		}

		/// <summary>
		/// Sport whose scores the hub is currently sending, or null. HubConnection_Reconnected
		/// compares it with SelectedSport.
		/// </summary>
		private int?     _sportScoreSubscriptionSportId;


		/// <summary>
		/// Clears the shown groups and market, then moves the hub score subscription to the new
		/// sport. Setting the market to Empty first runs SelectedSportPrincipalMarketChanged, which
		/// drops props and the old market subscription.
		/// </summary>
		private async void SelectedSportChanged()
		{
			GameGroups.Clear();

			SelectedSportPrincipalMarket = MarketID.Empty;
			SportPrincipalMarkets = null;

			// While not connected, both subscription records are reset so
			// HubConnection_Reconnected will run this method again.
			if (ConnState != HubConnState.Connected)
			{
				_sportScoreSubscriptionSportId = null;
				_marketSubscriptionMarketId = MarketID.Empty;
				return;
			}
			
			if (_sportScoreSubscriptionSportId != null)
			{
				_logger.Debug(Tag, $"UnsubscribeFromSportScores({_sportScoreSubscriptionSportId.Value})");

				var unsubTask = _hubProxy.Invoke("UnsubscribeFromSportScores", _sportScoreSubscriptionSportId.Value);

				// Cleared before the await, so a second call made meanwhile does not unsubscribe
				// the same sport again. If the unsubscribe call fails, no new subscription is
				// made.
				_sportScoreSubscriptionSportId = null;

				try
				{
					await unsubTask;
					_logger.Debug(Tag, "UnsubscribeFromSportScores() returned");
				}
				catch(InvalidOperationException ex)
				{
					_logger.Error(Tag, ex);
					return;
				}
			}

			if (SelectedSport == null)
				return;

			var sportMruItem = _sportMruList.GetSport(SelectedSport.SportID);

			// GameGroups is rebuilt in one Reset from the master dictionary, sorted with
			// GameGroupComparer, before AfterGamesLoaded is raised.
			var gameGroups = _allGameGroupsByLeagueId.Values.Where(g => g.League.Sport.SportID == SelectedSport.SportID).ToList();
			gameGroups.Sort(GameGroupComparer);
			GameGroups.Reset(gameGroups);
			AfterGamesLoaded?.Invoke (this, new EventArgs());

			// Sets the markets offered per sport type; list order decides the default market.
			// Types not listed leave SportPrincipalMarkets null and no market is selected.
			switch (SelectedSport.SportType)
			{
				case SportType.BaseballOrSoftball:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID(SportType.BaseballOrSoftball, MarketType.GameLinesTwoWay,        MatchSegment.Game),
						new MarketID(SportType.BaseballOrSoftball, MarketType.OverUnderTwoWay,       MatchSegment.Game),
						new MarketID(SportType.BaseballOrSoftball, MarketType.StraightUpMoneyLine,   MatchSegment.Game),
					};
					break;

				case SportType.BasketballOrAustralianFootball:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID(SportType.BasketballOrAustralianFootball, MarketType.GameLinesTwoWay,      MatchSegment.Game),
						new MarketID(SportType.BasketballOrAustralianFootball, MarketType.OverUnderTwoWay,     MatchSegment.Game),
						new MarketID(SportType.BasketballOrAustralianFootball, MarketType.StraightUpMoneyLine, MatchSegment.Game),
					};
					break;

				case SportType.CricketOrBandy:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID(SportType.CricketOrBandy, MarketType.StraightUpMoneyLine, MatchSegment.Game),
						new MarketID(SportType.CricketOrBandy, MarketType.OverUnderTwoWay,     MatchSegment.Game),
						new MarketID(SportType.CricketOrBandy, MarketType.GameLinesTwoWay,     MatchSegment.Game),
					};
					break;

				case SportType.HockeyOrBeachVolleyball:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID(SportType.HockeyOrBeachVolleyball, MarketType.StraightUpMoneyLine, MatchSegment.Game),
						new MarketID(SportType.HockeyOrBeachVolleyball, MarketType.OverUnderTwoWay,     MatchSegment.Game),
						new MarketID(SportType.HockeyOrBeachVolleyball, MarketType.GameLinesTwoWay,     MatchSegment.Game),
						new MarketID(SportType.HockeyOrBeachVolleyball, MarketType.GameLines,           MatchSegment.Match),
					};
					break;

				case SportType.SoccerOrFutsal:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID (SportType.SoccerOrFutsal, MarketType.GameLines,           MatchSegment.Match),
						new MarketID (SportType.SoccerOrFutsal, MarketType.OverUnderTwoWay,     MatchSegment.Match),
						new MarketID (SportType.SoccerOrFutsal, MarketType.HandicapThreeWay,    MatchSegment.Match),
						new MarketID (SportType.SoccerOrFutsal, MarketType.OverUnderThreeWay,   MatchSegment.Match),
						new MarketID (SportType.SoccerOrFutsal, MarketType.MatchLinesTenMinute, MatchSegment.Match),
					};
					break;

				case SportType.TennisOrRugbyLeague:
					SportPrincipalMarkets = new List<MarketID>{
						new MarketID (SportType.TennisOrRugbyLeague, MarketType.StraightUpMoneyLine, MatchSegment.Game),
						new MarketID (SportType.TennisOrRugbyLeague, MarketType.StraightUpMoneyLine, MatchSegment.FirstSet),
						new MarketID (SportType.TennisOrRugbyLeague, MarketType.StraightUpMoneyLine, MatchSegment.SecondSet),
						new MarketID (SportType.TennisOrRugbyLeague, MarketType.OverUnderTwoWay,     MatchSegment.Game),
					};
					break;
			}

			// Keeps the market stored in the MRU entry if this sport still offers it, otherwise
			// takes the first in the list. Example: for SoccerOrFutsal with no usable MRU market,
			// GameLines for the Match is selected. Each assignment starts a market subscription.
			if (SportPrincipalMarkets != null && SportPrincipalMarkets.Count > 0)
			{
				if (sportMruItem != null)
				{
					if (SportPrincipalMarkets.Contains(sportMruItem.PrincipalMarket))
					{
						SelectedSportPrincipalMarket = sportMruItem.PrincipalMarket;
					}
				}

				if (SelectedSportPrincipalMarket.Equals(MarketID.Empty))
				{
					SelectedSportPrincipalMarket = SportPrincipalMarkets[0];
				}
			}

			// Add to MRU list
			if (sportMruItem == null)
				sportMruItem = new LiveSportMruItem { SportId = SelectedSport.SportID };

			// The MRU entry records the current market, which is Empty for sport types without a
			// list.
			sportMruItem.PrincipalMarket = SelectedSportPrincipalMarket;

			_sportMruList.Put(sportMruItem);

			_logger.Debug(Tag, $"SubscribeToSportScores({SelectedSport.SportID})");

			// Captured before the await so a sport change during the call can be detected
			// afterwards.
			var sportId = SelectedSport.SportID;
			SubscribeToSportScoresResp resp;

			try
			{
				resp = await _hubProxy.Invoke<SubscribeToSportScoresResp>("SubscribeToSportScores", sportId);
			}
			catch(InvalidOperationException ex)
			{
				_logger.Error(Tag, ex);
				return;
			}
			
			// If the user switched sport during the call, the response is discarded and no
			// subscription is recorded.
			if (SelectedSport == null || SelectedSport.SportID != sportId)
			{
				_logger.Debug(Tag, "Selected sport changed while waiting for SubscribeToSportScores() response. Doing nothing.");
				return;
			}

			var gameScores = resp.Result;

			_sportScoreSubscriptionSportId = sportId;

			// Scores are applied only to games already in the inventory.
			foreach (var gs in resp.SportScores)
			{
 				if (_allGamesById.TryGetValue (gs.GameID, out var vm))
				{
					vm.UpdateGameProgress(gs);
				}
			}
		}


		/// <summary>
		/// Removes props from every shown game and empties the buffer, then moves the hub market
		/// subscription to the selected market. It loads that market's props and outcomes from the
		/// response into the games now in GameGroups.
		/// </summary>
		private async void SelectedSportPrincipalMarketChanged()
		{
			// Remove props from all games
			foreach (var group in GameGroups)
			foreach (var game in group)
			{
				game.SetPrincipalMarketProps(null);
			}

			_incompletePropBuffer.Clear();

			if (ConnState != HubConnState.Connected)
			{
				_marketSubscriptionMarketId = MarketID.Empty;
				return;
			}

			if (!_marketSubscriptionMarketId.Equals(MarketID.Empty))
			{
				_logger.Debug(Tag, $"UnsubscribeFromMarket({_marketSubscriptionMarketId})");

				var unsubTask = _hubProxy.Invoke ("UnsubscribeFromMarket", _marketSubscriptionMarketId);

				// Cleared before the await for the same reason as in SelectedSportChanged; a
				// failed unsubscribe stops here without subscribing.
				_marketSubscriptionMarketId = MarketID.Empty;

				try
				{
					await unsubTask;
					_logger.Debug(Tag, "UnsubscribeFromMarket() returned");
				}
				catch(InvalidOperationException ex)
				{
					_logger.Error(Tag, ex);
					return;
				}
			}

			if (!SelectedSportPrincipalMarket.Equals(MarketID.Empty))
			{
				_logger.Debug(Tag, $"SubscribeToMarket({SelectedSportPrincipalMarket})");
				var marketId = SelectedSportPrincipalMarket;

				SubscribeToMarketResp resp;

				try
				{
					resp = await _hubProxy.Invoke<SubscribeToMarketResp>("SubscribeToMarket", marketId);
				}
				catch (InvalidOperationException ex)
				{
					_logger.Error(Tag, ex);
					return;
				}

				// The market may have changed while the call was running; then the response is
				// stale and _marketSubscriptionMarketId stays Empty.
				var marketChangedDuringAsyncAwait = !SelectedSportPrincipalMarket.Equals(marketId);

				if (marketChangedDuringAsyncAwait)
				{
					_logger.Debug(Tag, "Selected market changed while waiting for SubscribeToMarket() response. Doing nothing.");
					return;
				}

				var outcomesPerProp = resp.Result;
				
				_marketSubscriptionMarketId = marketId;

				var vmProps = new Dictionary<int, VmProp>();

				foreach (var prop in resp.Props)
				{
					vmProps.Add(prop.PropID, new VmProp(prop));
				}
				
				// Each outcome is attached to the prop of its PropID, which the indexer requires
				// to be present in the Props part of the response.
				foreach (var outcome in resp.PropSelections)
				{
					vmProps[outcome.PropID].AddOrUpdateOutcome(outcome);
				}

				// Groups props by game. Example: props 11 and 12 for game 7 and prop 13 for game 8
				// give {7: [11, 12], 8: [13]}.
				var vmPropsByGameId = new Dictionary<int, List<VmProp>>();

				foreach (var vmProp in vmProps.Values)
				{
					if (vmPropsByGameId.TryGetValue(vmProp.GameId, out var gameProps))
					{
						gameProps.Add(vmProp);
					}
					else
					{
						gameProps = new List<VmProp>();
						gameProps.Add(vmProp);
						vmPropsByGameId.Add(vmProp.GameId, gameProps);
					}
				}
				
				// Only games currently in GameGroups receive props; games without props in the
				// response keep the null set earlier.
				foreach (var group in GameGroups)
				foreach (var game in group)
				{
					if (vmPropsByGameId.TryGetValue(game.GameId, out var gameProps))
					{
						game.SetPrincipalMarketProps(gameProps);
					}
				}
			}
		}

		/// <summary>
		/// Navigation back is blocked while the bet slip is busy.
		/// </summary>
		public override void OnSoftBackButtonPressed ()
		{
			if (_betSlip.IsBusy)
				return;

			_nav.Pop();
		}


		/// <summary>
		/// Reports true only while the bet slip is busy, the same condition under which
		/// OnSoftBackButtonPressed does nothing.
		/// </summary>
		public override bool OnBackButtonPressed ()
		{
			return _betSlip.IsBusy;
		}


		/// <summary>
		/// Set by HubConnection_Error when a reconnect fails to reach the server, cleared when a
		/// new Reconnecting state begins, and read on the Reconnecting to Disconnected transition.
		/// </summary>
		private bool   _restartConnectionAfterReconnectFailure;

		/// <summary>
		/// Non-null only while the one-minute suspension timer in OnAppSuspended is pending.
		/// </summary>
		private CancellationTokenSource _suspensionTimerCancelSource;
	}
}
