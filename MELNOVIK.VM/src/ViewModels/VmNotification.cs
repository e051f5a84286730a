/*
 * Holds the app-wide busy indicator and turns exceptions into logged errors and user alerts. Busy
 * messages act as a stack: AddBusy pushes and shows a message, and RemoveBusy removes the latest
 * matching copy, then shows whatever is now last or clears the indicator when none remain.
 * HandleException sorts the exception into API fault (by reason), HTTP request failure, service
 * response error, cancellation, or anything else. It returns the task of the alert it displays, so
 * callers can await the user's dismissal. Two fault reasons also broadcast a message so other view
 * models can react to lost authorization or an invalid session.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Extensions;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using Xamarin.Forms;
using System.Text;
using System.Text.RegularExpressions;

namespace MELNOVIK.ViewModels
{
    public class VmNotification : ViewModelBase, IExceptionHandler
    {
        private const string TAG = "VmNotification";
        private readonly ILogger _logger;
        private readonly StringService _strings;
        private readonly SettingsService _settings;
        private readonly InteractionService _interact;
        /// <summary>
        /// Created on the first AddBusy, so null means nothing was ever added. Its last element is
        /// the message currently shown.
        /// </summary>
        private List<string> _busyMessageList;

        /// <summary>
        /// The services come from SimpleIoc here, so they must be registered before this view model
        /// is resolved.
        /// </summary>
        public VmNotification()
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        private string _busyMessage;

        public string BusyMessage
        {
            get { return _busyMessage; }
            private set
            {
                if (_busyMessage == value)
                {
                    return;
                }

                _busyMessage = value;
                RaisePropertyChanged(nameof(BusyMessage));
            }
        }

        /// <summary>
        /// Duplicates are kept: adding the same text twice takes two RemoveBusy calls to clear it.
        /// </summary>
        public void AddBusy(string message)
        {
            if (_busyMessageList == null)
            {
                _busyMessageList = new List<string>();
            }

            _busyMessageList.Add(message);
            IsBusy = true;
            BusyMessage = message;
        }

        public void RemoveBusy(string message)
        {
            if (_busyMessageList == null)
            {
                return;
            }

            // LastIndexOf removes the most recent copy of the text, wherever it sits. Example:
            // AddBusy("A"), AddBusy("B"), RemoveBusy("A") leaves ["B"] with "B" still shown.
            // RemoveBusy("B") then empties the list, so IsBusy becomes false and BusyMessage null.
            var index = _busyMessageList.LastIndexOf(message);
            // Text that was never added, or was already removed, is ignored and the busy state
            // stays as it is.
            if (index == -1)
            {
                return;
            }

            _busyMessageList.RemoveAt(index);
            if (_busyMessageList.Count > 0)
            {
                IsBusy = true;
                BusyMessage = _busyMessageList[_busyMessageList.Count - 1];
            }
            else
            {
                IsBusy = false;
                BusyMessage = null;
            }
        }

        /// <summary>
        /// Returns the alert's task, or a completed task when nothing is shown. Every path except
        /// cancellation logs the exception first.
        /// </summary>
        public Task HandleException(string caption, Exception e)
        {
            var fault = e as ApiFaultException2;
            if (fault != null)
            {
                _logger.Error($"{TAG}.HandleException", e);

                // Faults are matched on Reason. Several reasons read extra values from
                // fault.Properties by key and convert them directly.
                switch (fault.Reason)
                {
                    // Shows nothing. It only broadcasts NotAuthorized, and Task.WhenAll with no
                    // tasks is already complete.
                    case ApiFaultReason.NotAuthorized:
                        Messaging.Send(this, MessageType.NotAuthorized);
                        return Task.WhenAll();

                    case ApiFaultReason.InvalidPlayerSession:
                        // The message is sent before the alert appears, so subscribers react
                        // without waiting for the user to dismiss it.
                        Messaging.Send(this, MessageType.InvalidPlayerSession);
                        return _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");

                    case ApiFaultReason.InvalidDeviceAuthorization:
                        return _interact.DisplayAlert("Invalid", "Invalid authorization code.", "OK");

                    case ApiFaultReason.GeneralError:
                        // The Details property is cast straight to string, and the caller's
                        // caption is kept.
                        return _interact.DisplayAlert(caption, (string)fault.Properties["Details"], "OK");

                    case ApiFaultReason.InsufficientFunds:
                        return _interact.DisplayAlert("Insufficient Funds", "Your account has insufficient funds for this transaction.", "OK");

                    case ApiFaultReason.PlayerInactive:
                        return _interact.DisplayAlert("Account Inactive", "Your account is locked due to inactivity. Please contact customer service.", "OK");
                    case ApiFaultReason.ParlayPositionRequired:
                        return _interact.DisplayAlert(_strings["Fault.Caption.PositionRequired"], _strings["Fault.Message.PositionRequired"], "OK");
                    case ApiFaultReason.ParlayPositionInvalid:
                        return _interact.DisplayAlert(_strings["Fault.Caption.InvalidPosition"], _strings["Fault.Message.InvalidPosition"], "OK");

                    case ApiFaultReason.ServiceClosed:
                        return _interact.DisplayAlert(caption, _strings["Fault.Message.ServiceClosed"], "OK");

                    case ApiFaultReason.BetRgExcluded:
                        return _interact.DisplayAlert(_strings["Fault.Caption.BetRgExcluded"], _strings["Fault.Message.BetRgExcluded"], "OK");

                    case ApiFaultReason.BetRgExcludedPermanent:
                        return _interact.DisplayAlert(_strings["Fault.Caption.BetRgExcludedPermanent"], _strings["Fault.Message.BetRgExcludedPermanent"], "OK");

                    case ApiFaultReason.InvalidRiskAmount:
                        return _interact.DisplayAlert(caption, "The bet amount is not a valid amount for betting in this currency.", "OK");

                    // These four reasons share one message.
                    case ApiFaultReason.PropositionNoLongerAvailable:
                    case ApiFaultReason.FeedMessageLineNotUpdatable:
                    case ApiFaultReason.ExcessiveChange:
                    case ApiFaultReason.InvalidHandicap:
                        return _interact.DisplayAlert(caption, "The proposition is no longer available.", "OK");
                    case ApiFaultReason.DepositUnderPlayerChannelMin:
                        {
                            // Amounts use the currency's format string, or "0.00" when no currency
                            // is set. For example, a ChannelMinDeposit of 10 shows as "The minimum
                            // deposit is 10.00." The other deposit and withdrawal limits below use
                            // the same pattern, each with its own property key.
                            var format = _settings.Currency != null ? _settings.Currency.Format : "0.00";
                            var min = Convert.ToDecimal(fault.Properties["ChannelMinDeposit"]);
                            return _interact.DisplayAlert("Deposit Failed", "The minimum deposit is " + min.ToString(format) + ".", "OK");
                        }
                    case ApiFaultReason.DepositOverPlayerChannelMax:
                        {
                            var format = _settings.Currency != null ? _settings.Currency.Format : "0.00";
                            var max = Convert.ToDecimal(fault.Properties["ChannelMaxDeposit"]);
                            return _interact.DisplayAlert("Deposit Failed", "The maximum deposit is " + max.ToString(format) + ".", "OK");
                        }
                    case ApiFaultReason.DepositOverPlayerRgMax:
                        {
                            var format = _settings.Currency != null ? _settings.Currency.Format : "0.00";
                            var max = Convert.ToDecimal(fault.Properties["RgMaxDeposit"]);
                            return _interact.DisplayAlert("Deposit Failed", "The most you can deposit at this time, without exceeding your Responsible Gaming limits, is " + max.ToString(format), "OK");
                        }
                    case ApiFaultReason.WithdrawalUnderPlayerChannelMin:
                        {
                            var format = _settings.Currency != null ? _settings.Currency.Format : "0.00";
                            var min = Convert.ToDecimal(fault.Properties["ChannelMinWithdrawal"]);
                            return _interact.DisplayAlert("Withdrawal Failed", "The minimum withdrawal is " + min.ToString(format) + ".", "OK");
                        }
                    case ApiFaultReason.WithdrawalOverPlayerChannelMax:
                        {
                            var format = _settings.Currency != null ? _settings.Currency.Format : "0.00";
                            var max = Convert.ToDecimal(fault.Properties["ChannelMaxWithdrawal"]);
                            return _interact.DisplayAlert("Withdrawal Failed", "The maximum withdrawal is " + max.ToString(format) + ".", "OK");
                        }
                    case ApiFaultReason.CreditCardRejected:
                        return _interact.DisplayAlert(caption, "Unable to process your transaction at this time.", "OK");

                    case ApiFaultReason.CreditCardDeclinedByProcessor:
                        return _interact.DisplayAlert(caption, "The transaction was declined by the processor.", "OK");
                    case ApiFaultReason.MobileServiceFailedDueToDeviceType:
                        {
                            // Numbers each line of the fault message. The first line seeds sb with
                            // a "1. " prefix, and each later line gets its own builder that starts
                            // with a newline and its number. "A\nB" therefore becomes "1. A", a
                            // blank line, then "2. B", since AppendLine has already ended the
                            // previous line.
                            var KycMessage = Regex.Split(fault.Message, "\n");
                            var sb = new StringBuilder();
                            StringBuilder sbOne = null;
                            var start = 1;
                            foreach (var line in KycMessage)
                            {
                                if (start == 1)
                                {
                                    sb.AppendLine(line);
                                    sb.Insert(0, start + ". ");
                                }
                                else
                                {
                                    sbOne = new StringBuilder();
                                    sbOne.AppendLine(line);
                                    sbOne.Insert(0, "\n" + start + ". ");
                                }
                                // sbOne is still null on the first pass, so the first line isn't
                                // appended twice. On later passes it holds only the current line.
                                if(sbOne != null)
                                   sb.Append(sbOne);
                                start++;
                            }
                            var KycMessageString = sb.ToString();
                            return _interact.DisplayAlert("Error Message", KycMessageString, "OK");

                        }
                    default:
                        // Any other fault reason shows the fault's own error text under the
                        // caller's caption.
                        return _interact.DisplayAlert(caption, fault.ErrorMessage(), "OK");
                }
            }
            else if (e is HttpRequestException)
            {
                _logger.Error($"{TAG}.HandleException", e);
                // The connection error texts are looked up in the application-wide resource
                // dictionary, not in the string service.
                return _interact.DisplayAlert(Application.Current.Resources["Network.ConnectionError"] as string, Application.Current.Resources["Network.ConnectionErrorDescription"] as string, "OK");
            }
            else if (e is ServiceResponseException)
            {
                _logger.Error($"{TAG}.HandleException", e);
                return _interact.DisplayAlert("Service Error", "The service may be down. Please try again later. We apologize for the inconvenience.", "OK");
            }
            else if (e is OperationCanceledException)
            {
                // Cancellation is silent: nothing is logged or shown.
                return Task.CompletedTask;
            }

            _logger.Error($"{TAG}.HandleException", e);
            // Any other exception shows its own message under the caller's caption.
            return _interact.DisplayAlert(caption, e.Message, "Ok");
        }

        /// <summary>
        /// Overload that uses the caption "Error".
        /// </summary>
        public Task HandleException(Exception e)
        {
            return HandleException("Error", e);
        }
    }
}
