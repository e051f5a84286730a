/*
 * Manages the loading overlay and alerts around a payment web page. OnPreNavigating shows an
 * overlay for submit URLs, the navigation hooks hide it, and completion raises an invoice overlay
 * on success or an alert chosen by RspMsg. PostPayment posts the deposit response through the
 * transaction service, hides the overlay, and forwards only an error-free reply to messenger
 * subscribers.
 */
using MELNOVIK.ServiceModel.Cashier;
using Plugin.Connectivity;
using MELNOVIK.Localization;
using MELNOVIK.Mobile.Services;
using MELNOVIK.Model.Error;
using System;
using Xamarin.Forms;
using MELNOVIK.Mobile.LegacyServices;
using MELNOVIK.ServiceModel;
using MELNOVIK.Mobile.ViewModels.ViewMessages;
using MELNOVIK.Mobile.ViewModels.ViewMessages.Transaction;
using Newtonsoft.Json;
using MELNOVIK.Mobile.Utility;
using MELNOVIK.ViewModels.PaymentCardDataEntry;
using MELNOVIK.ServiceClient;
using MELNOVIK.ViewModels.ViewMessages;
using MELNOVIK.ServiceModel.Error;
using Acr.UserDialogs;
using SQLite;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ViewModels.Account {
    public class VmPXPPayNearMeWebView : VmPaymentWebView<DepositResp> {

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreNavigating(WebNavigatingEventArgs args) {
            foreach (var sub in SubmitPageRoutePart) {
                // Only the URL is lower-cased, not each part, so a part containing upper case
                // never matches; break keeps to one overlay per navigation.
                if (args.Url.ToLower().Contains(sub)) {
                    UserDialogs.Instance.ShowLoading(Loc.Text(TLKey.TL_PayNear_Deposit_Info));
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPostNavigating() {
            UserDialogs.Instance.HideLoading();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void OnPostNavigationCompleted() {
            UserDialogs.Instance.HideLoading();

            // On success the invoice overlay stays up, and in the code shown PostPayment's
            // HideLoading is what clears it.
            if (IsSuccess) {
                UserDialogs.Instance.ShowLoading(Loc.Text(TLKey.TL_Loading_Generating_Invoice));
            }
            else {
                UserDialogs.Instance.HideLoading();
                // Only TL_IFrame_Failed gets the failure text as the alert message; any other
                // value, null included, is shown as a cancel with the text as title.
                if (RspMsg == TLKeyConstant.TL_IFrame_Failed) {
                    await UserDialogs.Instance.AlertAsync(Loc.Text(TLKey.TL_IFrame_Failed), null, Loc.Text(TLKey.TL_Nevermind));
                }
                else {
                    await UserDialogs.Instance.AlertAsync(null, Loc.Text(TLKey.TL_IFrame_Cancelled), Loc.Text(TLKey.TL_Nevermind));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void PostPayment(DepositResp pxpPaymentResponse) {
            var transactionService = new TTransactionService();
            var updatedPaymentResponse = await transactionService.UpdateAndPostPaymentAsync(pxpPaymentResponse);

            // Hiding first means both early returns, including the silent one for a null reply,
            // leave no overlay up.
            UserDialogs.Instance.HideLoading();
            if (updatedPaymentResponse == null) {
                return;
            }
            if (updatedPaymentResponse.ErrorCode != null) {
                UserDialogs.Instance.ShowToast(new ToastConfig(updatedPaymentResponse.ErrorDesc));
                return;
            }

            // GetPXPType() travels in the message beside the response, and receivers register
            // under the class name string.
            messenger?.Send<VmMsgTransactionResult<UpdateAndPostPaymentResult, DepositResp>, string>(
                new VmMsgTransactionResult<UpdateAndPostPaymentResult, DepositResp>(UpdateAndPostPaymentResult.NoError, updatedPaymentResponse, GetPXPType())
                , typeof(VmPXPPayNearMeWebView).Name);
        }
    }
}
