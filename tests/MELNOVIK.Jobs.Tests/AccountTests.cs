using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>My Account as a player uses it on the device: contact info and e-mail verification, change
    /// password, pending bets, account history and the master-wallet transfer; what bob may not see.</summary>
    public class AccountTests : JobTest
    {
        /// <summary>The code last mailed, read from the server's outbox (beside server-info.json).</summary>
        string LastCode()
            => Regex.Matches(File.ReadAllText(Path.Combine(Path.GetDirectoryName(Server.InfoPath), "outbox.txt")), @"code is (\d{6})")
                .Last().Groups[1].Value;

        /// <summary>
        /// Starts the device, signs in and opens My Account from the menu; the caller owns the
        /// returned Phone and must dispose it.
        /// </summary>
        Phone MyAccount(string user, string password)
        {
            var phone = Start();
            SignIn(phone, user, password);
            phone.Tap("menu");
            phone.Tap("My Account");
            return phone;
        }

        [Fact]
        public void An_address_is_added_verified_with_the_mailed_code_and_removed()
        {
            using var phone = MyAccount("alice", "Alice#2024pw");
            // Addresses are shown masked, so the assertions match the masked form together with
            // its status.
            Assert.Contains("a***e@example.com | Verified", phone.Tap("Contact Info"));

            phone.Tap("Add New Email Address");
            // An empty entry gives the required-field error and a partial address gives the format
            // error; each Type returns the screen after validation.
            Assert.Contains("Email address is required.", phone.Tap("button \"Continue\""));
            Assert.Contains("Value does not appear to be a valid email address.", phone.Type("entry \"name@example.com\"", "alice.work"));
            phone.Type("entry \"name@example.com\"", "alice.work@example.com");
            Assert.Contains("=== Verify Your Email (modal) ===", phone.Tap("button \"Continue\""));
            // The first Continue confirms the verification modal and the second opens the code
            // entry, by which time the server has written the mail.
            Assert.Contains("=== Enter Authorization Code (modal) ===", phone.Tap("button \"Continue\""));

            var code = LastCode();
            // Builds a six-digit code that differs from the mailed one: "000001" when the mailed
            // code is "000000", otherwise "000000".
            phone.Type("entry \"Authorization code\"", code == "000000" ? "000001" : "000000");
            Assert.Contains("Invalid authorization code.", phone.Tap("button \"Submit\""));
            phone.Tap("button \"OK\"");
            phone.Type("entry \"Authorization code\"", code);
            Assert.Contains("a***k@example.com | Verified", phone.Tap("button \"Submit\""));

            // Opening the masked row shows the full address, which confirms the right entry is
            // about to be deleted.
            Assert.Contains("alice.work@example.com", phone.Tap("a***k@example.com"));
            phone.Tap("Delete This Email Address");
            // Delete returns to the contact list, which must still hold the original address and
            // no longer the added one.
            var contacts = phone.Tap("button \"Delete\"");
            Assert.Contains("a***e@example.com", contacts);
            Assert.DoesNotContain("a***k@example.com", contacts);
        }

        [Fact]
        public void A_changed_password_signs_in_after_signing_out()
        {
            using var phone = MyAccount("alice", "Alice#2024pw");
            phone.Tap("Change Password");
            phone.Type("entry \"Old password\"", "Alice#2024pw");
            phone.Type("entry \"New password\"", "Alice#2026new");
            // Typing into the retype field is enough to submit; the success message is on the
            // screen that this Type returns.
            Assert.Contains("Your password was successfully changed.", phone.Type("entry \"Retype new password\"", "Alice#2026new"));
            phone.Tap("button \"OK\"");
            // Signing out leaves the landing page, and tapping Sign In reopens the login dialog
            // that SignIn fills in.
            SignOut(phone);

            phone.Tap("button \"Sign In\"");
            // The old password must be refused; the new one reaches the home screen with the
            // seeded $250.00 balance.
            Assert.Contains("Invalid account number or password", SignIn(phone, "alice", "Alice#2024pw"));
            Assert.Contains("$250.00", SignIn(phone, "alice", "Alice#2026new"));
        }

        [Fact]
        public void Pending_bets_add_up_to_the_pending_figure_and_open_in_detail()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("menu");
            var bets = phone.Tap("Pending Bets");
            // The seeded account has two pending bets that cost $35.00 together.
            Assert.Contains("2 pending", bets);
            Assert.Contains("total cost $35.00", bets);
            Assert.Contains("Philadelphia Eagles -3.5 -110", bets);

            // Tapping the parlay row opens its detail page, which shows its legs and its $26.45
            // figure.
            var detail = phone.Tap("2 Team Parlay");
            Assert.Contains("=== Pending Bet ===", detail);
            Assert.Contains("Boston Celtics", detail);
            Assert.Contains("$26.45", detail);
        }

        [Fact]
        public void History_goes_from_the_weekly_summary_to_a_week_and_one_row()
        {
            using var phone = MyAccount("alice", "Alice#2024pw");
            var weeks = phone.Tap("Account History");
            // Collects the element numbers of the weekly summary rows in screen order, so rows[0]
            // and rows[1] are the first two weeks listed.
            var rows = Regex.Matches(weeks, @"\[(\d+)\] row: .*Ending balance").Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("Ending balance $250.00", weeks.Split('\n').First(l => l.Contains("row:")));

            // The bets sold two and three days ago are in this week or the one before.
            var week = phone.Do("tap " + rows[0]);
            // The bets sold two and three days ago fall in the first listed week or the one
            // before, depending on the weekday the test runs, so the test tries the first week and
            // then the second.
            if (!week.Contains("Sports Bet Sold"))
            {
                phone.Do("back");
                week = phone.Do("tap " + rows[1]);
            }
            Assert.Contains("Beginning Balance", week);
            Assert.Contains("Tickets Sold", week);

            var row = phone.Tap("Sports Bet Sold");
            Assert.Contains("=== Transaction Details ===", row);
            Assert.Contains("Ticket number", row);
        }

        [Fact]
        public void Money_moves_both_ways_between_the_master_wallet_and_the_balance()
        {
            using var phone = MyAccount("alice", "Alice#2024pw");
            // The master wallet starts at 1,000.00; moving 100 to the sports wallet raises the
            // balance from 250 to $350.00.
            Assert.Contains("1,000.00", phone.Tap("Wallet Transfer"));
            Assert.Contains("from Master Wallet to Belvinia Sports Wallet", phone.Type("entry \"Enter transfer amount\"", "100"));
            Assert.Contains("The transfer was successful.", phone.Tap("button \"Yes\""));
            Assert.Contains("$350.00", phone.Tap("button \"OK\""));

            phone.Tap("Wallet Transfer");
            // Tapping the master wallet's remaining 900.00 (1,000 − 100) makes the sports wallet
            // the source; carriage returns are stripped so the newline match works with any line
            // ending.
            Assert.Contains("From\n  Belvinia Sports Wallet", phone.Tap("900.00").Replace("\r", ""));
            // The maximum equals the sports wallet balance of $350.00, so 400 is refused at entry.
            Assert.Contains("Maximum amount is $350.00.", phone.Type("entry \"Enter transfer amount\"", "400"));
            phone.Type("entry \"Enter transfer amount\"", "340"); // more than the unrestricted 330.00
            // The entry accepts 340 because it is below the maximum, so the insufficient-funds
            // refusal only shows after the transfer is confirmed.
            Assert.Contains("Your account has insufficient funds for this transaction.", phone.Tap("button \"Yes\""));
            phone.Tap("button \"OK\"");
            phone.Type("entry \"Enter transfer amount\"", "50");
            phone.Tap("button \"Yes\"");
            // 350 − 50 leaves $300.00.
            Assert.Contains("$300.00", phone.Tap("button \"OK\""));
        }

        [Fact]
        public void An_unverified_player_verifies_the_address_from_the_banner_and_sees_no_bets_or_history()
        {
            using var phone = Start();
            // This seeded account's address is unverified, so the home screen shows the
            // verification banner.
            var home = SignIn(phone, "bob", "Bob#2024pw");
            Assert.Contains("Please verify your e-mail address.", home);
            // Until the address is verified, the menu hides Pending Bets and My Account offers
            // only Contact Info.
            Assert.DoesNotContain("Pending Bets", phone.Tap("menu"));
            var account = phone.Tap("My Account");
            Assert.Contains("Contact Info", account);
            Assert.DoesNotContain("Account History", account);
            Assert.DoesNotContain("Pending Wagers", account);
            Assert.DoesNotContain("Wallet Transfer", account);

            phone.Do("back");
            // The banner's Fix it button leads to the contact list, where the masked address is
            // opened for verification.
            phone.Tap("button \"Fix it\"");
            phone.Tap("b***b@example.com");
            phone.Tap("Verify This Email Address");
            phone.Tap("button \"Continue\"");
            // LastCode takes the last match in the outbox, so it returns the code that was just
            // sent.
            phone.Type("entry \"Authorization code\"", LastCode());
            Assert.Contains("b***b@example.com | Verified", phone.Tap("button \"Submit\""));

            SignOut(phone);
            phone.Tap("button \"Sign In\"");
            // Once the address is verified, a fresh sign-in no longer shows the banner.
            Assert.DoesNotContain("Please verify your e-mail address.", SignIn(phone, "bob", "Bob#2024pw"));
        }
    }
}
