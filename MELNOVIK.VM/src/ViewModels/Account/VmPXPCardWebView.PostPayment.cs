/*
 * Sends a completed card payment response through the transaction service, then posts the updated
 * response to messenger subscribers as a NoError transaction result keyed by this class's name.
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
using SQLite;
using Acr.UserDialogs;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ViewModels.Account {
    public class VmPXPCardWebView : VmPaymentWebView<GetPXPTptcResponse> {

        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions, and the
        /// send happens after the caller has already returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void PostPayment(GetPXPTptcResponse pxpPaymentResponse) {
            var transactionService = new TTransactionService();
            var updatedPaymentResponse = await transactionService.UpdateAndPostPaymentAsync(pxpPaymentResponse);

            // The reply is forwarded without any check of its content, and messenger?. skips the
            // send entirely when no messenger is set.
            messenger?.Send<VmMsgTransactionResult<UpdateAndPostPaymentResult, GetPXPTptcResponse>, string>(
                new VmMsgTransactionResult<UpdateAndPostPaymentResult, GetPXPTptcResponse>(UpdateAndPostPaymentResult.NoError, updatedPaymentResponse)
                , typeof(VmPXPCardWebView).Name);
        }
    }
}
