/*
 * Manages the loading overlay and alerts around a payment web page and posts the resulting deposit
 * response. Submit URLs raise a processing overlay, navigation hides it, and completion either
 * raises it again on success or shows an alert chosen by RspMsg. PostPayment sends the response
 * through the transaction service, hides the overlay, and forwards an error-free reply to
 * messenger subscribers under this class's name with GetPXPType attached.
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

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPPaypalWebView : VmPaymentWebView<DepositResp>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreNavigating(WebNavigatingEventArgs args)
        {
            foreach (var sub in SubmitPageRoutePart) { 
                // Matching lower-cases only the URL, so each part must already be lower case to
                // hit; the first hit shows the overlay and ends the loop.
                if (args.Url.ToLower().Contains(sub) ) {
                    UserDialogs.Instance.ShowLoading(Loc.Text(TLKey.TL_Processing_CC_Transaction));
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override  void OnPostNavigating() { 
            UserDialogs.Instance.HideLoading();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void OnPostNavigationCompleted() {

            // HideLoading clears the pre-navigation overlay before either branch puts up its own
            // dialog.
            UserDialogs.Instance.HideLoading();

            if (IsSuccess)
            {
                // The success branch reuses the processing text, so the overlay looks unbroken
                // until PostPayment's HideLoading.
                UserDialogs.Instance.ShowLoading(Loc.Text(TLKey.TL_Processing_CC_Transaction));
            }
            else { 
                UserDialogs.Instance.HideLoading();
                // TL_IFrame_Failed gets the failure text as the message; every other failure
                // value, null included, gets the cancel text as the title.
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

            UserDialogs.Instance.HideLoading();
            // A missing reply ends the flow with no message, and a server error is shown as a
            // toast, so NoError below goes out only for a reply without an error code.
            if (updatedPaymentResponse == null) {
                return;
            }
            if (updatedPaymentResponse.ErrorCode != null) {
                UserDialogs.Instance.ShowToast(new ToastConfig(updatedPaymentResponse.ErrorDesc));
                return;
            }
            messenger?.Send<VmMsgTransactionResult<UpdateAndPostPaymentResult, DepositResp>, string>(
                new VmMsgTransactionResult<UpdateAndPostPaymentResult, DepositResp>(UpdateAndPostPaymentResult.NoError, updatedPaymentResponse, GetPXPType())
                , typeof(VmPXPPaypalWebView).Name);
        }
    }
}
