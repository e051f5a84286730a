/*
 * Drives the app on the device through Phone and the JobTest base: each test starts a device
 * against its own server, signs in with SignIn and moves by tapping elements found by their text
 * on the current screen. OpenSettings is shared with LocationSettingsTests. LocationSettingsTests
 * and UpdatePromptTests change only the server's settings through ServerSettings, which JobTest
 * appends to the server's start arguments. Two devices started one after the other in the same
 * test share the Data folder, so what the first one kept is seen by the second.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>Settings (default bet amounts), registration and the idle timeout, as a player does them on the device.</summary>
    public class SettingsAndRegistrationTests : JobTest
    {
        /// <summary>Menu, Settings, then the item of the settings menu.</summary>
        internal static string OpenSettings(Phone phone, string item)
        {
            // Each tap finds its element on the screen the previous tap left, so the three taps
            // must stay in this order; the screen after the item's tap is returned.
            phone.Tap("menu");
            phone.Tap("Settings");
            return phone.Tap(item);
        }

        [Fact]
        public void Default_bet_amounts_are_kept_for_the_player_and_a_wrong_amount_is_refused()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            OpenSettings(phone, "Default Bet Amounts");
            // Turning the switch on is what the later "switch: on" check relies on.
            phone.Tap("switch: off");
            phone.Type("Pregame", "10");
            // A refused amount shows its message and is not kept: the reopened page contains
            // neither "abc" nor "-5".
            Assert.Contains("Invalid amount.", phone.Type("Preset-1", "abc"));
            Assert.Contains("Amount cannot be negative.", phone.Type("Preset-2", "-5"));
            phone.Type("Preset-3", "25");
            // Leaving through Home and reopening the page shows the kept values, not what was left
            // on the open page.
            phone.Tap("menu");
            phone.Tap("Home");

            var page = OpenSettings(phone, "Default Bet Amounts");
            Assert.Contains("switch: on", page);
            Assert.Contains("entry \"Default amount\": 10.00", page);
            Assert.Contains("entry \"Preset amount\": 25.00", page);
            Assert.DoesNotContain("abc", page);
            Assert.DoesNotContain("-5", page);

            // After signing out, Sign In on the landing page opens the login dialog again; bob
            // sees the switch off and no 10.00, so the amounts are kept per player.
            SignOut(phone);
            phone.Tap("button \"Sign In\"");
            SignIn(phone, "bob", "Bob#2024pw");
            page = OpenSettings(phone, "Default Bet Amounts");
            Assert.Contains("switch: off", page);
            Assert.DoesNotContain("10.00", page);
        }

        [Fact]
        public void A_new_player_registers_and_signs_in_with_the_new_account_number()
        {
            using var phone = Start();
            phone.Tap("Create an Account");
            phone.Tap("Continue");
            // The empty form is refused on Continue, naming the first required field.
            Assert.Contains("First name: First name is required.", phone.Tap("Continue"));

            phone.Type("entry \"First name\"", "Ann");
            phone.Type("entry \"Last name\"", "Lee");
            phone.Type("entry \"MM\"", "01");
            phone.Type("entry \"DD\"", "02");
            phone.Type("entry \"YYYY\"", "1990");
            phone.Type("entry \"Email address\"", "ann@example.com");
            phone.Type("entry \"Address line 1\"", "1 Main St");
            phone.Type("entry \"City\"", "Trenton");
            // Phone has no helper for pickers, so the pick command is built from the picker's
            // element number.
            phone.Do($"pick {phone.Number("picker \"State\"")} New Jersey");
            phone.Type("entry \"Zip code\"", "08601");
            phone.Type("entry \"Password\"", "Secret#2026");
            var confirm = phone.Type("entry \"Retype password\"", "Secret#2026");
            Assert.Contains("Ann Lee", confirm);
            Assert.Contains("Trenton, NJ 08601", confirm);

            Assert.Contains("=== Customer Agreement ===", phone.Tap("View Customer Agreement"));
            phone.Do("back");
            phone.Tap("switch: off");
            // Group 1 is empty when the pattern does not match, which NotEmpty catches.
            var acctNum = Regex.Match(phone.Tap("CREATE MY ACCOUNT"), @"Account number\s+(\d+)").Groups[1].Value;
            Assert.NotEmpty(acctNum);

            phone.Tap("menu");
            phone.Tap("Home");
            // The login dialog comes up with the new account number already filled in.
            Assert.Contains("entry \"Account number\": " + acctNum, phone.Tap("button \"Sign In\""));
            var home = phone.Type("entry \"Password\"", "Secret#2026");
            Assert.Contains("ANNL", home);
            Assert.Contains("Account is pending verification.", home);
        }

        [Fact]
        public void A_player_idle_for_fifteen_minutes_is_logged_out_and_a_touch_restarts_the_wait()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            // Idle time: 10 away, then a touch, then 10 more is 10 since the last touch, still
            // signed in; 6 more makes 16 since that touch, past 15, and the player is signed out.
            phone.Do("away 10");
            phone.Tap("menu");
            Assert.Contains("$250.00", phone.Tap("menu (open)"));
            Assert.Contains("$250.00", phone.Do("away 10"));

            Assert.Contains("You are signed out of Belvinia Sports.", phone.Do("away 6"));
            var landing = phone.Tap("button \"OK\"");
            Assert.Contains("button \"Sign In\"", landing);
            // The landing page after signing out no longer shows the balance.
            Assert.DoesNotContain("$250.00", landing);
        }
    }

    public class LocationSettingsTests : JobTest
    {
        /// <summary>
        /// With location turned off by the server, the outside-the-jurisdiction setting starts as
        /// Unavailable.
        /// </summary>
        protected override string[] ServerSettings => new[] { "--AppConfig:MobileService.App.DisableLocation=true" };

        [Fact]
        public void Location_preferences_are_kept_in_the_app()
        {
            // The first device is disposed before the second starts, so the second reads what the
            // first kept in the shared Data folder.
            using (var phone = Start())
            {
                SignIn(phone, "alice", "Alice#2024pw");
                var page = SettingsAndRegistrationTests.OpenSettings(phone, "Location Settings");
                Assert.Contains("Outside the jurisdiction | Unavailable", page);
                phone.Tap("Outside the jurisdiction");
                Assert.Contains("Outside the jurisdiction | Locate on demand", phone.Tap("Locate on demand"));
            }

            using var again = Start();
            SignIn(again, "alice", "Alice#2024pw");
            var kept = SettingsAndRegistrationTests.OpenSettings(again, "Location Settings");
            Assert.Contains("Outside the jurisdiction | Locate on demand", kept);
            Assert.Contains("Inside the jurisdiction | Always", kept);
        }
    }

    public class UpdatePromptTests : JobTest
    {
        /// <summary>
        /// The server reports a newer latest version, so start-up shows the optional update alert.
        /// </summary>
        protected override string[] ServerSettings => new[] { "--Versions:Latest=1.3.0" };

        [Fact]
        public void An_optional_update_is_offered_and_later_goes_on_to_sign_in()
        {
            using var phone = Start();
            Assert.Contains("=== Update Available (alert)", phone.Screen);

            var next = phone.Tap("button \"Not now\"");
            // The login dialog may come only after a further wait, so Await shows the screen again
            // until it holds it.
            var login = phone.Await("=== LoginPage (modal) ===");
            Assert.Contains("=== LoginPage (modal) ===", login);
            Assert.DoesNotContain("(opened", next + login);
            Assert.Contains("$250.00", SignIn(phone, "alice", "Alice#2024pw"));
        }
    }
}
