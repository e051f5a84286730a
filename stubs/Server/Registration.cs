using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel.Account;
using Microsoft.AspNetCore.Builder;

namespace MELNOVIK.StandIn
{
    /// <summary>
    /// Registration (workflow A): /api/player/ValidateRegistration checks the form's values and answers
    /// them as they will be registered; /api/player/Register checks them again and creates the player,
    /// who then logs in with the new account number and the password. Rules: the required fields, an
    /// age of at least 21, an e-mail address of the usual form and not taken, the password rule
    /// (PasswordMinLength). A broken rule answers GeneralError with its message, a taken address
    /// PartyEmailInUse (the form marks the address).
    /// </summary>
    internal static class Registration
    {
        public const int MinimumAge = 21;

        private static readonly string[] Required =
            { "FirstName", "LastName", "DateOfBirth", "EmailAddress", "Address1", "City", "State", "Zip", "Password" };

        private static readonly Regex EmailForm = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$");

        public static void Map(WebApplication app)
        {
            app.Post<ValidateRegistrationArgs>("/api/player/ValidateRegistration", Need.App, (c, a) =>
                new ValidateRegistrationResp { Values = Check(c, a.Required().Values) });
            app.Post<RegisterArgs>("/api/player/Register", Need.App, (c, a) =>
            {
                var values = Check(c, a.Required().Values);
                var p = new PlayerRecord
                {
                    Id = c.Store.Players.Max(x => x.Id) + 1,
                    FirstName = (string)values["FirstName"], LastName = (string)values["LastName"],
                    Kyc = KycStatus.Unverified, EmailStatus = EmailStatus.Unverified, PwdExpires = c.Now + c.Options.PasswordLifetime,
                };
                p.AcctNum = (100000 + p.Id).ToString(CultureInfo.InvariantCulture);
                p.UserName = p.AcctNum;
                p.Alias = p.FirstName + p.LastName[0];
                p.SetPassword((string)values["Password"]);
                p.Emails.Add(new EmailRecord { Address = (string)values["EmailAddress"], Status = PlayerEmailAddressStatus.Unverified });
                c.Store.Players.Add(p);
                return new RegisterResp { PlayerId = p.Id, AcctNum = p.AcctNum };
            });
        }

        /// <summary>The values, trimmed, with the date of birth as a date; or the fault of the first rule broken.</summary>
        private static Dictionary<string, object> Check(Call c, Dictionary<string, object> given)
        {
            var values = (given ?? new Dictionary<string, object>())
                .Where(kv => kv.Value != null)
                .ToDictionary(kv => kv.Key, kv => kv.Value is string s ? (object)s.Trim() : kv.Value);
            foreach (var key in Required)
                if (!values.TryGetValue(key, out var v) || v as string == "")
                    throw Fault.General($"{key} is required.");

            var dob = values["DateOfBirth"] is DateTime d ? d
                : DateTime.TryParse(values["DateOfBirth"].ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d
                : throw Fault.General("DateOfBirth is not a date.");
            values["DateOfBirth"] = dob.Date;
            if (dob.Date.AddYears(MinimumAge) > c.Now.Date)
                throw Fault.General($"You must be {MinimumAge} years old or older to open an account.");

            var email = (string)values["EmailAddress"];
            if (!EmailForm.IsMatch(email))
                throw Fault.General($"{email} is not a valid e-mail address.");
            if (c.Store.Players.Any(p => p.Emails.Any(e => string.Equals(e.Address, email, StringComparison.OrdinalIgnoreCase))))
                throw new Fault(ApiFaultReason.PartyEmailInUse, $"{email} is already in use by another account.");

            if (((string)values["Password"]).Length < c.Options.PasswordMinLength)
                throw Fault.General($"The password must have at least {c.Options.PasswordMinLength} characters.");
            return values;
        }
    }
}
