/*
 * Sends a completed funding response through the transaction service's Sightline update call, then
 * posts the updated response to messenger subscribers as a NoError result keyed by this class's
 * name.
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
using MELNOVIK.ServiceClient;
using MELNOVIK.ServiceModel.Error;
using SQLite;
using System.Runtime.CompilerServices;

namespace MELNOVIK.ViewModels.Account
{
    public class VmSightlineWebView : VmPaymentWebView<SightlinePostEnrollmentFundingResp>
    {
        /// <summary>
        /// Because this is async void, callers cannot await it, and any exception from the awaited
        /// call is not returned to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void PostPayment(SightlinePostEnrollmentFundingResp sightlinePostEnrollmentFundingResp)
        {
            var transactionService = new TTransactionService();
            var updatedSightlinePostEnrollmentFundingResp = await transactionService.UpdateAndPostPaymentSightlineAsync(sightlinePostEnrollmentFundingResp);

            // No null or error check sits between the call and the send, and messenger?. drops the
            // message when no messenger is set.
            messenger?.Send<VmMsgTransactionResult<UpdateAndPostPaymentResult, SightlinePostEnrollmentFundingResp>, string>(
                new VmMsgTransactionResult<UpdateAndPostPaymentResult, SightlinePostEnrollmentFundingResp>(UpdateAndPostPaymentResult.NoError, updatedSightlinePostEnrollmentFundingResp)
                , typeof(VmSightlineWebView).Name);
        }
    }
}
