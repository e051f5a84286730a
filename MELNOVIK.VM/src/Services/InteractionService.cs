/*
 * Wraps the current main page's alert and action-sheet dialogs into task-returning prompts for
 * view models: plain alerts, toasts, yes/no confirmations and pickers over option lists. Each
 * method reads Application.Current.MainPage when it is called, so a main page must already be set.
 * Pickers show option text in an action sheet and map the tapped text back to its option, so
 * cancelling gives null or the type's default. Localized text comes from a StringService taken
 * from the SimpleIoc container when the service is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Models;
using MELNOVIK.Platform;
using MELNOVIK.Platform.Toast.Interfaces;
using MELNOVIK.Platform.Toast.Options;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
    public class InteractionService
    {
        public Task DisplayAlert(string caption, string message, string dismissButtonCaption)
        {
            return Application.Current.MainPage.DisplayAlert(
                caption,
                message,
                dismissButtonCaption);
        }
        /// <summary>
        /// If the platform reports notifications disabled, this falls back to a modal alert with an
        /// OK button. Otherwise it posts through the IToastNotificator registered with
        /// DependencyService, so the returned task completes either when the alert closes or when
        /// the notifier's task does.
        /// </summary>
        public Task Toast(string caption, string message)
        {
            bool notificationsEnabled = SimpleIoc.Default.GetInstance<IPlatform>().NotificationsEnabled;

            if (!notificationsEnabled)
                return DisplayAlert(caption, message, "OK");

            var notifier = DependencyService.Get<IToastNotificator>();

            var options = new NotificationOptions
            {
                Title = caption,
                Description = message
            };

            return notifier.Notify(options);
        }

        /// <summary>
        /// This is resolved in the field initializer, so StringService must be registered in
        /// SimpleIoc before this class is constructed or the lookup fails.
        /// </summary>
        private readonly StringService _strings = SimpleIoc.Default.GetInstance<StringService>();

        /// <summary>
        /// Caption and message are looked up by key through the StringService indexer, and only the
        /// button text is fixed.
        /// </summary>
        public Task NotifyAcctRegIncomplete()
        {
            return Application.Current.MainPage.DisplayAlert(
                _strings["Alert.Caption.AcctRegIncomplete"],
                _strings["Alert.Message.AcctRegIncomplete"],
                "OK");
        }

        /// <summary>
        /// The confirm text goes in as the sheet's destructive button, and DisplayActionSheet
        /// returns the tapped button's text. The result is true only for that button and false for
        /// Cancel or dismissal.
        /// </summary>
        public async Task<bool> ConfirmClearBetSlip()
        {
            string message = "Clear bet slip?";
            string confirmClear = "Clear bet slip";
            string dismissButtonCaption = "Cancel";

            string result = await Application.Current.MainPage.DisplayActionSheet(
                message,
                dismissButtonCaption,
                confirmClear);

            return result == confirmClear;
        }

        public async Task<bool> QueryAcceptLineChange(string newLine)
        {
            string caption = $"Line has changed to {newLine}.";
            string message = $"Add it to the bet slip?";

            string answered_yes = "Yes";
            string answered_no = "No";

            return await Application.Current.MainPage.DisplayAlert(
                caption,
                message,
                answered_yes,
                answered_no);
        }

        /// <summary>
        /// Each option's Text becomes a sheet button, and the returned text is mapped back with
        /// FirstOrDefault. Options sharing a Text resolve to the first, and Cancel or dismissal,
        /// which matches nothing, yields the default.
        /// </summary>
        public async Task<PointBuyOptionItem> QueryBuyPoints(
            List<PointBuyOptionItem> options)
        {
            string title = "Select Points to Buy:";
            string[] optionNames = options.Select(a => a.Text).ToArray();
            const string dismissButtonCaption = "Cancel";

            string selection = await Application.Current.MainPage.DisplayActionSheet(
                title,
                dismissButtonCaption,
                null,
                optionNames);

            return options.FirstOrDefault(a => a.Text == selection);
        }

        public async Task<ListedPitcherOptionItem> QueryListedPitchers(
            List<ListedPitcherOptionItem> options)
        {
            const string title = "Listed Pitcher Options";
            string[] optionNames = options.Select(o => o.Text).ToArray();
            const string dismissButtonCaption = "Cancel";

            string selection = await Application.Current.MainPage.DisplayActionSheet(
                title,
                dismissButtonCaption,
                null,
                optionNames);

            return options.FirstOrDefault(o => o.Text == selection);
        }

        /// <summary>
        /// This matches by position rather than by object: optionNames is built in the same order
        /// as options, so the index found for the tapped description points at its option. For
        /// example, tapping the second description gives idx 1 and returns options[1], and
        /// duplicate descriptions resolve to the first index.
        /// </summary>
        public async Task<ParlayBetTypeOption> QueryParlayBetType(
            IList<ParlayBetTypeOption> options)
        {
            const string title = "Select Parlay Bet Type:";
            var optionNames = options.Select(o => o.Description).ToList();

            string selection = await Application.Current.MainPage.DisplayActionSheet(
                title,
                "Cancel",
                null,
                optionNames.ToArray());

            int idx = optionNames.IndexOf(selection);
            // Cancel, dismissal or any text not in the list gives -1, which is reported as null.
            if (idx == -1)
                return null;

            return options[idx];
        }

        public Task<bool> QueryInstallOptionalUpdate()
        {
            // The app name must be present in the application resources under AppName as a string,
            // or the cast fails.
            var appName = (string)Application.Current.Resources["AppName"];

            string caption = "Update Available";
            string message = $"A newer version of {appName} is available. Would you like to install it?";
            string updateResponse = "Update";
            string notNowResponse = "Not now";

            return Application.Current.MainPage.DisplayAlert(
                caption,
                message,
                updateResponse,
                notNowResponse);
        }

        /// <summary>
        /// Nothing here blocks a Not now answer, which comes back as false like any other decline.
        /// </summary>
        public Task<bool> QueryInstallRequiredUpdate()
        {
            var appName = (string)Application.Current.Resources["AppName"];

            string caption = "Update Required";
            string message =
                $"This version of {appName} is no longer supported. An update is available." +
                "\n\nWould you like to install it?";
            string updateResponse = "Update";
            string notNowResponse = "Not now";

            return Application.Current.MainPage.DisplayAlert(
                caption,
                message,
                updateResponse,
                notNowResponse);
        }

        /// <summary>
        /// Amount and wallet names are inserted unformatted, and true means Yes.
        /// </summary>
        public async Task<bool> QueryConfirmWalletTransfer(string fromWallet, string toWallet, string amount)
        {
            var caption = "Confirm Transfer";
            var message = $"Are you sure you want to transfer {amount} from {fromWallet} to {toWallet}?";

            var answered_yes = "Yes";
            var answered_no = "No";

            return await Application.Current.MainPage.DisplayAlert(
                caption,
                message,
                answered_yes,
                answered_no);
        }

        /// <summary>
        /// This returns true for the yes caption and false for the no caption.
        /// </summary>
        public async Task<bool> Confirm(string title, string message, string yesCaption, string noCaption)
        {
            return await Application.Current.MainPage.DisplayAlert(
                title,
                message,
                yesCaption,
                noCaption);
        }
    }
}
