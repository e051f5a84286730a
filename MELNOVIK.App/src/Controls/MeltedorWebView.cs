/*
 * Gives a WebView events that a hosting page can handle. Each public raiser method fires its event
 * with the given or empty arguments, and does nothing if no handler is attached.
 * OnGetServiceAddresses works the other way round. It asks a ServiceAddressesRequested handler for
 * three service URLs and combines them with LoggedInUser and CommonSettings into one set of out
 * values.
 */
using System;
using Xamarin.Forms;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Controls
{
    public partial class MeltedorWebView : WebView
    {
        public event EventHandler<MeltedorNavigateEventArgs> NavigateRequested;

        /// <summary>
        /// Only OnGetServiceAddresses raises this. The handler must write the address fields into
        /// the args object it receives, because those fields are the only source of the three URL
        /// out values.
        /// </summary>
        public event EventHandler<GetServiceAddressesEventArgs> ServiceAddressesRequested;

        public event EventHandler<string> LoggedIn;

        public event EventHandler<MeltedorLogoutEventArgs> LoggedOut;

        public event EventHandler<string> RegisterClick;

        public event EventHandler PayPlusScreenAppear;

        public event EventHandler SuccessWithDrawal;

        public event EventHandler FindJalteRia;

        public void Navigate(MeltedorNavigateEventArgs args)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot leave a null to invoke. Each
            // raiser below uses the same pattern.
            EventHandler<MeltedorNavigateEventArgs> handler = this.NavigateRequested;
            if (handler != null) handler(this, args);
        }
        /// <summary>
        /// This method raise event for account number
        /// </summary>
        public void OnLoggedIn(string AccountNumber)
        {
            EventHandler<string> handler = this.LoggedIn;
            if (handler != null) handler(this, AccountNumber);
        }
        /// <summary>
        /// This method raise event for managing registration on JalteRia
        /// </summary>
        public void OnRegisterClicked(string JalteRiaAccount)
        {
            EventHandler<string> handler = this.RegisterClick;
            if (handler != null) handler(this, JalteRiaAccount);
        }
        /// <summary>
        /// This method raise event for display of the PayPlus screen
        /// </summary>
        public void OnPayPlusScreenAppear()
        {
            EventHandler handler = this.PayPlusScreenAppear;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// Like the other parameterless raisers, this sends a new empty EventArgs, so handlers get
        /// nothing beyond the sender.
        /// </summary>
        public void OnWithDrawalSuccess()
        {
            EventHandler handler = this.SuccessWithDrawal;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// Raise event for finding jalteria
        /// </summary>
        public void OnFindJalteRiaClicked()
        {
            EventHandler handler = this.FindJalteRia;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// This method raise event for logging out
        /// </summary>
        public void OnLoggedOut(MeltedorLogoutEventArgs e)
        {
            EventHandler<MeltedorLogoutEventArgs> handler = this.LoggedOut;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// C# requires every out parameter to be assigned on every path. With no handler attached,
        /// the three URLs come back as empty strings. With LoggedInUser null, accountNumber is
        /// null, both names are empty, and every user flag is false.
        /// </summary>
        public void OnGetServiceAddresses(out string serviceBaseAddress, out string inventoryServiceUrl, out string contentServiceUrl, out string accountNumber, out string PlayerFName, out string PlayerLName, out bool EnableContest, out string LoginType, out string KeypadType, out string PasswordMin, out string PasswordMax, out bool IsEmailVerfied, out string DefaultBetAmount, out string PasswordKeypadType, out bool EnablePasswordRules, out bool PlayerKycWelcomeViewed, out bool KYCVerified, out bool ConsentUpgradeRequred, out bool IsPlayerRegisterdFromCRM)
        {
            string baseAddress = "";
            string invUrl = "";
            string conUrl = "";
            // The sign-in mode leaves through LoginType as the text "True" or "False", not as a
            // bool.
            string signInEnabled = CommonSettings.IsSignInEnabled ? "True" : "False";
            EventHandler<GetServiceAddressesEventArgs> handler = this.ServiceAddressesRequested;
            if (handler != null)
            {
                GetServiceAddressesEventArgs e = new GetServiceAddressesEventArgs();
                handler(this, e);
                // These fields are read after the handler returns, so only values it set
                // synchronously are picked up. A field it leaves unset comes back as whatever the
                // args object holds.
                baseAddress = e.ServiceBaseAddress;
                invUrl = e.InventoryServiceUrl;
                conUrl = e.ContentServiceUrl;
            }
            serviceBaseAddress = baseAddress;
            inventoryServiceUrl = invUrl;
            contentServiceUrl = conUrl;
            // The account number falls back to null while the names fall back to "", so callers
            // must test the two kinds differently.
            accountNumber = LoggedInUser != null ? LoggedInUser.AccountNumber : null;
            PlayerFName = LoggedInUser != null ? LoggedInUser.FirstName : "";
            PlayerLName = LoggedInUser != null ? LoggedInUser.LastName : "";
            EnableContest = LoggedInUser != null ? LoggedInUser.EnableContest : false;
            LoginType = signInEnabled;
            // The settings values here are copied whether or not anyone is logged in.
            KeypadType = CommonSettings.KeypadType;
            PasswordMin = CommonSettings.PasswordMin;
            PasswordMax = CommonSettings.PasswordMax;
            IsEmailVerfied = LoggedInUser != null ? LoggedInUser.IsEmailVerified : false;
            DefaultBetAmount = CommonSettings.DefaultBetAmount;
            PasswordKeypadType = CommonSettings.PasswordKeypadType;
            EnablePasswordRules = CommonSettings.EnablePasswordRules;
            PlayerKycWelcomeViewed = LoggedInUser != null ? LoggedInUser.PlayerKycWelcomeViewed : false;
            KYCVerified = LoggedInUser != null ? LoggedInUser.KycVerified : false;
            ConsentUpgradeRequred = LoggedInUser != null ? LoggedInUser.ConsentUpgradeRequired : false;
            IsPlayerRegisterdFromCRM = LoggedInUser != null ? LoggedInUser.IsPlayerRegisteredFromCRM : false;
        }

        public MeltedorWebView()
        {
        }
    }
}
