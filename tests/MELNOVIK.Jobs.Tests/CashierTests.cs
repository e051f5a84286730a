using MELNOVIK.StandIn;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>The cashier from My Account as alice (balance $250.00, $230.00 withdrawable): the deposit menu with the
    /// card, PayPal, PayNearMe, Play+ and VIP Preferred, and the withdrawal menu. The processors' pages answer unpaid;
    /// a test's own call (Billing.SetPaid) pays what is pending.</summary>
    public class CashierTests : JobTest
    {
        /// <summary>
        /// Starts a fresh phone, signs alice in, opens the side menu's My Account and then the
        /// given entry; the caller owns the returned phone.
        /// </summary>
        Phone MyAccount(string entry)
        {
            var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("menu");
            phone.Tap("My Account");
            phone.Tap(entry);
            return phone;
        }

        [Fact]
        public void A_card_deposit_keeps_to_the_limits_is_declined_unpaid_and_credited_once_paid()
        {
            using var phone = MyAccount("Account Deposit");
            phone.Tap("with a Visa debit or credit card");
            // 5 is below the $10.00 minimum and 600 above the $500.00 maximum, so each Type
            // returns a screen with that limit's message; 50 is then accepted.
            Assert.Contains("greater than the minimum deposit of USD $10.00", phone.Type("entry \"\"", "5"));
            Assert.Contains("The maximum deposit for this option is USD $500.00", phone.Type("entry \"\"", "600"));
            phone.Type("entry \"\"", "50");
            Assert.Contains("Pay $50.00 to the sportsbook with your Visa card.", phone.Tap("Proceed To Payment Details"));

            var declined = phone.Tap("button \"Pay\"");
            Assert.Contains("Sorry,there was an error when processing your request. Please try again!", declined);
            // Nothing was paid, so going back shows the starting $250.00 unchanged.
            Assert.Contains("$250.00", phone.Do("back"));

            phone.Tap("Account Deposit");
            phone.Tap("with a Visa debit or credit card");
            phone.Type("entry \"\"", "50");
            phone.Tap("Proceed To Payment Details");
            // On the second attempt the pending payment is paid before Pay is tapped, so the
            // processor approves and the balance goes from $250.00 to $300.00.
            Assert.Equal(1, Server.SetPaid("alice"));
            Assert.Contains("Approved: $50.00 was added to your account.", phone.Tap("button \"Pay\""));
            Assert.Contains("$300.00", phone.Do("back"));
        }

        [Fact]
        public void PayPal_takes_a_paid_deposit_and_a_withdrawal_within_the_withdrawable_balance()
        {
            using var phone = MyAccount("Account Deposit");
            phone.Tap("using your PayPal wallet");
            phone.Type("entry \"\"", "50");
            Assert.Contains("Logged in as alice.archer@example.com", phone.Tap("Proceed To Payment Details"));
            Assert.Equal(1, Server.SetPaid("alice"));
            Assert.Contains("Your Payment has been processed.", phone.Tap("button \"Pay Now\""));
            Assert.Contains("$300.00", phone.Do("back"));

            phone.Tap("Account Withdrawal");
            phone.Tap("into your PayPal wallet");
            // The withdrawable $230.00 plus the $50.00 just deposited gives the $280.00 maximum,
            // so 300 is refused; withdrawing 20 then leaves $300.00 − $20.00 = $280.00.
            Assert.Contains("The maximum withdrawal for this option is USD $280.00", phone.Type("entry \"\"", "300"));
            phone.Type("entry \"\"", "20");
            Assert.Contains("Your Withdrawal is Successful.", phone.Tap("button \"WITHDRAW\""));
            Assert.Contains("$280.00", phone.Do("back"));
        }

        [Fact]
        public void A_PayNearMe_invoice_is_credited_when_it_is_paid()
        {
            using var phone = MyAccount("Account Deposit");
            phone.Tap("with PayNearMe");
            phone.Type("entry \"\"", "50");
            var invoice = phone.Tap("GENERATE PAY CODE FOR USD 50");
            Assert.Contains("Payment code", invoice);
            Assert.Contains("Amount $50.00", invoice);
            // Done lands on CardDepositPage; two backs reach My Account, still at $250.00 because
            // the invoice is unpaid.
            Assert.Contains("=== CardDepositPage ===", phone.Tap("link \"Done\""));
            phone.Do("back");
            Assert.Contains("$250.00", phone.Do("back"));

            // Paying the invoice changes nothing on the open screen; signing out and back in shows
            // $250.00 + $50.00 = $300.00 on the signed-in page.
            Assert.Equal(1, Server.SetPaid("alice"));
            SignOut(phone);
            phone.Tap("button \"Sign In\"");
            Assert.Contains("$300.00", SignIn(phone, "alice", "Alice#2024pw"));
        }

        [Fact]
        public void Play_plus_is_joined_funded_deposited_from_and_withdrawn_to()
        {
            using var phone = MyAccount("Account Deposit");
            // Before joining, the Play+ entry reports alice as not enrolled; after joining with a
            // balance of 0.00 the same entry shows the As of label instead.
            Assert.Contains("not yet enrolled in Play+", phone.Tap("Play+ is a fast, easy way"));
            phone.Tap("JOIN PLAY+");
            Assert.Contains("Your Play+ balance: 0.00", phone.Tap("button \"Join Play+\""));
            phone.Do("back");
            Assert.Matches(@"As of:\s+\d+ seconds? ago", phone.Tap("Play+ is a fast, easy way")); // opened from the menu

            phone.Tap("Fund My Play+ Account");
            // Paying first makes the $100.00 funding land, so the Play+ balance reads 100.00;
            // $60.00 of it then moves to the account, giving $250.00 + $60.00 = $310.00.
            Assert.Equal(1, Server.SetPaid("alice"));
            Assert.Contains("Your Play+ balance: 100.00", phone.Tap("button \"Add $100.00\""));
            phone.Type("entry \"Deposit amount\"", "60");
            phone.Type("entry \"SSN last 4 digits\"", "6789");
            Assert.Contains("transfer $60.00 from Play+", phone.Tap("Make Deposit"));
            Assert.Contains("Your deposit was successful.", phone.Tap("button \"Yes\""));
            phone.Tap("button \"OK\"");
            Assert.Contains("$310.00", phone.Do("back"));

            phone.Tap("Account Withdrawal");
            phone.Tap("transferring to your Play+ account");
            phone.Type("entry \"Withdrawal amount\"", "30");
            phone.Tap("Make Withdrawal");
            Assert.Contains("Your withdrawal was successful.", phone.Tap("button \"Yes\""));
            phone.Tap("button \"OK\"");
            // Withdrawing $30.00 to Play+ leaves $310.00 − $30.00 = $280.00.
            Assert.Contains("$280.00", phone.Do("back"));
        }

        [Fact]
        public void VIP_Preferred_enrols_adds_a_bank_account_deposits_once_paid_and_withdraws()
        {
            using var phone = MyAccount("Account Deposit");
            phone.Tap("directly with VIP Preferred");
            phone.Type("entry \"US Driver's License\"", "D1234567");
            // The pick command addresses the picker by what phone.Number returns for its label,
            // and the state is chosen by name.
            phone.Do($"pick {phone.Number("picker \"Select a state\"")} New Jersey");
            phone.Type("entry \"Routing Number\"", "021000021");
            phone.Type("entry \"Verify Routing Number\"", "021000021");
            phone.Type("entry \"Account Number\"", "123456789");
            phone.Type("entry \"Verify Account Number\"", "123456789");
            phone.Tap("checkbox");
            Assert.Contains("You are now a part of VIP Preferred Program!", phone.Tap("ENROLL NOW"));
            phone.Tap("button \"Ok\"");

            phone.Tap("ADD ANOTHER ACCOUNT");
            phone.Type("entry \"Bank Account Number\"", "55554444");
            phone.Type("entry \"Confirm Bank Account Number\"", "55554444");
            phone.Type("entry \"Routing Number\"", "011000015");
            Assert.Contains("Account Added Successfully", phone.Tap("button \"Submit\""));
            phone.Tap("button \"OK\"");
            Assert.Contains("XXXXXX44", phone.Await("XXXXXX44")); // the list is fetched again after the alert

            phone.Type("entry \"\"", "50");
            phone.Do($"pick {phone.Number("picker \"Select Bank Account\"")} 1");
            phone.Tap("checkbox");
            Assert.Contains("Payment is being proccessed. please wait", phone.Tap("Proceed To Pay"));
            // The deposit only reports that it is processing; once it is paid here, the final
            // balance counts it.
            Assert.Equal(1, Server.SetPaid("alice"));

            phone.Do("back");
            phone.Tap("Account Withdrawal");
            phone.Tap("directly with VIP Preferred");
            phone.Type("entry \"\"", "40");
            phone.Do($"pick {phone.Number("picker \"Select Bank Account\"")} 1");
            Assert.Contains("Your Withdrawal is Successful.", phone.Tap("button \"WITHDRAW\""));
            // $250.00 + $50.00 deposited − $40.00 withdrawn = $260.00.
            Assert.Contains("$260.00", phone.Do("back"));
        }
    }
}
