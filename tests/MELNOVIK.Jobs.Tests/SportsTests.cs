/*
 * SportsServer is a class fixture: one StandInServer, on a local HTTPS port with its certificates
 * in a temporary directory, serves every test in SportsTests. xUnit builds a new SportsTests
 * instance for each test, so each test gets its own device data directory, which Dispose deletes.
 * SignedIn creates a Phone on the shared server and that directory, then signs in. The Pick, Place
 * and Home helpers walk the betting screens, and Amount reads figures off the balance panel.
 * Because the account is shared across tests, balances are compared as before-and-after
 * differences, never as fixed values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using MELNOVIK.StandIn;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>One stand-in for all the sports tests: each places its own bets and reads only what they change.</summary>
    public sealed class SportsServer : IAsyncLifetime
    {
        /// <summary>
        /// Created when the fixture is constructed, before InitializeAsync, so the path exists by
        /// the time it is passed to the server as CertDir.
        /// </summary>
        readonly string certDir = Directory.CreateTempSubdirectory("melnovik-standin-").FullName;
        public StandInServer Server { get; private set; }

        /// <summary>
        /// Port 0 asks for any free port, so runs do not collide on a fixed one; logging is cut to
        /// warnings.
        /// </summary>
        public async Task InitializeAsync()
            => Server = await StandInServer.StartAsync(new[] { "--urls", "https://127.0.0.1:0", "--CertDir", certDir, "--Logging:LogLevel:Default=Warning" });

        public async Task DisposeAsync()
        {
            // The server is disposed first, so it has stopped before its certificate directory is
            // deleted recursively.
            await Server.DisposeAsync();
            Directory.Delete(certDir, true);
        }
    }

    /// <summary>Sports pre-game as alice does it on the device: browse to a league, tap prices, build the bet on the
    /// slip, create, confirm and place; the location check in front of it; the rate-the-app prompt after it.</summary>
    public sealed class SportsTests : IClassFixture<SportsServer>, IDisposable
    {
        readonly StandInServer server;
        /// <summary>
        /// A field initializer, so it runs once per test instance and gives each test a fresh
        /// directory.
        /// </summary>
        readonly string data = Directory.CreateTempSubdirectory("melnovik-device-").FullName;

        public SportsTests(SportsServer fixture) => server = fixture.Server;

        /// <summary>
        /// A recursive delete, which also removes the settings file written by
        /// StoreDefaultBetAmount.
        /// </summary>
        public void Dispose() => Directory.Delete(data, true);

        Phone SignedIn(params string[] deviceSettings)
        {
            // Extra device settings are passed through; the location test uses them to give the
            // phone a fixed position.
            var phone = new Phone(server, "Belvinia", data, deviceSettings);
            phone.Type("entry \"Account number\"", "alice");
            // The Welcome dialog does not always appear after sign-in; OK is tapped only when it
            // does, so either way the phone ends on the home screen.
            if (phone.Type("entry \"Password\"", "Alice#2024pw").Contains("Welcome"))
                phone.Tap("button \"OK\"");
            return phone;
        }

        /// <summary>Sports, then the league's group and the league, then a tap on each price (as the button shows it).</summary>
        static void Pick(Phone phone, string group, string league, params string[] prices)
        {
            phone.Tap("button \"Sports Pregame\"");
            phone.Tap(group);
            phone.Tap(league);
            foreach (var price in prices)
                phone.Tap(price);
            phone.Tap("Account"); // the header: balance and the bet slip's count
        }

        static string Place(Phone phone)
        {
            phone.Tap("button \"Place Bet\"");
            // Checking for the confirm page here makes a refused bet fail at this step rather than
            // on a later assertion.
            Assert.Contains("=== Confirm Bets ===", phone.Screen);
            // Returns the text of the results page that follows placing.
            return phone.Tap("button \"Place Wagers\"");
        }

        /// <summary>The amount under a label of the balance panel.</summary>
        static decimal Amount(string screen, string label)
        {
            // Matches the label on its own line and, on the next line, an optional "[n] " prefix,
            // then "$" and the figure. Example: "\n Balance\n $1,250.00" gives 1,250.00. The
            // leading \n means a label on the very first line of the screen is not found.
            var m = Regex.Match(screen, @"\n\s*" + Regex.Escape(label) + @"\s*\n\s*(?:\[\d+\] )?\$([\d,.]+)");
            Assert.True(m.Success, $"no {label} on screen:\n{screen}");
            // With InvariantCulture, decimal.Parse accepts thousands separators, so "1,250.00"
            // parses to 1250.00.
            return decimal.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        static string Home(Phone phone)
        {
            // The balance panel is on the home screen, which is reached through the menu.
            phone.Tap("menu");
            return phone.Tap("Home");
        }

        /// <summary>Stores the player's default bet amount settings in the app's data, as the Settings page keeps them.</summary>
        void StoreDefaultBetAmount(string user, decimal amount)
        {
            // Keys are prefixed with the upper-cased user name, so the values belong to that one
            // player.
            var properties = new Dictionary<string, object>
            {
                [user.ToUpperInvariant() + ".AllowDefaultBetAmount"] = true,
                [user.ToUpperInvariant() + ".DefaultBetAmountSports"] = amount,
            };
            // CreateDirectory does nothing if the folder already exists, and File.Create
            // overwrites any earlier store; the one test that uses this writes it before the phone
            // is created.
            using var file = File.Create(Path.Combine(Directory.CreateDirectory(Path.Combine(data, "files")).FullName, "PropertyStore.forms"));
            // The dictionary is written in binary XML, with each value serialized under its own
            // type because the values are typed as object.
            using var writer = XmlDictionaryWriter.CreateBinaryWriter(file);
            new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(writer, properties);
        }

        [Fact]
        public void A_straight_bet_filled_with_the_default_amount_is_placed_and_the_balance_follows()
        {
            StoreDefaultBetAmount("alice", 25m);
            using var phone = SignedIn();
            // The home screen right after sign-in, kept so that later balances are compared
            // against it.
            var before = phone.Screen;

            Pick(phone, "Football", "NFL", "-3½ | -110");
            // At -110 the default amount is what the bet wins: 25.00 to win risks 27.50.
            Assert.Contains("entry \"\": 27.50", phone.Screen);
            Assert.Contains("entry \"\": 25.00", phone.Screen);
            var results = Place(phone);

            Assert.Contains("1 Bet(s) Successfully Placed", results);
            Assert.Contains("Risk: 27.50", results);
            Assert.Contains("To Win: 25.00", results);
            Assert.Contains("Ticket No.", results);
            var home = Home(phone);
            // Worked: a 27.50 risk moves 27.50 out of Balance and into Sports pending; the
            // differences hold whatever other tests did to the shared account.
            Assert.Equal(Amount(before, "Balance") - 27.50m, Amount(home, "Balance"));
            Assert.Equal(Amount(before, "Sports pending") + 27.50m, Amount(home, "Sports pending"));
        }

        [Fact]
        public void A_line_moved_after_the_list_loaded_is_accepted_onto_the_slip()
        {
            using var phone = SignedIn();
            phone.Tap("button \"Sports Pregame\"");
            phone.Tap("Football");
            Assert.Contains("Dallas Cowboys", phone.Tap("NFL"));
            // The operator moves Dallas from +120 to +105; the list still shows +120.
            server.MoveLine(1002, 2.5f, -105, -115, 47.5f, -110, -110, 105, -125);
            // The tap uses the old price text that the list still shows.
            var asked = phone.Tap("+120");

            Assert.Contains("Line has changed to +105.", asked);
            Assert.Contains("Add it to the bet slip?", asked);
            Assert.Contains("+105", phone.Tap("button \"Yes\"")); // the list shows the new line too
            var slip = phone.Tap("Account");
            Assert.Contains("Dallas Cowboys @ Washington Commanders", slip);
            Assert.Contains("+105", slip);
            // Only the moved price may remain on the slip.
            Assert.DoesNotContain("+120", slip);
        }

        [Fact]
        public void A_parlay_pays_the_product_of_its_legs()
        {
            using var phone = SignedIn();
            Pick(phone, "Basketball", "NBA", "+4½ | -110", "+110");
            phone.Tap("tab \"Parlay\"");
            phone.Type("Bet amount (each)", "10");
            var results = Place(phone);

            // 10 x (1.9091 x 2.10 - 1)
            Assert.Contains("1 Parlay of 2 Teams", results);
            Assert.Contains("Risk: 10.00", results);
            // Worked: 1.9091 × 2.10 = 4.0091; minus 1 gives 3.0091; × 10 = 30.091, shown as 30.09.
            Assert.Contains("To Win: 30.09", results);
            Assert.Contains("1 Bet(s) Successfully Placed", results);
        }

        [Fact]
        public void A_round_robin_places_every_parlay_of_the_chosen_size()
        {
            using var phone = SignedIn();
            Pick(phone, "Basketball", "NBA", "+4½ | -110", "o229½", "+110");
            phone.Tap("tab \"Parlay\"");
            phone.Tap("Parlay type");
            phone.Tap("3 Parlays of 2 Teams");
            phone.Type("Bet amount (each)", "10");
            var results = Place(phone);

            // Three 2-team parlays of 10: 10 x (1.9091 x 1.9091 - 1) + 2 x 10 x (1.9091 x 2.10 - 1)
            Assert.Contains("3 Parlays of 2 Teams", results);
            Assert.Contains("Risk: 30.00", results);
            // Worked: 1.9091² − 1 = 2.6447, × 10 = 26.447; 2 × 30.091 = 60.182; the sum 86.629
            // shows as 86.63. The 30.00 risk is three bets of 10.
            Assert.Contains("To Win: 86.63", results);
            Assert.Contains("1 Bet(s) Successfully Placed", results);
            Assert.Contains("3 Parlays of 2 Teams", phone.Do("back")); // the slip's sold panel
        }

        [Fact]
        public void A_teaser_moves_the_lines_by_its_points()
        {
            using var phone = SignedIn();
            Pick(phone, "Basketball", "NBA", "+4½ | -110", "o229½");
            phone.Tap("tab \"Teaser\"");
            // The picker is set with a raw "pick" command built from the number that Phone reports
            // for it, followed by the item's text.
            phone.Do("pick " + phone.Number("picker \"Select a teaser type\"") + " 2 Team 5 pt Teaser");
            // 2 teams at 5 points pay -130: 13 risks to win 10, on the slip as on the ticket.
            Assert.Contains("10.00", phone.Type("Risk amount", "13"));
            var results = Place(phone);

            Assert.Contains("Risk: 13.00", results);
            Assert.Contains("To Win: 10.00", results);
            // Worked: +4½ teased by 5 points becomes +9½, and over 229½ becomes over 224½.
            Assert.Contains("+9½", results);
            Assert.Contains("OV 224½", results);
            Assert.Contains("1 Bet(s) Successfully Placed", results);
        }

        [Fact]
        public void Outside_the_area_try_again_is_refused_again_and_the_bet_is_not_placed()
        {
            using var phone = SignedIn("--position", "34.05,-118.24");
            Pick(phone, "Football", "NFL", "-3½ | -110");
            phone.Type("Risk amount", "11");
            // The refusal shows at Place Bet, before any confirm page.
            var refused = phone.Tap("button \"Place Bet\"");

            Assert.Contains("We Cannot Place Your Bet", refused);
            Assert.Contains("outside the permitted area", refused);
            phone.Tap("button \"Try again\"");
            var again = phone.Do("wait 2000"); // the location is fetched once more
            Assert.Contains("We Cannot Place Your Bet", again);
            Assert.Contains("outside the permitted area", again);
            var slip = phone.Tap("button \"Cancel\"");
            Assert.Contains("button \"Place Bet\"", slip);
            // Cancel returns to the slip with the bet still unplaced and no ticket made.
            Assert.DoesNotContain("Ticket", slip);
        }

        [Fact]
        public void A_stake_above_the_balance_is_refused_on_the_results_page()
        {
            using var phone = SignedIn();
            var before = phone.Screen;
            Pick(phone, "Football", "NFL", "-3½ | -110");
            // The test relies on 300 being above the balance at this point.
            phone.Type("Risk amount", "300");
            var results = Place(phone);

            Assert.Contains("1 Bet(s) Failed", results);
            Assert.Contains("Insufficient funds.", results);
            Assert.DoesNotContain("Ticket No.", results);
            // After the failed bet, the home balance equals the one captured before it.
            Assert.Equal(Amount(before, "Balance"), Amount(Home(phone), "Balance"));
        }

        [Fact]
        public void After_a_placed_bet_the_player_rates_the_app_with_feedback()
        {
            using var phone = SignedIn();
            Pick(phone, "Basketball", "NCAA Basketball", "-135");
            phone.Type("Risk amount", "5");
            Assert.Contains("1 Bet(s) Successfully Placed", Place(phone));

            // The rating prompt shows on the home screen after a placed bet.
            Assert.Contains("How are you enjoying", Home(phone));
            phone.Tap("image \"ThumbsDown.png\"");
            phone.Type("editor", "More college games, please");
            var thanks = phone.Tap("button \"SEND FEEDBACK\"");

            Assert.Contains("Thank you for your feedback!", thanks);
            // Once dismissed, the prompt is no longer on the screen that follows.
            Assert.DoesNotContain("How are you enjoying", phone.Tap("button \"OK\""));
        }
    }
}
