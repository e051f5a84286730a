/*
 * Starts the app on the device against a per-test server and checks where start-up ends: the
 * landing page for each brand, an update-required alert when the server lists the app's version as
 * unsupported, or an error when the server expects a different challenge answer; in the last two
 * cases the app closes once the alert is dismissed.
 */
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>Start-up: each brand's MainActivity on the device, through the stand-in's locator, AppInit,
    /// AppAuthenticate, strings and config, to the landing page.</summary>
    public class StartTests : JobTest
    {
        [Theory]
        [InlineData("Belvinia")]
        [InlineData("Bald")]
        [InlineData("Ramp")]
        [InlineData("Landetia")]
        public void A_start_reaches_the_landing_page(string brand)
        {
            using var phone = Start(brand);
            Assert.Contains("=== LoginPage (modal) ===", phone.Screen);

            // Cancelling the login dialog leaves the Home page with a Sign In button.
            var landing = phone.Tap("button \"Cancel\"");
            Assert.Contains("=== Home ===", landing);
            Assert.Contains("button \"Sign In\"", landing);
        }
    }

    public class UnsupportedVersionTests : JobTest
    {
        /// <summary>
        /// Index 0 of the server's unsupported versions list is set to 1.2.0.
        /// </summary>
        protected override string[] ServerSettings => new[] { "--Versions:Unsupported:0=1.2.0" };

        [Fact]
        public void An_unsupported_app_version_stops_at_the_version_message()
        {
            using var phone = Start();
            Assert.Contains("=== Update Required (alert) over InitializingPage (modal) ===", phone.Screen);

            Assert.Contains("(the app has closed)", phone.Tap("button \"Not now\""));
            // The app never reaches the login dialog.
            Assert.DoesNotContain("LoginPage", phone.Screen);
        }
    }

    public class WrongChallengeTests : JobTest
    {
        // The server expects another answer than the app's double hash, so the app's answer is wrong.
        protected override string[] ServerSettings => new[] { "--ChallengeHashRounds=3" };

        [Fact]
        public void A_wrong_challenge_response_is_refused_and_the_app_stays_at_initializing()
        {
            using var phone = Start();
            Assert.Contains("over InitializingPage (modal)", phone.Screen);
            Assert.Contains("The challenge response is wrong.", phone.Screen);

            Assert.Contains("(the app has closed)", phone.Tap("button \"OK\""));
        }
    }
}
