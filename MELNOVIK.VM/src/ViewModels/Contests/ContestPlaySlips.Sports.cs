/*
 * Backs the sports play slip page for one contest entry and leg: it loads the slip's games from
 * the contest service, groups them by league and local date, and revalidates the picks whenever a
 * game's selection or total score changes. Validate combines the pick count, the required pairs
 * and the tiebreaker score into IsValid, which gates CreateBetCommand. Running the command gathers
 * the selected game numbers and runs a beacon check when beacons are enabled, or a location check
 * otherwise. It then sends the bet and, on success, opens the confirmation page. The constructor
 * subscribes to picks-submitted messages and Cleanup removes that subscription.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Platform.Models;
using MELNOVIK.Services;
using System;
using MELNOVIK.Model;
using MELNOVIK.Model.Contests;
using ServiceModel = MELNOVIK.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Contests;
using Xamarin.Forms;
using MELNOVIK.ServiceModel.GeoComply;


namespace MELNOVIK.ViewModels.Contests
{
    /// <summary>
    /// The entry id and leg set in the constructor key both the play slip request and the
    /// picks-submitted filter.
    /// </summary>
    public class VmSportsPlaySlip2 : VmStgBase
    {
        private readonly int _entryId;
        private readonly byte _leg;
        /// <summary>
        /// Copied from VmMain.IsDefaultBetEnabled in the constructor; it only chooses which color
        /// resource keys SetPaySlipColorsForHybridAndNativeApps reads.
        /// </summary>
        private bool _isNativeApp;
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly NavigationService2 _nav;
        private readonly InteractionService _interact;
        private readonly VmMain _main;
        protected readonly SettingsService Settings;
        private readonly IPlatform _platform;
        private readonly IGeoComplyService _geoComplyService;
        /// <summary>
        /// Resolved only when IsBeaconEnabled is true, so it stays null otherwise; every use sits
        /// inside an IsBeaconEnabled branch.
        /// </summary>
        private readonly IBeaconService _beaconService;
        private ContestEntry _entry;
        private ContestLeg _currentLeg;
        private int _requiredNumPicks;
        /// <summary>
        /// Count of selected sides over all pairs, recomputed in full by
        /// Game_SelectionStateChanged.
        /// </summary>
        private int _selectedNumPicks;
        private bool _isValid;
        private Color _primaryPlaySlipBackgroundColor;
        private Color _primaryPlaySlipForegroundColor;
        private Color _primaryPlaySlipBorderColor;
        /// <summary>
        /// The game whose total score acts as tiebreaker, or null when no loaded game has
        /// TotalScoreMandatory; if several do, LoadPlaySlip keeps the last one.
        /// </summary>
        private Game _totalScoreTiebreakerGame;



        /// <summary>
        /// Read once from the config key with a default of false, so a missing setting turns the
        /// beacon path off.
        /// </summary>
        public bool IsBeaconEnabled { get; }
        public SmartCollection<GameGroup> GameGroups { get; } = new SmartCollection<GameGroup>();
        /// <summary>
        /// Pairs flagged IsRequired across all games; Validate needs every one of them selected.
        /// </summary>
        public SmartCollection<SportsSelectionPair> MandatoryPicks { get; } = new SmartCollection<SportsSelectionPair>();

        /// <summary>
        /// Both start true and stay so until the first Validate call, which LoadPlaySlip makes
        /// after loading.
        /// </summary>
        private bool _isRequiredNumPicksSelected = true;
        private bool _isTieBreakerValid = true;

        /// <summary>
        /// Dependencies come from MvvmLight's SimpleIoc, so each must be registered before
        /// construction. The colors are set before LoadPlaySlip, which is started without awaiting,
        /// so the constructor returns while the slip is still loading and its properties fill in
        /// through change notifications.
        /// </summary>
        public VmSportsPlaySlip2(int entryId, byte leg, string contestName)
        {
            _entryId = entryId;
            _leg = leg;

            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            Settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();


            _platform = SimpleIoc.Default.GetInstance<IPlatform>();

            IsBeaconEnabled = Settings.ConfigStore.GetValue("MobileService.App.IsBeaconEnabled", false);
            _isNativeApp = _main.IsDefaultBetEnabled;
            ContestName = contestName;

            if (IsBeaconEnabled)
            {
                _beaconService = SimpleIoc.Default.GetInstance<IBeaconService>();
            }
            // Lets a successful submission elsewhere close this slip; Cleanup removes the
            // subscription.
            Messaging.Subscribe<SubmitSportsBetResp>(this, MessageType.SportsContestPicksSubmitted, OnPicksSubmitted);
            SetPaySlipColorsForHybridAndNativeApps();

            LoadPlaySlip();
        }

        /// <summary>
        /// Undoes the constructor's Subscribe before the base cleanup runs.
        /// </summary>
        public override void Cleanup()
        {
            Messaging.Unsubscribe<SubmitSportsBetResp>(this, MessageType.SportsContestPicksSubmitted);

            base.Cleanup();
        }

        /// <summary>
        /// Set by LoadPlaySlip; supplies ContestId and Id to the bet request and is passed on to
        /// the confirmation page.
        /// </summary>
        public ContestEntry Entry
        {
            get
            {
                return _entry;
            }
            private set
            {
                if (_entry != value)
                {
                    _entry = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ContestName { get; }

        /// <summary>
        /// Set from the play slip response; its NumPicks gives RequiredNumPicks and it travels to
        /// the confirmation page.
        /// </summary>
        public ContestLeg CurrentLeg
        {
            get
            {
                return _currentLeg;
            }
            private set
            {
                if (_currentLeg != value)
                {
                    _currentLeg = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int RequiredNumPicks
        {
            get
            {
                return _requiredNumPicks;
            }
            private set
            {
                if (_requiredNumPicks != value)
                {
                    _requiredNumPicks = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int SelectedNumPicks
        {
            get
            {
                return _selectedNumPicks;
            }
            private set
            {
                if (_selectedNumPicks != value)
                {
                    _selectedNumPicks = value;
                    RaisePropertyChanged();
                }
            }
        }
        public bool IsRequiredNumPicksSelected
        {
            get
            {
                return _isRequiredNumPicksSelected;
            }
            private set
            {
                if (_isRequiredNumPicksSelected != value)
                {
                    _isRequiredNumPicksSelected = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsTieBreakerValid
        {
            get
            {
                return _isTieBreakerValid;
            }
            private set
            {
                if (_isTieBreakerValid != value)
                {
                    _isTieBreakerValid = value;
                    RaisePropertyChanged();
                }
            }
        }


        /// <summary>
        /// True only when Validate finds every rule met; each change also refreshes
        /// CreateBetCommand so its enabled state follows.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            private set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged();
                    CreateBetCommand.RaiseCanExecuteChanged();
                }
            }
        }


        public Color PrimaryPlaySlipBackgroundColor
        {
            get
            {
                return _primaryPlaySlipBackgroundColor;
            }
            private set
            {
                if (_primaryPlaySlipBackgroundColor != value)
                {
                    _primaryPlaySlipBackgroundColor = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Color PrimaryPlaySlipForegroundColor
        {
            get
            {
                return _primaryPlaySlipForegroundColor;
            }
            private set
            {
                _primaryPlaySlipForegroundColor = value;
                RaisePropertyChanged();
            }
        }

        public Color PrimaryPlaySlipBorderColor
        {
            get
            {
                return _primaryPlaySlipBorderColor;
            }
            private set
            {
                _primaryPlaySlipBorderColor = value;
                RaisePropertyChanged();
            }
        }




        private RelayCommand _createBetCommand;
        /// <summary>
        /// Created on first access; its CanExecute reads IsValid, which the IsValid setter
        /// refreshes through RaiseCanExecuteChanged.
        /// </summary>
        public RelayCommand CreateBetCommand => _createBetCommand ?? (_createBetCommand = new RelayCommand(CreateBetCommandExecute, CreateBetCommandCanExecute));

        private bool CreateBetCommandCanExecute()
        {
            return IsValid;
        }

        /// <summary>
        /// Gathers the selected game numbers, then either places the bet directly or, when
        /// IsBeaconEnabled, first runs the location and beacon checks. Every early return still
        /// passes through finally, so the busy message added at the start is removed; exceptions
        /// from PerformPlacingaBet also land in the catches here.
        /// </summary>
        private async void CreateBetCommandExecute()
        {

            AddBusy("Creating picks...");
            try
            {
                RequestBeaconResp beaconPackageData = null;
                // Order follows groups, then games, then pairs, with a pair's left side before its
                // right; a pair with both sides selected adds two numbers.
                var selNums = new List<int>();
                foreach (var sp in GameGroups.SelectMany(group => group).SelectMany(g => g.SelectionPairs))
                {
                    if (sp.LeftItem.IsSelected)
                    {
                        selNums.Add(sp.LeftItem.GameNumber);
                    }
                    if (sp.RightItem.IsSelected)
                    {
                        selNums.Add(sp.RightItem.GameNumber);
                    }
                }

                // The checks run in order (location service, permission, beacon scan), and the
                // first failure shows an alert and stops without placing a bet.
                if (IsBeaconEnabled)
                {
                    var isLocationServiceEnabled = _platform.IsLocationServiceEnabled();
                    if (!isLocationServiceEnabled)
                    {
                        await _interact.DisplayAlert(Application.Current.Resources["GeoLocation.NoProviderAvailable"] as string,
                            Application.Current.Resources["GeoLocation.NoProviderAvailableDescription"] as string, "OK");
                        return;
                    }

                    var hasLocationPermission = await _platform.CheckLocationPermission();
                    if (!hasLocationPermission)
                    {
                        await _interact.DisplayAlert(Application.Current.Resources["GeoLocation.NoPermission"] as string,
                            Application.Current.Resources["GeoLocation.NoPermissionDescription"] as string, "OK");
                        return;
                    }

                    beaconPackageData = await _beaconService.FindBeacons();


                    // A null scan result is shown as a general error.
                    if (beaconPackageData == null)
                    {
                        await _interact.DisplayAlert(Application.Current.Resources["GeoComply.Error"] as string,
                            Application.Current.Resources["GeoComply.ErrorDescription"] as string, "OK");
                        return;
                    }

                    if (beaconPackageData.Success)
                    {
                        await PerformPlacingaBet(beaconPackageData, selNums);
                        return;
                    }

                    // A failed scan branches on its error code: a Bluetooth denial shows the
                    // scan's own error message.
                    switch (beaconPackageData.ErrorCode)
                    {
                        case (int)BlueprintErrorCode.BLUETOOTH_DENIED:
                            await _interact.DisplayAlert(Application.Current.Resources["GeoComply.BluetoothError"] as string, beaconPackageData.ErrorMessage, "OK");
                            break;
                        // For code 608 the current license string is sent to the mobile app
                        // service for validation, the returned license replaces the stored one,
                        // and the beacon scan runs once more before the bet is placed or an alert
                        // is shown.
                        case 608:
                            var svc = _svcFactory.CreateMobileAppService();
                            var request = new GeoComplyLicenseReq
                            {
                                License = _beaconService.licenseString
                            };
                            var licenseResponse = await svc.ValidateGeoComplyLicense(request);
                            _beaconService.licenseString = licenseResponse.License;
                            beaconPackageData = await _beaconService.FindBeacons();

                            if (beaconPackageData.Success)
                            {
                                await PerformPlacingaBet(beaconPackageData, selNums);
                                break;
                            }

                            switch (beaconPackageData.ErrorCode)
                            {
                                case (int)BlueprintErrorCode.BLUETOOTH_DENIED:
                                    await _interact.DisplayAlert(Application.Current.Resources["GeoComply.BluetoothError"] as string, beaconPackageData.ErrorMessage, "OK");
                                    break;
                                default:
                                    await _interact.DisplayAlert(Application.Current.Resources["GeoComply.Error"] as string,
                                        Application.Current.Resources["GeoComply.ErrorDescription"] as string, "OK");
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    // With beacons off, null beacon data sends PerformPlacingaBet down its
                    // location-check path.
                    await PerformPlacingaBet(beaconPackageData, selNums);
                }



            }
            catch (ApiFaultException2 ex) when (ex.Reason == ApiFaultReason.AreaLocked)
            {
                // Only API faults with reason AreaLocked land here; the filter lets other faults
                // fall through to the general handler below. The page is popped since the leg no
                // longer takes picks.
                await _interact.DisplayAlert("Leg Closed", "We're sorry, but this contest leg is now closed to picks.", "OK");
                await _nav.Pop();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                // Uses the same text that AddBusy received at the start.
                RemoveBusy("Creating picks...");
            }
        }

        /// <summary>
        /// Builds the bet request and sends it by one of two paths. With beacon data, the encrypted
        /// payload rides along and the server's position check decides. Without it, the device
        /// location is checked first and may be fetched fresh. Each path that reaches the end has
        /// an accepted response and navigates to the confirmation page with its wager; the others
        /// return after an alert or silently.
        /// </summary>
        private async Task PerformPlacingaBet(RequestBeaconResp beaconPackageData, List<int> selNums)
        {
            // Selections joins the game numbers with commas, so picks 12, 15 and 40 become
            // 12,15,40; TieBreakerScore is null when the slip has no tiebreaker game.
            var request = new CreateSportsBetArgs
            {
                ContestId = Entry.ContestId,
                EntryId = Entry.Id,
                Selections = string.Join(",", selNums),
                TieBreakerScore = _totalScoreTiebreakerGame?.TotalScore
            };
            var client = _svcFactory.CreateMobileContestService();
            ServiceModel.Contests.CreateSportsBetResp response;


            // Beacon path: one request and no retry; position errors are joined one per line.
            if (beaconPackageData != null)
            {
                request.GeoComplyEncryptedResponse = beaconPackageData.Data;
                response = await client.CreateSportsBet(request);

                if (!response.GeoComplyPositionValidationResp.IsValid)
                {
                    IEnumerable<string> errorMessages = response.GeoComplyPositionValidationResp.ErrorMessages.Select(x => x.Message);
                    var errorMessage = string.Join("\n", errorMessages);

                    await _interact.DisplayAlert("Error", errorMessage, "Ok");

                    return;
                }
            }
            else
            {
                // The location busy message wraps only this path, and the finally clears it on
                // every return.
                try
                {
                    AddBusy("Acquiring location...");
                    // A false result stops here without a further alert from this method.
                    var isLocationServicePermissionGranted = await Helpers.CheckLocationServicePermissionsAndShowAlert();
                    if (isLocationServicePermissionGranted)
                    {
                        // When the location is already marked valid, the bet is sent first and the
                        // server's geolocation answer may still reject it.
                        if (_geoComplyService.IsPlayerInValidLocation)
                        {
                            response = await client.CreateSportsBet(request);

                            if (!response.GCC_GeoLocationResponse.IsValid)
                            {
                                IEnumerable<string> errorMessages =
                                    response.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message);
                                // Messages here are separated by blank lines, unlike the single
                                // newlines of the beacon path.
                                var errorMessage = string.Join("\n\n", errorMessages);

                                //IsRetry is set to true if the player is within the allowed fence, and the bet failed for a different reason.
                                //If this is the case, then allow the player to re-try placing the bet.
                                if (response.GCC_GeoLocationResponse.IsRetry)
                                {
                                    // A retry gets a fresh location fix and sends the request once
                                    // more. That second response is checked again before the
                                    // confirmation opens.
                                    var isRetry = await _interact.Confirm("We Cannot Place Your Bet", errorMessage, "Try again", "Cancel");
                                    if (isRetry)
                                    {
                                        var isLocationValid = await _geoComplyService.FetchLocationForBetPlacement();
                                        if (isLocationValid)
                                        {
                                            response = await client.CreateSportsBet(request);
                                            // A second rejection is final and gets no further
                                            // retry offer.
                                            if (!response.GCC_GeoLocationResponse.IsValid)
                                            {
                                                await _interact.DisplayAlert("We Cannot Place Your Bet",
                                                    string.Join("\n\n", response.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message)), "Ok");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            return; //Stop processing.
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }

                                }
                                else
                                {
                                    // Rejections without IsRetry end the attempt after the alert.
                                    await _interact.DisplayAlert("We Cannot Place Your Bet", errorMessage, "Ok");
                                    return;
                                }
                            }

                        }
                        else
                        {
                            // Location not yet valid: a fresh fix is fetched before any request,
                            // and if it fails nothing is sent.
                            var isLocationValid = await _geoComplyService.FetchLocationForBetPlacement();
                            if (isLocationValid)
                            {
                                response = await client.CreateSportsBet(request);
                                if (!response.GCC_GeoLocationResponse.IsValid)
                                {
                                    await _interact.DisplayAlert("We Cannot Place Your Bet",
                                        string.Join("\n\n", response.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message)), "Ok");
                                    return;
                                }
                            }
                            else
                            {
                                return; //Stop processing.
                            }
                        }


                    }
                    else
                    {
                        return;
                    }

                }
                finally
                {
                    RemoveBusy("Acquiring location...");
                }

            }

            // Reached only by paths whose response passed its position check.
            var ticketItem = new VmConfirmSportsPicks(response.Wager, ContestName, CurrentLeg, Entry);
            await _nav.NavigateContestConfirmSportsPicks(ticketItem);
        }


        public Game TotalScoreTieBreakerGame => _totalScoreTiebreakerGame;

        /// <summary>
        /// Started from the constructor without awaiting. It fetches the slip for this entry and
        /// leg, sets Entry, CurrentLeg and the pick counts, then rebuilds GameGroups and
        /// MandatoryPicks and validates. Errors go to the notification handler, and the state stays
        /// as far as loading got.
        /// </summary>
        private async void LoadPlaySlip()
        {
            AddBusy("Loading play slip...");
            try
            {
                var client = _svcFactory.CreateMobileContestService();
                var resp = await client.GetSportsPlaySlip(new GetPlaySlipArgs { EntryId = _entryId, Leg = _leg });

                // Set the related property fields
                Entry = resp.Entry;
                CurrentLeg = resp.Leg;
                // The leg's NumPicks sets exactly how many sides must be selected;
                // SelectedNumPicks restarts at zero for the fresh games.
                RequiredNumPicks = CurrentLeg.NumPicks;
                SelectedNumPicks = 0;

                // Handlers are detached from the current games before clearing, so discarded Game
                // objects no longer trigger recounts or validation on this view model.
                foreach (var group in GameGroups)
                {
                    foreach (var game in group)
                    {
                        game.SelectionStateChanged -= Game_SelectionStateChanged;
                        game.PropertyChanged -= Game_PropertyChanged;
                    }
                }

                GameGroups.Clear();
                MandatoryPicks.Clear();
                _totalScoreTiebreakerGame = null;
                var gameGroups = new List<GameGroup>();
                var mandatoryPicks = new List<SportsSelectionPair>();
                // The games are converted and grouped inside Task.Run into local lists; the bound
                // collections are then replaced once each through Reset.
                await Task.Run(() =>
                {
                    GameGroup lastItem = null;
                    foreach (ContestGame g in resp.Games)
                    {
                        // Game times are converted to local time in place on the response, so
                        // grouping uses the local calendar date.
                        g.GameDt = g.GameDt.ToLocalTime();
                        // A new group starts whenever the league or local date differs from the
                        // previous game only, so games ordered league A, league B, league A on one
                        // day give three groups, not two.
                        if (lastItem == null || lastItem.LeagueName != g.LeagueName || lastItem.GameDate != g.GameDt.Date)
                        {
                            lastItem = new GameGroup(g.GameDt.Date, g.LeagueName);
                            gameGroups.Add(lastItem);

                        }
                        var item = new Game(g);
                        item.SelectionStateChanged += Game_SelectionStateChanged;
                        item.PropertyChanged += Game_PropertyChanged;
                        lastItem.Add(item);
                        // Each required pair is collected for Validate's mandatory check.
                        mandatoryPicks.AddRange(item.SelectionPairs.Where(p => p.IsRequired));
                        if (item.TotalScoreMandatory)
                        {
                            _totalScoreTiebreakerGame = item;
                        }
                    }
                });
                GameGroups.Reset(gameGroups);
                MandatoryPicks.Reset(mandatoryPicks);

                // Sets IsValid for the freshly loaded slip before any selection event fires.
                Validate();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading play slip...");
            }
        }


        /// <summary>
        /// Recounts every selected side across all games rather than adjusting by one, so the count
        /// matches the current selections whatever changed. For example, both sides of one pair
        /// plus one side of another give 3.
        /// </summary>
        private void Game_SelectionStateChanged(object sender, EventArgs e)
        {
            var selectedCount = 0;
            foreach (var sp in GameGroups.SelectMany(group => group).SelectMany(g => g.SelectionPairs))
            {
                if (sp.LeftItem.IsSelected)
                {
                    selectedCount++;
                }
                if (sp.RightItem.IsSelected)
                {
                    selectedCount++;
                }
            }
            SelectedNumPicks = selectedCount; // raises property changed event;
            Validate(); // Take care of any other validation rules.
        }

        /// <summary>
        /// Only TotalScore changes matter here, since the tiebreaker rule reads it.
        /// </summary>
        private void Game_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Game.TotalScore))
            {
                Validate(); // Take care of any other validation rules.
            }
        }

        /// <summary>
        /// Combines four rules: a nonzero required count, an exact pick count, all mandatory pairs
        /// selected, and a tiebreaker score when there is a tiebreaker game. With RequiredNumPicks
        /// 3 and SelectedNumPicks 4, IsRequiredNumPicksSelected is false and so is IsValid. A
        /// required count of 0 keeps IsValid false even with nothing selected.
        /// </summary>
        private void Validate()
        {
            IsRequiredNumPicksSelected = SelectedNumPicks == RequiredNumPicks;

            var isMandatoryPicksSelected = true;
            // An empty MandatoryPicks list leaves this check true.
            foreach (var g in MandatoryPicks)
            {
                if (!g.IsSelected)
                {
                    isMandatoryPicksSelected = false;
                    break;
                }
            }

            // HasValue accepts any entered score, including zero.
            IsTieBreakerValid = _totalScoreTiebreakerGame == null || _totalScoreTiebreakerGame.TotalScore.HasValue;

            IsValid = RequiredNumPicks > 0 & IsRequiredNumPicksSelected & isMandatoryPicksSelected & IsTieBreakerValid;
        }


        /// <summary>
        /// Removes the play slip view only when the submitted wager matches this entry and leg, so
        /// other open slips ignore the message.
        /// </summary>
        private void OnPicksSubmitted(object sender, SubmitSportsBetResp args)
        {
            if (args.Wager.EntryId == _entryId && args.Wager.Leg == _leg)
            {
                _nav.Remove(ViewKey.ContestSportsPlaySlip);
            }

        }


        /// <summary>
        /// Native apps take the shared theme keys, others the contest play slip keys; each cast
        /// requires the resource to hold a Color.
        /// </summary>
        private void SetPaySlipColorsForHybridAndNativeApps()
        {
            if (_isNativeApp)
            {
                PrimaryPlaySlipBackgroundColor = (Color)Application.Current.Resources["ColorPrimary"];
                PrimaryPlaySlipForegroundColor = (Color)Application.Current.Resources["ColorPrimaryText"];
                PrimaryPlaySlipBorderColor = (Color)Application.Current.Resources["ColorBackground"];
            }
            else
            {
                PrimaryPlaySlipBackgroundColor = (Color)Application.Current.Resources["ContestPlaySlipPrimaryBackgroundColor"];
                PrimaryPlaySlipForegroundColor = (Color)Application.Current.Resources["ContestPlaySlipPrimaryTextColor"];
                PrimaryPlaySlipBorderColor = (Color)Application.Current.Resources["ContestPlaySlipPrimaryBorderColor"];
            }

        }

        /// <summary>
        /// The back press does nothing while a busy message is active, such as during loading or
        /// bet placement.
        /// </summary>
        public override void OnSoftBackButtonPressed()
        {
            if (!IsBusy)
            {
                _nav.Pop();
            }
        }
    }
}
