using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>Registration (workflow A): the rules ValidateRegistration and Register hold, through the app's 027 client.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class RegistrationRulesTests
    {
        private readonly ServerFixture _fx;
        public RegistrationRulesTests(ServerFixture fx) { _fx = fx; }

        /// <summary>What VmForm sends for a complete form.</summary>
        private static Dictionary<string, object> Form(string email = "ann@example.com") => new Dictionary<string, object>
        {
            ["FirstName"] = "Ann", ["LastName"] = "Lee", ["DateOfBirth"] = new DateTime(1990, 1, 2),
            ["EmailAddress"] = email, ["Address1"] = "1 Main St", ["City"] = "Trenton", ["State"] = "NJ",
            ["Zip"] = "08601", ["Password"] = "Secret#2026",
        };

        [Fact]
        public async Task A_registered_player_logs_in_with_the_new_account_number_and_the_address_is_then_taken()
        {
            await using var s = await _fx.Start();
            var c = await Authenticated();

            var checkedValues = (await c.Player.ValidateRegistration(new ValidateRegistrationArgs { Values = Form(" Ann@Example.com ") })).Values;
            Assert.Equal("Ann@Example.com", checkedValues["EmailAddress"]);
            Assert.Equal(new DateTime(1990, 1, 2), checkedValues["DateOfBirth"]);

            var reg = await c.Player.Register(new RegisterArgs { Values = new Dictionary<string, object>(checkedValues) });
            Assert.Matches(@"^1\d{5}$", reg.AcctNum);

            var (_, login) = await LoggedIn(reg.AcctNum, "Secret#2026");
            Assert.Equal(reg.PlayerId, login.Player.Id);
            Assert.Equal("Ann", login.Player.FirstName);
            Assert.Equal(KycStatus.Unverified, login.KycStatus);
            Assert.Equal(0m, login.Balance.Balance);

            var again = await Assert.ThrowsAsync<ApiFaultException2>(() => c.Player.ValidateRegistration(new ValidateRegistrationArgs { Values = Form("ANN@example.com") }));
            Assert.Equal(ApiFaultReason.PartyEmailInUse, again.Reason);
            again = await Assert.ThrowsAsync<ApiFaultException2>(() => c.Player.Register(new RegisterArgs { Values = Form("ann@example.com") }));
            Assert.Equal(ApiFaultReason.PartyEmailInUse, again.Reason);
        }

        [Theory]
        [InlineData("City", "", "City is required.")]
        [InlineData("DateOfBirth", null, "You must be 21 years old or older to open an account.")]
        [InlineData("EmailAddress", "ann.example.com", "ann.example.com is not a valid e-mail address.")]
        [InlineData("Password", "Sh0rt#", "The password must have at least 8 characters.")]
        public async Task A_broken_rule_is_refused_with_its_message(string field, string value, string message)
        {
            await using var s = await _fx.Start();
            var c = await Authenticated();
            var form = Form();
            form[field] = field == "DateOfBirth" ? DateTime.Today.AddYears(-21).AddDays(2) : value;

            foreach (var call in new Func<Task>[]
            {
                () => c.Player.ValidateRegistration(new ValidateRegistrationArgs { Values = form }),
                () => c.Player.Register(new RegisterArgs { Values = form }),
            })
            {
                var fault = await Assert.ThrowsAsync<ApiFaultException2>(call);
                Assert.Equal(ApiFaultReason.GeneralError, fault.Reason);
                Assert.Equal(message, fault.Properties["Details"]);
            }
        }
    }
}
