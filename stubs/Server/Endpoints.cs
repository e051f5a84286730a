using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.Analytics;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.ServiceModel.GeoComply;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace MELNOVIK.StandIn
{
    /// <summary>The routes; paths and types as in MELNOVIK.AppServices/src/Mobile*.cs.</summary>
    internal static class Endpoints
    {
        public static void Map(WebApplication app)
        {
            // Locator (plain GET): MobileServiceLocatorClient asks {LocatorBaseAddress}/{AppId}/{AppVersion}/,
            // MobileServiceLocator2Client the .../msl/{AppId}/{AppVersion}.json form (or an Environment's LocatorUrl).
            app.MapGet("/api/MobileServiceLocation/{appId}/{appVersion}", (HttpContext http, Store store) => Locate(http, store));
            app.MapGet("/msl/{appId}/{file}", (HttpContext http, Store store, string file) =>
                file.EndsWith(".json", StringComparison.OrdinalIgnoreCase) ? Locate(http, store) : Results.NotFound());

            app.Post<AppInitArgs>("/api/app/AppInit", Need.Nothing, AppInit);
            app.Post<AppAuthenticateArgs>("/api/app/AppAuthenticate", Need.Challenge, AppAuthenticate);
            app.Post<GetStringResourcesArgs>("/api/app/GetStringResources", Need.App, GetStringResources);
            app.Post<NoArgs>("/api/app/GetDynamicEnvironments", Need.App, (c, _) => new[]
            {
                new DynamicEnvironment
                {
                    EnvironmentName = "Local stand-in",
                    StringStore = "Mobile_Belvinia",
                    LocatorUrl = $"{c.Store.BaseUrl}/msl/local/{c.Options.Versions.Latest}.json",
                    SupportedVersion = c.Options.Versions.Minimum,
                },
            });
            app.Post<NoArgs>("/api/app/GetMalwareList", Need.App, (c, _) => new Dictionary<string, string>(Store.Malware));
            app.Post<GCC_LicenseRequest>("/api/app/GCC_GetLicense", Need.App, GccGetLicense);
            app.Post<GCC_GeoLocationRequest>("/api/app/GCC_DecryptAndValidate", Need.Player, GccDecryptAndValidate);
            app.Post<NoArgs>("/api/app/GCC_IsPlayerGeoLocationExpired_GetFromDb", Need.Player, (c, _) =>
            {
                var left = (c.Session.GeoValidUntil ?? c.Now) - c.Now;
                var resp = new GCC_GeoLocationResponse { IsValid = left > TimeSpan.Zero, ExpireTime = left > TimeSpan.Zero ? left : TimeSpan.Zero };
                return resp;
            });
            app.Post<GCC_SdkErrorRequest>("/api/app/GCC_WriteSdkErrorToDbFileLogs", Need.App, (c, a) =>
            {
                a.Required();
                c.Store.SdkErrors.Add($"{c.Now:o} player={c.Session.PlayerId} code={a.ErrorCode} {a.ErrorMessage}");
                return true;
            });

            app.Post<LoginArgs>("/api/player/Login", Need.App, Login);
            app.Post<NoArgs>("/api/player/Logout", Need.App, (c, _) =>
            {
                c.Session.PlayerId = null;
                c.Session.ExpiredPwdPlayerId = null;
                c.Session.GeoLicense = null;
                c.Session.GeoValidUntil = null;
                return null;
            });
            app.Post<NoArgs>("/api/player/GetPasswordRule", Need.App, (c, _) => new PlayerPasswordRule { MinLength = c.Options.PasswordMinLength });
            app.Post<ChangePasswordArgs>("/api/player/ChangePassword", Need.PlayerOrExpired, ChangePassword);
            app.Post<NoArgs>("/api/player/GetBalance", Need.Player, (c, _) => Store.Balance(c.Player));
            app.Post<string>("/api/player/ListCountrySubdivs", Need.App, (c, country) =>
                Store.CountrySubdivs.TryGetValue(country ?? "", out var subdivs) ? subdivs : Array.Empty<StateProv>());
            // A player may be asked to rate this app version until they like or dislike it (closing the prompt asks again later).
            app.Post<NoArgs>("/api/analytics/CanPlayerRateApp", Need.Player, (c, _) =>
                !c.Player.AppRatings.Select(r => r.Split(' ')).Any(r => r[0] == c.Player.AppVersion && r[1] != nameof(PlayerRatingAction.Cancel)));
            app.Post<PlayerAppRating>("/api/analytics/PlayerAppRating", Need.Player, (c, a) =>
            {
                c.Player.AppRatings.Add($"{c.Player.AppVersion} {a.Required().action} {a.comments}".TrimEnd());
                return null;
            });
            app.Post<PlayerAppVersion>("/api/analytics/PlayerAppVersion_Put", Need.Player, (c, a) =>
            {
                if (string.IsNullOrWhiteSpace(a.Required().AppVersion))
                    throw Fault.General("AppVersion is missing.");
                c.Player.AppVersion = a.AppVersion.Trim();
                return null;
            });
            Registration.Map(app);
            Cards.Map(app); Contests.Map(app);
            Live.Map(app);
            Sports.Map(app);
            Account.Map(app);
            Cashier.Map(app);
        }

        private static IResult Locate(HttpContext http, Store store)
            => Results.Text(Json.Write(new JObject
            {
                ["MobileServiceUrl"] = store.BaseUrl,
                ["ServerPublicKey"] = store.Tls.ServerPublicKeyHex,
                ["AppVersion"] = store.Options.Versions.Latest,
            }), "application/json; charset=utf-8");

        private static object AppInit(Call c, AppInitArgs a)
        {
            a.Required();
            if (a.AppPlatform == AppPlatform.Unknown)
                throw new Fault(ApiFaultReason.MobileServiceFailedDueToDeviceType, "AppPlatform must be Android or iOS.");

            var status = c.Options.Versions.Evaluate(a.AppVer);
            var session = c.NewSession();
            session.Challenge = RandomNumberGenerator.GetBytes(32);
            session.AppVer = a.AppVer;
            session.SupportStatus = status;

            string newInstallId = null;
            if (string.IsNullOrWhiteSpace(a.InstallID) || !c.Store.InstallIds.Contains(a.InstallID))
            {
                newInstallId = Guid.NewGuid().ToString();
                c.Store.InstallIds.Add(newInstallId);
            }
            session.InstallId = newInstallId ?? a.InstallID;
            c.Log.LogInformation("AppInit {Platform} {AppVer}: {Status}", a.AppPlatform, a.AppVer, status);

            return new AppInitResp
            {
                SvcVer = "MELNOVIK stand-in 1.0",
                ServerChallenge = session.Challenge,
                AppSupportStatus = status,
                AppUpdateUrl = status == AppSupportStatus.Supported ? null : c.Options.Versions.UpdateUrl,
                NewInstallID = newInstallId,
                IsStoreEnabled = c.Options.IsStoreEnabled,
            };
        }

        /// <summary>The "double hash": SHA256(SHA256(ServerChallenge)); ChallengeHashRounds sets how many times.</summary>
        public static byte[] ExpectedChallengeResp(byte[] challenge, int rounds = 2)
        {
            for (int i = 0; i < rounds; i++)
                challenge = SHA256.HashData(challenge);
            return challenge;
        }

        private static object AppAuthenticate(Call c, AppAuthenticateArgs a)
        {
            var challenge = c.Session.Challenge;
            c.Session.Challenge = null; // one try per AppInit
            if (c.Session.SupportStatus is AppSupportStatus.UpdReq or AppSupportStatus.Unsupported)
                throw new Fault(ApiFaultReason.NotAuthorized, $"App version {c.Session.AppVer} must be updated.");
            if (a?.ChallengeResp == null || !CryptographicOperations.FixedTimeEquals(a.ChallengeResp, ExpectedChallengeResp(challenge, c.Options.ChallengeHashRounds)))
                throw new Fault(ApiFaultReason.NotAuthorized, "The challenge response is wrong.");

            c.Session.AppAuthenticated = true;
            return new AppAuthenticateResp
            {
                PwdRule = new PlayerPasswordRule { MinLength = c.Options.PasswordMinLength },
                HistoryNumWeeks = c.Options.HistoryNumWeeks,
                HistoryFirstDow = c.Options.HistoryFirstDow,
                ConfigSettings = c.Store.ConfigSettings(),
            };
        }

        private static object GetStringResources(Call c, GetStringResourcesArgs a)
        {
            if (a.Required().Environment == null || !Store.Brands.TryGetValue(a.Environment, out var brand))
                throw Fault.General($"Unknown string store environment '{a.Environment}'.");
            return Store.Strings.ToDictionary(kv => kv.Key, kv => kv.Value.Replace("{Brand}", brand).Replace("{Server}", c.Store.BaseUrl));
        }

        private static object Login(Call c, LoginArgs a)
        {
            var player = c.Store.FindPlayer(a.Required().UserName);
            if (player?.Locked == true)
                throw new Fault(ApiFaultReason.SessionLocked, "The account is locked.");
            if (player == null || !player.PasswordIs(a.Password))
            {
                if (player != null && ++player.FailedLogins >= c.Options.MaxFailedLogins)
                {
                    player.Locked = true;
                    throw new Fault(ApiFaultReason.SessionLocked, "The account is locked after too many failed attempts.");
                }
                throw new Fault(ApiFaultReason.SessionInvalidPassword, "Invalid account number or password.");
            }
            player.FailedLogins = 0;

            c.Session.PlayerId = null;
            if (player.PwdExpires <= c.Now)
            {
                // Only ChangePassword is open to this session until the player logs in again.
                c.Session.ExpiredPwdPlayerId = player.Id;
                throw new Fault("PasswordExpired", "Your password has expired and must be changed.")
                    .With("UserName", player.UserName).With("PwdExpires", player.PwdExpires);
            }

            c.RotateSession();
            c.Session.PlayerId = player.Id;
            c.Session.ExpiredPwdPlayerId = null;
            c.Session.PlayerSessionId = c.Store.NextPlayerSessionId();
            c.Session.GeoLicense = null;
            c.Session.GeoValidUntil = null;
            var lastLogin = player.LastLogin;
            player.LastLogin = c.Now;
            c.Log.LogInformation("Login {UserName}", player.UserName);

            return new LoginResp
            {
                PlayerSessionID = c.Session.PlayerSessionId,
                UserName = player.UserName,
                Player = new Model.Account.Player
                {
                    Id = player.Id, AcctNum = player.AcctNum, FirstName = player.FirstName,
                    LastName = player.LastName, Alias = player.Alias, TwoFactorAuthEnabled = false,
                },
                Currency = Store.Usd,
                CardsEnabled = player.CardsEnabled,
                PwdExpires = player.PwdExpires,
                KycStatus = player.Kyc,
                EmailStatus = player.EmailStatus,
                Balance = Store.Balance(player),
                LastLoginStart = lastLogin,
                ConsentUpgradeRequred = player.ConsentUpgradeRequired,
                PlayerKycWelcomeViewed = player.KycWelcomeViewed,
                IsWelcomeScreenViewed = player.WelcomeScreenViewed,
                IsPlayerRegisterdFromCRM = false,
            };
        }

        private static object ChangePassword(Call c, ChangePasswordArgs a)
        {
            a.Required();
            var expiredPath = c.Session.PlayerId == null;
            var player = c.Player ?? c.Store.Players.First(p => p.Id == c.Session.ExpiredPwdPlayerId);
            if (!player.PasswordIs(a.OldPassword))
                // VmPwdExpired shows InvalidUserName as "Invalid account number or password";
                // VmChangePwd shows PasswordNotMatch as "Old password is not correct".
                throw expiredPath
                    ? new Fault(ApiFaultReason.InvalidUserName, "Invalid account number or password.")
                    : new Fault(ApiFaultReason.PasswordNotMatch, "The old password is not correct.");
            if (a.NewPassword == null || a.NewPassword.Length < c.Options.PasswordMinLength)
                throw new Fault(ApiFaultReason.NewPasswordTooShort, $"The new password must have at least {c.Options.PasswordMinLength} characters.")
                    .With("MinLength", c.Options.PasswordMinLength);
            if (a.NewPassword == a.OldPassword)
                throw new Fault(ApiFaultReason.NewPasswordSameAsOld, "The new password must differ from the old one.");

            player.SetPassword(a.NewPassword);
            player.PwdExpires = c.Now + c.Options.PasswordLifetime;
            c.Session.ExpiredPwdPlayerId = null; // the player now logs in with the new password
            return null;
        }

        private static object GccGetLicense(Call c, GCC_LicenseRequest a)
        {
            var loggedIn = c.Session.PlayerId != null;
            if (!loggedIn)
                return new GCC_LicenseResponse { IsPlayerLoggedIn = false, fetchPlayerLocation = false };
            var s = c.Session;
            if (s.GeoLicense == null || s.GeoLicenseExpires <= c.Now || a?.OldLicenseString != s.GeoLicense)
            {
                s.GeoLicense = "GCC-" + Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
                s.GeoLicenseExpires = c.Now + c.Options.Geo.LicenseLifetime;
            }
            return new GCC_LicenseResponse { License = s.GeoLicense, Expires = s.GeoLicenseExpires, IsPlayerLoggedIn = true, fetchPlayerLocation = true };
        }

        /// <summary>
        /// The stand-in's packet (what the geolocation SDK stand-in on the device sends in
        /// EncryptedResponseFromValneRia) is plain JSON text {"Latitude": .., "Longitude": ..}.
        /// Valid when the position is inside the server's area and the session holds a licence.
        /// </summary>
        private static object GccDecryptAndValidate(Call c, GCC_GeoLocationRequest a)
        {
            var s = c.Session;
            var area = c.Options.Geo;
            var resp = new GCC_GeoLocationResponse { IsRetry = true };
            s.GeoValidUntil = null;
            s.GeoResult = resp;

            if (s.GeoLicense == null || s.GeoLicenseExpires <= c.Now)
                return Invalid(resp, "LICENSE", "No valid geolocation licence for this session: get a new one (GCC_GetLicense).");
            if (!TryReadPosition(a?.EncryptedResponseFromValneRia, out var lat, out var lon))
                return Invalid(resp, "PACKET", "The location data could not be read.");

            var distance = DistanceKm(lat, lon, area.Latitude, area.Longitude);
            var toBorder = area.RadiusKm - distance;
            resp.PrimaryPlayerGeoLocationIdentifiedBy = GCC_PrimaryLocation.GPS;
            resp.GPS.Lat = lat.ToString(CultureInfo.InvariantCulture);
            resp.GPS.Lon = lon.ToString(CultureInfo.InvariantCulture);
            resp.GPS.Region = area.Name;
            resp.GPS.Primary = "GPS";
            resp.GPS.dist_to_border = Math.Abs(toBorder).ToString("0.000", CultureInfo.InvariantCulture);
            if (toBorder < 0)
                return Invalid(resp, "BOUNDARY", $"You appear to be {-toBorder:0.0} km outside {area.Name}. Bets can only be placed from inside it.");

            resp.IsValid = true;
            resp.IsRetry = false;
            resp.ExpireTime = area.ValidFor;
            resp.RePollingTime = area.ValidFor;
            s.GeoValidUntil = c.Now + area.ValidFor;
            return resp;
        }

        private static object Invalid(GCC_GeoLocationResponse resp, string rule, string message)
        {
            resp.IsValid = false;
            resp.GPS.Err = message;
            resp.ErrorMessages.Add(new GCC_ErrorMessage { GeoComplyRule = rule, Message = message });
            return resp;
        }

        private static bool TryReadPosition(string packet, out double lat, out double lon)
        {
            lat = lon = double.NaN;
            try
            {
                var json = JObject.Parse(packet ?? "");
                if (json["Latitude"] is not JValue { Type: JTokenType.Float or JTokenType.Integer } la
                    || json["Longitude"] is not JValue { Type: JTokenType.Float or JTokenType.Integer } lo)
                    return false;
                lat = la.Value<double>();
                lon = lo.Value<double>();
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return false;
            }
            return lat is >= -90 and <= 90 && lon is >= -180 and <= 180;
        }

        /// <summary>Great-circle distance (haversine, mean earth radius).</summary>
        private static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double d) => d * Math.PI / 180;
            var dLat = Rad(lat2 - lat1);
            var dLon = Rad(lon2 - lon1);
            var h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                  + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * 6371.0088 * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
