/*
 * Drives the app through a phone object from the JobTest base and checks the text of the screen
 * that each Type, Tap or sign-in call returns. Elements are addressed by role and label, such as
 * an entry or button with its quoted caption. Each test starts its own phone and disposes it when
 * it ends. The log-out test closes its first phone before starting a second, so the second can
 * show the account number only through what the first left behind.
 */
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>Log in, the balance panel, a wrong password, an expired password changed, log out, and the
    /// remembered user name, as a player does them on the device.</summary>
    public class PlayerTests : JobTest
    {
        [Fact]
        public void Logging_in_shows_the_player_and_the_balance()
        {
            // Each test gets a phone of its own; using disposes it when the test ends.
            using var phone = Start();
            var home = SignIn(phone, "alice", "Alice#2024pw");

            Assert.Contains("=== Home ===", home);
            Assert.Contains("100001", home);
            Assert.Contains("$250.00", home);
        }

        [Fact]
        public void A_player_not_yet_verified_sees_the_verification_message_instead_of_the_balance()
        {
            using var phone = Start();
            var home = SignIn(phone, "bob", "Bob#2024pw");

            Assert.Contains("100002", home);
            Assert.Contains("Account is pending verification.", home);
            // The balance itself must be absent, not merely the verification message present.
            Assert.DoesNotContain("$40.00", home);
        }

        [Fact]
        public void A_wrong_password_shows_the_message_and_stays_on_the_dialog()
        {
            using var phone = Start();
            phone.Type("entry \"Account number\"", "alice");
            // Typing the password is what submits the dialog here: the returned screen is the one
            // after the sign-in attempt.
            var screen = phone.Type("entry \"Password\"", "nope");

            Assert.Contains("=== LoginPage (modal) ===", screen);
            Assert.Contains("Invalid account number or password", screen);
        }

        [Fact]
        public void An_expired_password_is_changed_and_the_player_lands_logged_in()
        {
            using var phone = Start("Bald");
            phone.Type("entry \"Account number\"", "carol");
            // The password is accepted, but the result is the change dialog rather than the home
            // screen.
            Assert.Contains("=== PwdExpiredPage (modal) ===", phone.Type("entry \"Password\"", "Carol#2023pw"));

            phone.Type("entry \"New password\"", "Carol#2026pw");
            // Retyping the new password completes the change; the OK that follows is what lands on
            // the home screen.
            Assert.Contains("Welcome", phone.Type("entry \"Retype new password\"", "Carol#2026pw"));
            var home = phone.Tap("button \"OK\"");

            Assert.Contains("100003", home);
            Assert.Contains("$75.50", home);
        }

        [Fact]
        public void Logging_out_returns_to_landing_and_the_user_name_is_remembered()
        {
            // The block scope disposes the first phone before the second one starts, which the
            // remembered-name check depends on.
            using (var phone = Start())
            {
                SignIn(phone, "alice", "Alice#2024pw");
                phone.Tap("menu");
                Assert.Contains("You are signed out of Belvinia Sports.", phone.Tap("Sign Out"));
                var landing = phone.Tap("button \"OK\"");
                Assert.Contains("=== Home ===", landing);
                Assert.Contains("button \"Sign In\"", landing);
            }

            using var again = Start();
            // Screen reads the current screen without acting, so this is the sign-in entry as the
            // fresh phone first shows it.
            Assert.Contains("entry \"Account number\": alice", again.Screen);
        }
    }
}
