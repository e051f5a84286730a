/*
 * Shows a sports contest wager so the player can confirm it, then submits it behind location
 * checks. The constructor resolves its services from SimpleIoc and copies display fields from the
 * entry and leg. It also sets IsValid, which enables SubmitPicksCommand only when no detail
 * carries errors. Executing the command follows one of three paths. With beacons enabled, it needs
 * location services, permission and a successful FindBeacons package. Otherwise it either confirms
 * the player's location through _geoComplyService first, or submits directly when location is
 * disabled in config. Only an accepted path navigates to the result page, drops this page and
 * broadcasts SportsContestPicksSubmitted.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.Platform;
using MELNOVIK.Platform.Models;
using MELNOVIK.ServiceModel.Contests;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmConfirmSportsPicks : VmStgBase
    {
        private const string Tag = nameof(VmConfirmSportsPicks);

        private readonly ContestWager _picks;
        private readonly IApiServiceFactory _svcFactory;
        private readonly SettingsService _settings;
        private readonly ILogger _logger;
        private readonly VmNotification _notify;
        private readonly InteractionService _interact;
        private readonly NavigationService2 _nav;
        private readonly IPlatform _platform;
        /// <summary>
        /// Resolved only when IsBeaconEnabled is true, so it stays null otherwise; every use of it
        /// sits inside an IsBeaconEnabled branch.
        /// </summary>
        private readonly IBeaconService _beaconService;
        private readonly IGeoComplyService _geoComplyService;
        
        /// <summary>
        /// Read once from the config key MobileService.App.IsBeaconEnabled, defaulting to false,
        /// and never changed; it decides whether submission goes through the beacon path.
        /// </summary>
        public bool IsBeaconEnabled { get; }

        private string _locationValidationPrecedence;
        public string LocationValidationPrecedence
        {
            get => _locationValidationPrecedence;
            // Raises PropertyChanged on every assignment, even when the new value equals the old
            // one.
            set
            {
                _locationValidationPrecedence = value;
                RaisePropertyChanged(nameof(LocationValidationPrecedence));
            }
        }

        public VmConfirmSportsPicks(
            ContestWager picks,
            string contestName,
            ContestLeg leg,
            ContestEntry entry)
        {
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            // Only picks is checked for null; it is the wager later sent in every SubmitSportsBet
            // call.
            _picks = picks ?? throw new ArgumentNullException(nameof(picks));
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            IsBeaconEnabled = _settings.ConfigStore.GetValue("MobileService.App.IsBeaconEnabled", false);
            if (IsBeaconEnabled)
            {
                _beaconService = SimpleIoc.Default.GetInstance<IBeaconService>();
            }

            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();
            ContestName = contestName;
            EntrySeq = entry.EntrySeq;
            LegNum = leg.Leg;
            LegDesc = leg.LegDesc;
            // Each detail is cast to ContestWagerDetailSports, so a detail of any other type makes
            // the constructor throw InvalidCastException; ToList takes a snapshot of the details
            // at construction.
            Details = picks.Details.Select(d => (ContestWagerDetailSports)d).ToList();

            // IsValid starts true and the loop stops at the first detail with a non-empty Errors
            // list; a null or empty Errors counts as valid. Because IsValid is get-only and set
            // only here, the command's CanExecute never changes after construction.
            IsValid = true;
            foreach (ContestWagerDetailSports detail in Details)
            {
                if (detail.Errors != null && detail.Errors.Count > 0)
                {
                    IsValid = false;
                    break;
                }
            }
        }

        public string ContestName { get; }

        public byte EntrySeq { get; }

        public byte LegNum { get; }

        public string LegDesc { get; }

        public IList<ContestWagerDetailSports> Details { get; }

        public bool IsValid { get; }

        private RelayCommand _submitPicksCommand;
        /// <summary>
        /// The command is created on first access and cached, so bindings and later calls share one
        /// instance.
        /// </summary>
        public RelayCommand SubmitPicksCommand =>
            _submitPicksCommand ?? (_submitPicksCommand = new RelayCommand(
                () => SubmitPicksCommandExecute(),
                () => SubmitPicksCommandCanExecute()));

        private bool SubmitPicksCommandCanExecute()
            => IsValid;

        /// <summary>
        /// As an async void handler, any exception escaping here could not be observed by a caller,
        /// so the catch routes all failures to _notify.HandleException. The finally removes the
        /// busy label on every early return as well.
        /// </summary>
        private async void SubmitPicksCommandExecute()
        {
            AddBusy("Submitting picks...");

            try
            {
                // Stays null when beacons are disabled; ExecuteSubmitPicks treats null as the
                // signal to use the non-beacon paths.
                RequestBeaconResp beaconPackageData = null;
                if (IsBeaconEnabled)
                {
                    // With location services off, the player only sees an alert and nothing is
                    // submitted.
                    if (!_platform.IsLocationServiceEnabled())
                    {
                        await _interact.DisplayAlert(
                            Application.Current.Resources["GeoLocation.NoProviderAvailable"] as string,
                            Application.Current.Resources["GeoLocation.NoProviderAvailableDescription"] as string,
                            "OK"
                        );

                        return;
                    }

                    if (!await _platform.CheckLocationPermission())
                    {
                        await _interact.DisplayAlert(
                            Application.Current.Resources["GeoLocation.NoPermission"] as string,
                            Application.Current.Resources["GeoLocation.NoPermissionDescription"] as string,
                            "OK"
                        );

                        return;
                    }

                    // A null result means no package came back; the generic error alert is shown
                    // and nothing is submitted.
                    beaconPackageData = await _beaconService.FindBeacons();
                    if (beaconPackageData is null)
                    {
                        await _interact.DisplayAlert(
                                Application.Current.Resources["GeoComply.Error"] as string,
                                Application.Current.Resources["GeoComply.ErrorDescription"] as string,
                                "OK");
                        
                        return;
                    }

                    // A successful package is passed on so its Data travels with the bet as
                    // GeoComplyEncryptedResponse.
                    if (beaconPackageData.Success)
                    {
                        await ExecuteSubmitPicks(beaconPackageData);
                        return;
                    }

                    // Error codes other than these two show the generic error text and then
                    // return without submitting.
                    switch (beaconPackageData.ErrorCode)
                    {
                        case (int)BlueprintErrorCode.BLUETOOTH_DENIED:
                            await _interact.DisplayAlert(Application.Current.Resources["GeoComply.BluetoothError"] as string,
                                beaconPackageData.ErrorMessage, "OK");
                            break;
                        // The license path sends the current licenseString for validation and
                        // stores the returned License back on the beacon service, so the next
                        // FindBeacons call uses it. It then retries FindBeacons exactly once.
                        case (int)GeoComplyResultCodes.NEED_TO_VALIDATE_LICENSE:
                            var svcs = _svcFactory.CreateMobileAppService();
                            var geoComplyLicenseReq = new GeoComplyLicenseReq
                            {
                                License = _beaconService.licenseString
                            };
                            var licenseResult = await svcs.ValidateGeoComplyLicense(geoComplyLicenseReq);
                            _beaconService.licenseString = licenseResult.License;
                            beaconPackageData = await _beaconService.FindBeacons();
                            if (beaconPackageData.Success)
                            {
                                await ExecuteSubmitPicks(beaconPackageData);
                                return;
                            }
                            
                            // On the retry, a Bluetooth denial shows the Bluetooth alert with the
                            // service's own message; any other failure shows the generic error.
                            if (beaconPackageData.ErrorCode == (int)BlueprintErrorCode.BLUETOOTH_DENIED)
                            {
                                await _interact.DisplayAlert(
                                    Application.Current.Resources["GeoComply.BluetoothError"] as string,
                                    beaconPackageData.ErrorMessage,
                                    "OK"
                                );
                                return;
                            }

                            await _interact.DisplayAlert(
                                Application.Current.Resources["GeoComply.Error"] as string,
                                Application.Current.Resources["GeoComply.ErrorDescription"] as string,
                                "OK");
                            break;
                        default:
                            await _interact.DisplayAlert(
                                Application.Current.Resources["GeoComply.Error"] as string,
                                Application.Current.Resources["GeoComply.ErrorDescription"] as string,
                                "OK");
                            break;
                    }

                    // Every failed beacon outcome ends here without submitting the picks.
                    return;
                }
                
                // Reached only when beacons are disabled, so beaconPackageData is always null at
                // this point.
                await ExecuteSubmitPicks(beaconPackageData);

            }
            catch (Exception ex)
            {
                await _notify.HandleException("Contest Picks Failed", ex);
            }
            finally
            {
                RemoveBusy("Submitting picks...");
            }
        }

        /// <summary>
        /// Submits _picks through a new MobileContestService and picks the path from
        /// beaconPackageData and the DisableLocation setting. Any rejection, cancellation or failed
        /// location step returns early, so only an accepted submission reaches the navigation at
        /// the end.
        /// </summary>
        private async Task ExecuteSubmitPicks(RequestBeaconResp beaconPackageData)
        {
            MobileContestService client = _svcFactory.CreateMobileContestService();
            SubmitSportsBetResp resp;
            // If we have the geocomply package data, we don't need to do anything else and can submit the bet
            if (beaconPackageData is not null)
            {
                resp = await client.SubmitSportsBet(new SubmitSportsBetArgs {
                    Wager = _picks,
                    GeoComplyEncryptedResponse = beaconPackageData.Data
                });
                // The server validates the beacon package and can still reject it; its messages
                // are joined with single line breaks into one alert and navigation is skipped.
                if (!resp.GeoComplyPositionValidationResp.IsValid)
                {
                    var errorMessages = resp.GeoComplyPositionValidationResp.ErrorMessages.Select(x => x.Message);
                    var joinedMessages = string.Join("\n", errorMessages);
                    await _interact.DisplayAlert(
                        "Error",
                        joinedMessages,
                        "Ok"
                    );
                    return;
                }
            } 
            // If location is not disabled and geocomply is not enabled, 
            // we need to get the location and then submit the bet with the location
            else if (!_settings.ConfigStore.GetValue("MobileService.App.DisableLocation", false))
            {
                try
                {
                    // This label is nested inside the caller's "Submitting picks..." label; the
                    // finally below removes only this one.
                    AddBusy("Acquiring location...");

                    // Ensure location permissions are available - request user if necessary
                    var isPermissionGranted = await Helpers.CheckLocationServicePermissionsAndShowAlert();

                    if (isPermissionGranted)
                    {
                        // When the service already reports a valid location, the bet is sent at
                        // once; otherwise a fresh location is fetched first.
                        if (_geoComplyService.IsPlayerInValidLocation)
                        {
                            resp = await client.SubmitSportsBet(new SubmitSportsBetArgs
                            {
                                Wager = _picks
                            });

                            if (!resp.GCC_GeoLocationResponse.IsValid)
                            {
                                var errorMessages = resp.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message);
                                var joinedMessages = string.Join("\n\n", errorMessages);
                                // Only a retryable rejection offers "Try again", and it retries
                                // just once; the second response is checked below.
                                if (resp.GCC_GeoLocationResponse.IsRetry)
                                {
                                    if (!await _interact.Confirm(
                                        "We Cannot Place Your Bet",
                                        joinedMessages,
                                        "Try again",
                                        "Cancel"
                                    ))
                                    {
                                        return;
                                    }

                                    // A false result from the refetch ends the flow with no
                                    // further alert from this method.
                                    var success = await _geoComplyService.FetchLocationForBetPlacement();
                                    if (!success)
                                    {
                                        return;
                                    }

                                    // This second response is not checked here; it falls through
                                    // to the validity check after the if/else.
                                    resp = await client.SubmitSportsBet(new SubmitSportsBetArgs
                                    {
                                        Wager = _picks
                                    });
                                }
                                else
                                {
                                    await _interact.DisplayAlert(
                                        "We Cannot Place Your Bet",
                                        joinedMessages,
                                        "Ok"
                                    );
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // need to update last known position
                            if (!await _geoComplyService.FetchLocationForBetPlacement())
                            {
                                return;
                            }

                            resp = await client.SubmitSportsBet(new SubmitSportsBetArgs
                            {
                                Wager = _picks
                            });
                        }

                        // This check covers both the retried response and the response sent after
                        // a fresh location fetch. A first response that was already valid also
                        // passes here.
                        if (!resp.GCC_GeoLocationResponse.IsValid)
                        {
                            await _interact.DisplayAlert(
                                "We Cannot Place Your Bet",
                                string.Join("\n\n", resp.GCC_GeoLocationResponse.ErrorMessages.Select(x => x.Message)),
                                "Ok"
                            );
                            return;
                        }
                    }
                    else
                    {
                        // Without location permission the method stops and nothing is submitted.
                        return;
                    }
                }
                finally
                {
                    RemoveBusy("Acquiring location...");
                }
            }
            // If location is disabled and geocomply is not enabled, submit the bet without going through all that business
            else
            {
                resp = await client.SubmitSportsBet(new SubmitSportsBetArgs
                {
                    Wager = _picks
                });
            }
            
            // The result page gets the server response together with the contest name, leg
            // description and entry number.
            var results = new VmSubmitSportsPicksResult(resp, ContestName, LegDesc, EntrySeq);
            await _nav.NavigateContestSubmitSportsPicksResult(results);
            // Removes this confirmation page from the navigation stack once the results page is
            // shown.
            _nav.Remove(ViewKey.ContestConfirmSportsPicks);
            // Broadcasts the response so other view models can react to the submitted picks.
            Messaging.Send(this, MessageType.SportsContestPicksSubmitted, resp);
        }

        public override void OnSoftBackButtonPressed()
        {
            // The soft back button does nothing while any busy label is active, so a submission in
            // progress cannot be left mid-way.
            if (!IsBusy)
                _nav.Pop();
        }

        /// <summary>
        /// Returns IsBusy, so the result is true exactly while a submission or location fetch is
        /// running.
        /// </summary>
        public override bool OnBackButtonPressed()
        => IsBusy;
    }
}
