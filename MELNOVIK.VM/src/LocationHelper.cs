/*
 * Gates a location-dependent service call. It first gets a location result by GPS, MAC-address or
 * IP-address validation, in an order taken from a comma-separated precedence string that the
 * player's last check type can reorder. A failed result shows an alert chosen by the kind of
 * failure and then throws OperationCanceledException. Otherwise the operation runs with the
 * result, and its position validation is reported back to the location service. An
 * invalid-position fault can restart the whole flow. The platform, the service factory and the
 * comma flag are static and shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MELNOVIK.Geoloc;
using MELNOVIK.Geolocation;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Geolocation;
using MELNOVIK.AppServices;
using MELNOVIK.Services;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using System.Linq;
using MELNOVIK.Platform;

namespace MELNOVIK
{
    class LocationHelper
    {
        /// <summary>
        /// Set only inside LocationRequiredWrapper. Until then CheckLocationPermission returns
        /// false, so MAC-address validation ends as NoPermission.
        /// </summary>
        private static IPlatform _platform;
        /// <summary>
        /// Resolved from the container on the first call and reused afterwards, both for the
        /// check-type lookup and for the WiFi name lookup.
        /// </summary>
        private static IApiServiceFactory _svcFactory;
        /// <summary>
        /// Written on each pass that reaches the split check. The NoWifiConnection alert reads it
        /// and picks a different message when a comma list was used.
        /// </summary>
        private static bool isFeatureWithCommaSeparated;
        /// <summary>
        /// Returns the operation's response. When no acceptable location was obtained, it shows an
        /// alert and throws OperationCanceledException instead. T must expose PositionValidation so
        /// that a validation can be passed back to the location service. A null locationServiceEx
        /// skips location entirely and runs the operation with a null response.
        /// </summary>
        public static async Task<T> LocationRequiredWrapper<T>(ILocationServiceEx locationServiceEx, InteractionService interact, ILogger logger, string tag, Func<PositionRequiredResponse, Task<T>> operation, Action beginBusy, Action endBusy, string LocationValidationPrecedence,IPlatform platform) where T : IPositionValidationResp
        {
            PositionRequiredResponse posResp = null;
            // The argument is only tested for null; the platform actually stored is the one
            // registered in SimpleIoc.
            if (platform != null)
            {
                _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            }
            if (_svcFactory == null)
                _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            if (locationServiceEx != null)
            {
               
                
                    // beginBusy and endBusy bracket only the location acquisition. The finally
                    // block ends busy even when a step throws or a retry returns early. A retry
                    // calls beginBusy again inside this try, so each level pairs its own begin and
                    // end.
                    beginBusy?.Invoke();
                    try
                    {
                        // An empty precedence means GPS only and skips the service lookup.
                        if (String.IsNullOrEmpty(LocationValidationPrecedence))
                        {
                            LocationValidationPrecedence = "GPS";
                        }
                        else
                        {
                            try
                            {
                                // For a non-empty precedence, the service's last check type may
                                // move that method to the front. Any failure here is swallowed by
                                // the empty catch and leaves the precedence as given.
                                var locateConfigType = await _svcFactory.CreateMobilePlayerService().GetPlayerLastBetCheckTypeInfo();// get current locateconfigtype from service
                                var currentLocationType = locateConfigType?.CheckType.ToLower();
                                if (locateConfigType != null && !string.IsNullOrEmpty(locateConfigType.CheckType))
                                {

                                    // Reordering happens only when the passed precedence equals
                                    // the service's current check order exactly, letter case
                                    // included. Example: precedence and check order both
                                    // "GPS,MacAddress" with check type "MacAddress" turn
                                    // ["gps","macaddress"] into "macaddress,gps". The rebuilt
                                    // string is lower case, which the later case-insensitive
                                    // comparisons accept.
                                    if (LocationValidationPrecedence.Equals(locateConfigType.CurrentcheckOrder))
                                    {
                                        var arrCurrentLocationValidation = LocationValidationPrecedence.ToLower().Split(',').ToList();
                                        if (arrCurrentLocationValidation.Contains(currentLocationType))
                                        {
                                            arrCurrentLocationValidation.Remove(currentLocationType);
                                            arrCurrentLocationValidation.Insert(0, currentLocationType);
                                            LocationValidationPrecedence = string.Join(",", arrCurrentLocationValidation);
                                        }
                                    }
                                }
                            }
                            catch {
                            }
                        }
                        // From here the precedence is either a list, whose first entry picks the
                        // first method, or a single method name.
                        isFeatureWithCommaSeparated = LocationValidationPrecedence.Contains(",");
                        if (isFeatureWithCommaSeparated)
                        {
                            string[] splitValues = LocationValidationPrecedence.Split(',');
                            // Entries are compared as split, without trimming, so only an exact
                            // "gps" in any letter case counts as first.
                            if (splitValues[0].ToString().ToLower() == "GPS".ToLower())
                            {
                                // GPS goes first. A failed GPS result falls back to MAC-address
                                // validation, but only if location permission is granted.
                                posResp = await locationServiceEx.PositionRequired();
                                if (posResp == null)
                                {
                                    // A null GPS response restarts the whole method with the same,
                                    // possibly reordered, precedence. That includes a new service
                                    // lookup and another round of busy callbacks.
                                    return await LocationRequiredWrapper(locationServiceEx, interact, logger, tag, operation, beginBusy, endBusy, LocationValidationPrecedence, platform);
                                }
                                if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                {
                                    // RestrictedDataSharing is accepted and rewritten as Success
                                    // so that the error switch below lets it pass. GPS results
                                    // carry no validation details.
                                    posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, null);
                                }
                                else
                                {
                                    var resCheckLocationPermission = await CheckLocationPermission();
                                    if (resCheckLocationPermission)
                                    {
                                        posResp = await locationServiceEx.ValidateMACAddressesAtLocationForNavtiveApps(ValidateLocationCheckType.MACADDRESS);
                                        // If MAC validation also fails, its result stays in
                                        // posResp, and its failure kind picks the alert below.
                                        if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                        {
                                            posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, posResp.ValidationTypeDetails);
                                        }
                                    }
                                    else
                                    {
                                        posResp = new PositionRequiredResponse(PositionRequiredResult.NoPermission);
                                    }

                                }
                            }
                            else
                            {
                                // When GPS is not first, MAC address is tried first. GPS is the
                                // fallback only if "GPS" is listed, in any letter case.
                                var resCheckLocationPermission = await CheckLocationPermission();
                                // Without location permission the MAC step is not tried and the
                                // result is NoPermission, even when GPS is listed as a fallback.
                                if (resCheckLocationPermission)
                                {
                                    posResp = await locationServiceEx.ValidateMACAddressesAtLocationForNavtiveApps(ValidateLocationCheckType.MACADDRESS);
                                    if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                    {
                                        posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, posResp.ValidationTypeDetails);
                                    }
                                    else if (splitValues.Any(v => v.ToLower() == "GPS".ToLower()))
                                    {
                                        // A failed GPS result from this fallback is kept as is and
                                        // picks the alert below.
                                        posResp = await locationServiceEx.PositionRequired();
                                        if (posResp == null)
                                        {
                                            return await LocationRequiredWrapper(locationServiceEx, interact, logger, tag, operation, beginBusy, endBusy, LocationValidationPrecedence, platform);
                                        }
                                        if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                        {
                                            posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, null);
                                        }
                                    }

                                }
                                else
                                {
                                    posResp = new PositionRequiredResponse(PositionRequiredResult.NoPermission);
                                }
                            }
                        }
                        else
                        {
                            // A single method name matches gps, ipaddress or macaddress in any
                            // letter case. Any other value sets no result, so posResp stays null,
                            // no alert is shown and the operation receives null.
                            if (LocationValidationPrecedence.ToLower() == "GPS".ToLower())
                            {
                                posResp = await locationServiceEx.PositionRequired();
                                if (posResp == null)
                                {
                                    return await LocationRequiredWrapper(locationServiceEx, interact, logger, tag, operation, beginBusy, endBusy, LocationValidationPrecedence, platform);
                                }
                                if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                {
                                    posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, null);
                                }
                            }
                            if (LocationValidationPrecedence.ToLower() == "IPAddress".ToLower() || LocationValidationPrecedence.ToLower() == "MacAddress".ToLower())
                            {
                                if (LocationValidationPrecedence.ToLower() == "IPAddress".ToLower())
                                {
                                    // IP-address validation uses the same validator with the
                                    // IPADDRESS type. Unlike the MAC path, it needs no permission
                                    // check.
                                    posResp = await locationServiceEx.ValidateMACAddressesAtLocationForNavtiveApps(ValidateLocationCheckType.IPADDRESS);
                                    if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                    {
                                        posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, posResp.ValidationTypeDetails);
                                    }

                                }
                                else
                                {
                                    var resCheckLocationPermission = await CheckLocationPermission();
                                    if (resCheckLocationPermission)
                                    {
                                        posResp = await locationServiceEx.ValidateMACAddressesAtLocationForNavtiveApps(ValidateLocationCheckType.MACADDRESS);
                                        if (posResp.Result == PositionRequiredResult.Success || posResp.Result == PositionRequiredResult.RestrictedDataSharing)
                                        {
                                            posResp = new PositionRequiredResponse(PositionRequiredResult.Success, posResp.Position, posResp.ValidationTypeDetails);
                                        }
                                    }
                                    else
                                    {
                                        posResp = new PositionRequiredResponse(PositionRequiredResult.NoPermission);
                                    }
                                }
                            }
                        }
              
                }
                    finally
                {
                    endBusy?.Invoke();
                }
            }
            else
            {
                // With no location service, the error check below is skipped and the operation
                // runs with a null response.
                posResp = null;
            }

            // Success and RestrictedDataSharing are the only passing results. Every other result,
            // Canceled included, ends in the throw below, so the operation does not run.
            if (posResp != null && posResp.Result != PositionRequiredResult.RestrictedDataSharing && posResp.Result != PositionRequiredResult.Success)
            {
                string conectToWiFiMsg;
                try
                {
                    // Try to display the names of networks that the user needs to connect to.
                    var names = (await _svcFactory.CreateMobileAppService().GetConfiguredWiFiNames()).Cast<string>().ToArray();
                    // Example: names ["A","B"] give "\n Connect To:\nA\nB". An empty list or a
                    // failed lookup gives an empty string. The text is passed as the format
                    // argument of the WiFi-related messages.
                    conectToWiFiMsg = names == null || names.Length == 0 ? string.Empty : $"\n Connect To:\n{string.Join("\n", names)}";
                }
                catch { conectToWiFiMsg = string.Empty; }

                // Handle errors in the position required
                switch (posResp.Result)
                {
                    case PositionRequiredResult.NoProviderAvailable:
                        // A suitable location provider is not enabled
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.NoProviderAvailable"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.NoProviderAvailableDescription"] as string, "OK");
                        break;
                    case PositionRequiredResult.NoPermission:
                        // The user has denied us usage of location services
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.NoPermission"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.NoPermissionDescription"] as string, "OK");
                        break;
                    case PositionRequiredResult.NotAllowedByPreference:
                        // The player is not within a boundary in which he is allowed to play
                        string locStr = null;
                        // locStr stays null for any other boundary result, and concatenating null
                        // adds nothing to the message.
                        switch (locationServiceEx.BoundaryResult)
                        {
                            case BoundaryResult.Outside:
                                locStr = "outside the jurisdiction";
                                break;
                            case BoundaryResult.Near:
                                locStr = "very near the jurisdictional boundary";
                                break;
                            case BoundaryResult.InsideNear:
                                locStr = "inside the jurisdiction, but near the boundary";
                                break;
                            case BoundaryResult.Inside:
                                locStr = "inside the jurisdiction";
                                break;
                        }
                        await interact.DisplayAlert("Location Required", "The current request requires a location, but your preferences are set to not locate you when you are " + locStr + ".", "OK");
                        break;
                    case PositionRequiredResult.TimedOut:
                        // The attempt to acquire a location timed out
                        logger.Warn(tag, "Location fix timed out");
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationTimeOut"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationTimeoutDescription"] as string, "OK");
                        break;
                    case PositionRequiredResult.TimedOutWifiEnabled:
                        // The attempt to acquire a location timed out
                        logger.Warn(tag, "Location fix timed out");
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationTimeOut"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.TurnOffWifiRadioDescription"] as string, "OK");
                        break;
                    case PositionRequiredResult.Error:
                        // There was an error acquiring a location
                        logger.Error(tag, posResp.Error);
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationError"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationErrorDescription"] as string, "OK");
                        break;
                    case PositionRequiredResult.WifiDisabled:
                        // The wifi radio in the tablet is disabled
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.WiFiDisabled"] as string, string.Format(Xamarin.Forms.Application.Current.Resources["GeoLocation.WiFiDisabledDescription"] as string, conectToWiFiMsg), "OK");
                        break;
                    case PositionRequiredResult.NotConnectedToPremiseWiFi:
                        // The wifi connection does not match the premise location
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.NotConnectedToPremiseWiFi"] as string, string.Format(Xamarin.Forms.Application.Current.Resources["GeoLocation.NotConnectedToPremiseWiFiDescription"] as string, conectToWiFiMsg), "OK");
                        break;
                    case PositionRequiredResult.NoWifiConnection:
                        // With a comma list, a missing WiFi connection is shown as a timeout with
                        // the turn-off-WiFi text. With a single method, the message lists the
                        // networks to connect to.
                        if (isFeatureWithCommaSeparated)
                        {
                            await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationTimeOut"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.TurnOffWifiRadioDescription"] as string, "OK");
                        }
                        else
                        {
                            //wifi connection not exist
                            await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.WiFiNetwork"] as string, string.Format(Xamarin.Forms.Application.Current.Resources["GeoLocation.WiFiNetworkDescription"] as string, conectToWiFiMsg), "OK");
                        }
                        break;
                    // PositionInvalid falls through to Spoofing, so both show the same
                    // invalid-position alert.
                    case PositionRequiredResult.PositionInvalid:
                        //the position is not valid
                    case PositionRequiredResult.Spoofing:
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.PositionInvalid"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.PositionInvalidDescription"] as string, "OK");
                        break;
                    // Canceled shows no alert but still reaches the throw.
                    case PositionRequiredResult.Canceled:
                        break;
                    default:
                        // An unknown reason... This shouldn't happen
                        await interact.DisplayAlert(Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationError"] as string, Xamarin.Forms.Application.Current.Resources["GeoLocation.LocationErrorDescription"] as string, "OK");
                        break;
                }
                // Callers see a failed location as cancellation; the alert has already been shown
                // by then.
                throw new OperationCanceledException("Unable to acquire a location.");
            }
            try
            {
                // posResp may be null here when no location service was given or no single method
                // name matched.
                var resp = await operation(posResp);
                if (locationServiceEx != null && resp.PositionValidation != null)
                {
                    // inform the position validation response so the boundary status can be handled.
                    locationServiceEx.PositionValidated(posResp.Position, resp.PositionValidation.Validation);
                }
                return resp;
            }
            catch (ApiFaultException2 x) when (x.Reason == ApiFaultReason.InvalidPosition)
            {
                // The operation was rejected due to an invalid position...
                logger.Debug(tag, "The operation threw an invalid position fault.");
                // ... so invoke the operation again if the position validation handler allows it.
                if (locationServiceEx != null && x.Properties != null)
                {
                    // The fault's properties carry the server's position validation. Without one,
                    // the fault is rethrown unchanged.
                    var validation = x.Properties["PositionValidation"] as ValidatePositionResp;
                    if (validation != null)
                    {
                        // The current position is invalid
                        var posAction = locationServiceEx.InvalidPosition(posResp.Position, validation.Validation);
                        // Only RetryWithNewPosition restarts the flow and acquires a fresh
                        // location; any other action rethrows the fault.
                        if (posAction == InvalidPositionAction.RetryWithNewPosition)
                        {
                            // The position validation handler has indicated we should retry
                            return await LocationRequiredWrapper(locationServiceEx, interact, logger, tag, operation, beginBusy, endBusy, LocationValidationPrecedence, platform);
                        }
                    }
                }
                // Rethrows the original fault with its stack, so callers can still handle the
                // invalid position.
                throw;
            }
        }

        /// <summary>
        /// Returns the platform's permission answer, or false when no platform has been stored yet.
        /// </summary>
        public static async Task<Boolean> CheckLocationPermission()
        {
            if (_platform != null)
            {
                var result = await _platform.CheckLocationPermission();
                if (result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

    }
}
