/*
 * Holds the single live bet on the slip and drives its lifecycle. AddSelection and
 * SwitchMostBalanced ask the live service to create a bet for an outcome, AcceptLineChangesCommand
 * rebuilds it at current lines, and PlaceBetCommand checks location and sells it. The
 * _isCreatingBet and _isSellingBet flags keep these async steps from overlapping. While a bet is
 * being created, prop and selection updates are queued in _messageQueue and replayed onto the new
 * VmBet; during a sale they are dropped. Login, logout and preset messages set the currency, empty
 * the slip and refresh the four preset stakes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MELNOVIK.Model.Live;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.AppServices;
using MELNOVIK.AppServices.Live;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppsFlyer;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Live
{
	public class VmLiveBetSlip : VmStgBase
	{

		private const string Tag = "VmLiveBetSlip";
		
		readonly ILogger _logger;
		private readonly SettingsService _settings;
		private readonly InteractionService _interact;
		private readonly VmNotification _notify;
		private readonly NavigationService2 _nav;
		private readonly VmMain _main;
		private readonly ViewModels.Account.VmBalance _balance;
		private readonly IApiServiceFactory _svcFactory;
		readonly IEventTrackerService _eventTracker;
        protected readonly SettingsService Settings;
        private readonly IPlatform _platform;
        private readonly IGeoComplyService _geoComplyService;

        private MELNOVIK.Model.Currency _currency;

        /// <summary>
        /// Bindable text for the view; this class only stores it and raises the change, it never
        /// reads or sets it itself.
        /// </summary>
        private string _locationValidationPrecedence;
        public string LocationValidationPrecedence
        {
            get => _locationValidationPrecedence;
            set {
                _locationValidationPrecedence = value;
                RaisePropertyChanged(nameof(LocationValidationPrecedence));
            }
        }

		/// <summary>
		/// Services come from SimpleIoc except the event tracker, which comes from Xamarin.Forms
		/// DependencyService and can be null when nothing is registered, hence the null-conditional
		/// call at BetSold. Currency is taken now only if a player is already logged in; otherwise
		/// OnLoggedIn supplies it. The last call loads the presets at once rather than waiting for
		/// the first DefaultBetAmountsUpdated message.
		/// </summary>
		public VmLiveBetSlip()
		{
		    _platform = SimpleIoc.Default.GetInstance<IPlatform>();
			_logger = SimpleIoc.Default.GetInstance<ILogger>();
			_settings = SimpleIoc.Default.GetInstance<SettingsService>();
			_interact = SimpleIoc.Default.GetInstance<InteractionService>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
			_nav = SimpleIoc.Default.GetInstance<NavigationService2>();
			_main = SimpleIoc.Default.GetInstance<VmMain>();
			_balance = SimpleIoc.Default.GetInstance<ViewModels.Account.VmBalance>();
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _eventTracker = DependencyService.Get<IEventTrackerService>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();
            
			Messaging.Subscribe<MELNOVIK.ServiceModel.Account.LoginResp>(this, MessageType.LoggedIn, OnLoggedIn);
			Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
			Messaging.Subscribe(this, MessageType.DefaultBetAmountsUpdated, OnDefaultBetAmountsUpdated);

			if (_main.IsLoggedIn)
			{
				_currency = _main.PlayerCurrency;
			}

			OnDefaultBetAmountsUpdated(null);
        }

	    private VmBet _bet;
        public VmBet Bet
		{
			get { return _bet; }
			// The old bet is unhooked before the swap and the new one hooked after, so only the
			// current VmBet can refresh PlaceBetCommand. IsEmpty is derived from Bet, so it is
			// raised here too.
			private set
			{
				if (_bet == value)
				{
					return;
				}

				if (_bet != null)
				{
					_bet.PropertyChanged -= Bet_PropertyChanged;
				}

				_bet = value;
                RaisePropertyChanged(nameof(Bet));
				RaisePropertyChanged(() => IsEmpty);
				PlaceBetCommand.RaiseCanExecuteChanged();

				if (_bet != null)
				{
					_bet.PropertyChanged += Bet_PropertyChanged;
				}
			}
		}

		public bool IsEmpty 
		{ 
			get { return Bet == null; }
		}

		/// <summary>
		/// One of four preset stake buttons, each mirroring a SettingsService value; a null preset
		/// has no amount, and pressing it opens the preset page instead (see
		/// BetAmountPresetCommandExecute).
		/// </summary>
		decimal? _preset1;
		public decimal? Preset1
		{
			get { return _preset1; }
			private set
			{
				if (_preset1 == value)
				{
					return;
				}

				_preset1 = value;
				RaisePropertyChanged(() => Preset1);
			}
		}

		decimal? _preset2;
		public decimal? Preset2
		{
			get { return _preset2; }
			private set
			{
				if (_preset2 == value)
				{
					return;
				}

				_preset2 = value;
				RaisePropertyChanged(() => Preset2);
			}
		}

		decimal? _preset3;
		public decimal? Preset3
		{
			get { return _preset3; }
			private set
			{
				if (_preset3 == value)
				{
					return;
				}

				_preset3 = value;
				RaisePropertyChanged(() => Preset3);
			}
		}

		decimal? _preset4;
		public decimal? Preset4
		{
			get { return _preset4; }
			private set
			{
				if (_preset4 == value)
				{
					return;
				}

				_preset4 = value;
				RaisePropertyChanged(() => Preset4);
			}
		}

		private RelayCommand _cancelCommand;
		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute)); }
		}

		private void CancelCommandExecute()
		{
			Clear();
		}

		private RelayCommand _configurePresetsCommand;
		public RelayCommand ConfigurePresetsCommand
		{
			get { return _configurePresetsCommand ?? (_configurePresetsCommand = new RelayCommand(ConfigurePresetsCommandExecute)); }
		}

		private async void ConfigurePresetsCommandExecute()
		{
			await _nav.NavigateDefaultBetAmounts();
		}

		private RelayCommand<decimal?> _betAmountPresetCommand;
		public RelayCommand<decimal?> BetAmountPresetCommand
		{
			get { return _betAmountPresetCommand ?? (_betAmountPresetCommand = new RelayCommand<decimal?>(BetAmountPresetCommandExecute)); }
		}

		/// <summary>
		/// A null amount, from an unset preset, redirects to configuring presets; otherwise the
		/// amount goes to the current bet, and nothing happens on an empty slip.
		/// </summary>
		private void BetAmountPresetCommandExecute(decimal? amount)
		{
			if (!amount.HasValue)
			{
				ConfigurePresetsCommandExecute();
				return;
			}

			Bet?.SetBetAmount(amount);
		}

		private RelayCommand _acceptLineChangesCommand;
		public RelayCommand AcceptLineChangesCommand
		{
			get { return _acceptLineChangesCommand ?? (_acceptLineChangesCommand = new RelayCommand(AcceptLineChangesCommandExecute)); }
		}

		/// <summary>
		/// Rebuilds the bet at the server's current line so the user can accept a moved price. The
		/// queue is cleared first so updates meant for the old bet are not replayed; updates
		/// arriving during RecreateBet are queued, applied to the new bet, and then finally clears
		/// whatever is left.
		/// </summary>
		private async void AcceptLineChangesCommandExecute()
		{
			if (Bet == null || _isSellingBet || _isCreatingBet)
			{
				return;
			}

			AddBusy("Updating bet slip...");

			try
			{
				_isCreatingBet = true;
				_messageQueue.Clear();

				await RecreateBet();

				_isCreatingBet = false;

				ProcessQueuedMessages();
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Updating bet slip...");
				_isCreatingBet = false;
				_messageQueue.Clear();
			}
		}

		private RelayCommand _placeBetCommand;
		public RelayCommand PlaceBetCommand
		{
			get { return _placeBetCommand ?? (_placeBetCommand = new RelayCommand(PlaceBetCommandExecute, PlaceBetCommandCanExecute)); }
		}

		/// <summary>
		/// Enabled only for an active bet with a valid stake and no pending line change;
		/// Bet_PropertyChanged re-evaluates this whenever one of those three bet properties
		/// changes.
		/// </summary>
		private bool PlaceBetCommandCanExecute()
		{
			return Bet != null 
			       && Bet.IsActive 
			       && Bet.IsBetAmountValid 
			       && Bet.LineChangeFlags == LineChangeFlags.None;
		}
        
		/// <summary>
		/// Flow: read the location config flag, check OS location permission, then sell at once if
		/// the geolocation service already reports a valid location, or fetch a fresh location
		/// first. Every early return still reaches finally, which removes the busy labels and
		/// resets both flags.
		/// </summary>
		private async void PlaceBetCommandExecute()
		{
			if (Bet == null || _isCreatingBet || _isSellingBet)
			{
				return;
			}

			_isSellingBet = true;

			try
			{
			    SellBetResp resp = null;
			   
			    if (!_settings.ConfigStore.GetValue("MobileService.App.DisableLocation", false))
			    {
			        SellBetArgs request = new SellBetArgs()
			        {
			            PropId = Bet.PropId,
			            Position = Bet.Position,
			            Odds = Bet.Odds,
			            Points = Bet.Points.GetValueOrDefault(),
			            OddsFormat = EVROLIN.Model.OddsFormat.Dec,
			            RiskAmount = (decimal)Bet.RiskAmount,
			            Culture = "en-US",
			            ParentCulture = "en"
			        };

		            if (await Platform.Helpers.CheckLocationServicePermissionsAndShowAlert())
			        {
			            if (_geoComplyService.IsPlayerInValidLocation)
			            {
			                AddBusy("Placing bet...");
			                resp = await PerformSellBet(request);
			            }
			            else
			            {
			                AddBusy("Acquiring location...");
			                bool success = await _geoComplyService.FetchLocationForBetPlacement();
			                RemoveBusy("Acquiring location...");

			                if (!success)
			                    return;

			                AddBusy("Placing bet...");
			                resp = await PerformSellBet(request);
			            }

			            // Null means the user declined a retry, a location fetch failed, or the
			            // server rejected the location; PerformSellBet has already shown any
			            // dialog, so this only stops.
			            if (resp == null)
			                return;
			        }
			        else
			        {
			            return;
			        }
			    }
			    else
			    {
			        return;
			    }

				// Success path: broadcast the new balance, empty the slip, store the smaller of
				// risk and to-win as the next default stake (risk 50 to win 40 stores 40), track
				// the sale, then show the results page.
				Messaging.Send(this, MessageType.BalanceUpdated, resp.Balance);

				Clear();

				_settings.LastBetAmountLive = Math.Min(resp.RiskAmount, resp.ToWinAmount);

			    _eventTracker?.BetSold(resp.RiskAmount);
                
				VmLiveSellResults vm = new VmLiveSellResults(resp);
				await _nav.NavigateLiveSellBetResults(vm);
			}
			catch (Exception ex)
			{
                // After the error is shown, the bet is rebuilt from the server so the slip
                // reflects current odds. _isSellingBet is dropped and _isCreatingBet raised so
                // updates arriving meanwhile are queued for the new bet instead of being
                // discarded. If rebuilding also fails, the slip is emptied.
                await _notify.HandleException("Bet Failed", ex);

				try
                {
					_isSellingBet = false;
					_isCreatingBet = true;
					_messageQueue.Clear();

					await RecreateBet();
					
                    _isCreatingBet = false;
				    
                    ProcessQueuedMessages();
				}
                catch
				{
					Clear();
				}
		    }
			finally
			{
                // Both labels are removed whichever branch ran, since an exception or early return
                // can leave either one showing.
                RemoveBusy("Acquiring location...");
                RemoveBusy("Placing bet...");
                _isSellingBet = false;
				_isCreatingBet = false;
			}
		}

	    /// <summary>
	    /// Sends the sale and handles a geolocation rejection carried in the response. If the
	    /// server allows a retry and the user confirms, a fresh location is fetched and the same
	    /// request is resent by looping; otherwise an alert is shown and null returned. Exceptions
	    /// are logged and rethrown to PlaceBetCommandExecute.
	    /// </summary>
	    private async Task<SellBetResp> PerformSellBet(SellBetArgs request)
	    {
	        bool tryAgain;
	        do
	        {
	            tryAgain = false;
	            try
	            {
	                SellBetResp resp = await _svcFactory.CreateLiveServiceProxy().SellBet(request);
	                if (resp != null && resp.GCC_GeoLocationResponse != null && !resp.GCC_GeoLocationResponse.IsValid)
	                {
	                    // All error texts are joined with blank lines between them into one dialog
	                    // body.
	                    var messages = resp.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message);
	                    var message = String.Join("\n\n", messages);

	                    if (resp.GCC_GeoLocationResponse.IsRetry)
	                    {
	                        bool confirmed = await _interact.Confirm("We Cannot Place Your Bet", message, "Try again", "Cancel");

	                        if (!confirmed)
	                            return null;

	                        AddBusy("Acquiring location...");
	                        bool success = await _geoComplyService.FetchLocationForBetPlacement();
	                        RemoveBusy("Acquiring location...");

	                        if (!success)
	                            return null;

	                        tryAgain = true;
	                        _logger.Debug(Tag, "MobileSportsService.SellBet() returned without exception.");
	                        // continue jumps to the while test, which sees tryAgain true and
	                        // resends the request.
	                        continue;
	                    }

	                    await _interact.DisplayAlert("We Cannot Place Your Bet",  message, "Ok");

	                    return null;
	                }


	                return resp;
	            }
	            catch (Exception ex)
	            {
	                _logger.Debug(Tag, ex.Message.ToString());
	                throw;
	            }
	        } while (tryAgain);

	        return null;
	    }

	    /// <summary>
	    /// Returns the platform check's result unchanged.
	    /// </summary>
	    public async Task<bool> CheckLocationPermission()
	    {
 	        if (await _platform.CheckLocationPermission())
	        {
                return true;
	        }
	        
	        return false;
	    }
            
        
        /// <summary>
        /// Going through the setter also unhooks the bet's handler and refreshes IsEmpty and
        /// PlaceBetCommand.
        /// </summary>
        public void Clear()
		{
			Bet = null;
		}

		/// <summary>
		/// Set while a create request, or a sale, is in flight; every entry point checks them so
		/// only one server operation runs at a time.
		/// </summary>
		bool _isCreatingBet;
		bool _isSellingBet;

		/// <summary>
		/// Live updates received during a create, replayed in arrival order by
		/// ProcessQueuedMessages.
		/// </summary>
		readonly List<MessageQueueItem> _messageQueue = new List<MessageQueueItem>();

		/// <summary>
		/// Replaces the slip with a bet for the tapped outcome, after a KYC check. Bet is nulled
		/// before the request, so the slip is empty during the call and stays empty if it fails.
		/// The outcome's points and odds are captured before the await and handed to VmBet with the
		/// response; no stake is requested.
		/// </summary>
		internal async void AddSelection(VmOutcome outcome)
		{
            if (!_balance.IsKycVerified)
            {
                await _interact.NotifyAcctRegIncomplete();
                return;
            }

			// Taps during a create or sale are ignored rather than queued.
			if (_isSellingBet || _isCreatingBet)
			{
				return;
			}

			AddBusy("Updating bet slip...");
			_isCreatingBet = true;

			_messageQueue.Clear();

			try
			{
				Bet = null;

				LiveServiceProxy proxy = _svcFactory.CreateLiveServiceProxy();

				CreateBetArgs request = new CreateBetArgs()
					                        {
						                        PropId = outcome.Prop.PropId,
						                        Position = outcome.Position,
						                        Odds = outcome.Odds,
						                        Points = outcome.Prop.Points,
						                        OddsFormat = EVROLIN.Model.OddsFormat.Dec,
						                        Culture = "en-US",
						                        ParentCulture = "en",
                                                RiskAmount = null
					                        };

                float origPoints = outcome.Prop.Points;
                EVROLIN.Model.Odds origOdds = outcome.Odds;

				CreateBetResp resp = await proxy.CreateBet(request);

                Bet = new VmBet(resp, origPoints, origOdds, _currency);

				_isCreatingBet = false;

				ProcessQueuedMessages();
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Updating bet slip...");
				_isCreatingBet = false;

				_messageQueue.Clear();
			}
		}

		/// <summary>
		/// Moves the bet to the same position on an updated prop of the same market, keeping the
		/// stake. During a create it replaces the whole queue with this request, so only the latest
		/// switch is replayed; during a sale it is ignored.
		/// </summary>
		internal async void SwitchMostBalanced(VmProp prop)
		{
			if (_isSellingBet)
			{
				return;
			}

			if (_isCreatingBet)
			{
				_messageQueue.Clear();
				_messageQueue.Add(new MessageQueueItem(MessageQueueItemType.SwitchMostBalanced, prop));

				return;
			}

			if (Bet == null || !Bet.Market.Equals(prop.Market))
			{
				return;
			}

			VmOutcome outcome = prop.GetOutcome(Bet.Position);

			if (outcome == null)
			{
				return;
			}

			AddBusy("Updating bet slip...");
			_isCreatingBet = true;

			_messageQueue.Clear();

			try
			{
				LiveServiceProxy proxy = _svcFactory.CreateLiveServiceProxy();

				CreateBetArgs request = new CreateBetArgs()
					                        {
						                        PropId = outcome.Prop.PropId,
						                        Position = outcome.Position,
						                        Odds = outcome.Odds,
						                        Points = outcome.Prop.Points,
						                        OddsFormat = EVROLIN.Model.OddsFormat.Dec,
						                        Culture = "en-US",
						                        ParentCulture = "en",
                                                RiskAmount = null
					                        };
                
                float? origPoints = Bet.Points;
			    EVROLIN.Model.Odds origOdds = Bet.Odds;
			    // The carried-over stake is the smaller of risk and to-win, e.g. risk 30 to win 45
			    // gives 30; if either is null, betAmount stays null.
			    decimal? betAmount = null;

			    if (Bet.RiskAmount != null && Bet.ToWinAmount != null)
			    {
			        betAmount = Math.Min((decimal) Bet.RiskAmount, (decimal)Bet.ToWinAmount);
			    }
                
				CreateBetResp resp = await proxy.CreateBet(request);

				Bet = new VmBet(resp, origPoints, origOdds, _currency);
                Bet.SetBetAmount(betAmount);

				_isCreatingBet = false;

				ProcessQueuedMessages();
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Updating bet slip...");
				_isCreatingBet = false;

				_messageQueue.Clear();
			}
		}

		/// <summary>
		/// Updates are dropped during a sale, queued during a create, and otherwise forwarded to
		/// the current bet, if any.
		/// </summary>
		internal void PropUpdated(Prop prop)
		{
			if (_isSellingBet)
			{
				return;
			}

			if (_isCreatingBet)
			{
				_messageQueue.Add(new MessageQueueItem(MessageQueueItemType.PropUpdated, prop));
				return;
			}

			if (Bet != null)
			{
				Bet.PropUpdated(prop);
			}
		}

		internal void PropSelectionUpdated(PropSelection outcome)
		{
			if (_isSellingBet)
			{
				return;
			}

			if (_isCreatingBet)
			{
				_messageQueue.Add(new MessageQueueItem(MessageQueueItemType.PropSelectionUpdated, outcome));
				return;
			}

			Bet?.PropSelectionUpdated(outcome);
		}

		/// <summary>
		/// Loops over a copy because a replayed SwitchMostBalanced clears and refills
		/// _messageQueue, which would break enumeration of the list itself. That replay takes the
		/// normal path, since each caller resets _isCreatingBet just before calling here.
		/// </summary>
		private void ProcessQueuedMessages()
		{
			foreach (MessageQueueItem item in _messageQueue.ToList())
			{
				switch (item.MessageType)
				{
					case MessageQueueItemType.PropUpdated:
						Bet.PropUpdated(item.Message as Prop);
						break;
					case MessageQueueItemType.PropSelectionUpdated:
						Bet.PropSelectionUpdated(item.Message as PropSelection);
						break;
					case MessageQueueItemType.SwitchMostBalanced:
						SwitchMostBalanced(item.Message as VmProp);
						break;
				}
			}
		}

		/// <summary>
		/// Requests a fresh bet for the current prop, position and line, then applies the old stake
		/// and passes the old points and odds to the new VmBet. It does nothing on an empty slip.
		/// Callers set _isCreatingBet around it so live updates queue meanwhile.
		/// </summary>
		private async Task RecreateBet()
		{
			if (Bet == null)
			{
				return;
			}

			LiveServiceProxy proxy = _svcFactory.CreateLiveServiceProxy();

			CreateBetArgs request = new CreateBetArgs()
				                        {
					                        PropId = Bet.PropId,
					                        Position = Bet.Position,
					                        Odds = Bet.Odds,
					                        Points = Bet.Points.GetValueOrDefault(),
					                        OddsFormat = EVROLIN.Model.OddsFormat.Dec,
					                        Culture = "en-US",
					                        ParentCulture = "en",
                                            RiskAmount = null
				                        };

            float? origPoints = Bet.Points;
            EVROLIN.Model.Odds origOdds = Bet.Odds;
            decimal? betAmount = null;

            if (Bet.RiskAmount != null && Bet.ToWinAmount != null)
            {
                betAmount = Math.Min((decimal) Bet.RiskAmount, (decimal) Bet.ToWinAmount);
            }

            CreateBetResp resp = await proxy.CreateBet(request);

			Bet = new VmBet(resp, origPoints, origOdds, _currency);
            Bet.SetBetAmount(betAmount);
		}

		private void OnLoggedIn(Object sender, MELNOVIK.ServiceModel.Account.LoginResp args)
		{
			_currency = args.Currency;
		}

		/// <summary>
		/// Besides emptying the slip, dropping the currency means bets created before the next
		/// login get a null currency.
		/// </summary>
		private void OnLoggedOut(Object sender)
		{
			Clear();

			_currency = null;
		}

		/// <summary>
		/// The sender is unused, which is why the constructor can call this with null.
		/// </summary>
		private void OnDefaultBetAmountsUpdated(object sender)
		{
			Preset1 = _settings.DefaultBetAmountLive;
			Preset2 = _settings.DefaultBetAmountLive2;
			Preset3 = _settings.DefaultBetAmountLive3;
			Preset4 = _settings.DefaultBetAmountLive4;
		}

		/// <summary>
		/// An empty property name signals that every property changed, so it also refreshes the
		/// command.
		/// </summary>
		private void Bet_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(e.PropertyName)
				|| e.PropertyName == nameof(VmBet.IsActive)
				|| e.PropertyName == nameof(VmBet.IsBetAmountValid)
				|| e.PropertyName == nameof(VmBet.LineChangeFlags))
			{
				PlaceBetCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Pops the page only when no operation is in progress.
		/// </summary>
		public override void OnSoftBackButtonPressed()
		{
			if (!IsBusy)
				_nav.Pop();
		}

		/// <summary>
		/// Returns IsBusy, matching the soft back button, which navigates only when not busy.
		/// </summary>
		public override bool OnBackButtonPressed()
		{
			return IsBusy;
		}
	}

	/// <summary>
	/// Message holds a Prop, PropSelection or VmProp according to MessageType;
	/// ProcessQueuedMessages casts it with as to match.
	/// </summary>
	class MessageQueueItem
	{
		public MessageQueueItem(MessageQueueItemType messageType, object message)
		{
			MessageType = messageType;
			Message = message;
		}
		
		public MessageQueueItemType MessageType { get; }
		public Object Message { get; }
	}
}
