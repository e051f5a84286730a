/*
 * Runs a funding enrollment flow through the mobile cashier service. PaymentInitiation requests
 * pre-enrollment data and keeps its transaction id. It then either returns the enrollment URL with
 * its form fields, or shows an alert and throws. PostPayment later sends the kept id to the
 * post-enrollment call, so it relies on PaymentInitiation having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Cashier;
using MELNOVIK.ServiceModel.Cashier;
using Xamarin.Forms;
using MELNOVIK.Platform;

namespace MELNOVIK.Services
{
   public class SightlinePaymentService : IPaymentService<SightlinePostEnrollmentFundingResp>
   {
      /// <summary>
      /// Written by PaymentInitiation before the status check, so even a failed response replaces
      /// it; it stays 0 if initiation never ran.
      /// </summary>
      private long _tptcId;
      private const string Tag = "SightlinePaymentService";

      private readonly ILogger _logger;
      private readonly IPlatform _platform;
      private readonly IApiServiceFactory _svcFactory;
      private readonly InteractionService _interact;
      private readonly StringService _strings;

      public string PaymentProcessCompletionUrl { get; set; }

      public SightlinePaymentService()
      {
         _logger = SimpleIoc.Default.GetInstance<ILogger>();
         _platform = SimpleIoc.Default.GetInstance<IPlatform>();
         _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
         _interact = SimpleIoc.Default.GetInstance<InteractionService>();
         _strings = SimpleIoc.Default.GetInstance<StringService>();
      }

      public async Task<KeyValuePair<string, IDictionary<string, string>>> PaymentInitiation()
      {
         var resp = await _svcFactory.CreateMobileCashierService().SightlinePreEnrollmentFunding();

         // Save for later use
         _tptcId = resp.TptcId;

         // For any status other than Ok, one alert is chosen by status; statuses not listed get
         // the generic missing-account text.
         if (resp.EnrollFundStatus != SightlineEnrollFundAccountStatus.Ok)
         {
            switch (resp.EnrollFundStatus)
            {
               case SightlineEnrollFundAccountStatus.Failed:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.ErrorText"], "OK");
                  break;
               case SightlineEnrollFundAccountStatus.Currency:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.IneligibleCurrencyText"], "OK");
                  break;
               case SightlineEnrollFundAccountStatus.UsResident:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.IneligibleCountryText"], "OK");
                  break;
               case SightlineEnrollFundAccountStatus.MissingEmailAddress:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.MissingEmailText"] + "\n\n" + _strings["Sightline.GoToContactInfoText2"], "OK");
                  break;
               case SightlineEnrollFundAccountStatus.MissingVerifiedEmailAddress:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.MissingVerifiedEmailText"] + "\n\n" + _strings["Sightline.GoToContactInfoText2"], "OK");
                  break;
               default:
                  await _interact.DisplayAlert("Play+ Error", _strings["Sightline.MissingAcctInfoText"], "OK");
                  break;
            }

            // Thrown once the alert has been awaited, so callers receive a cancellation instead of
            // a URL.
            throw new OperationCanceledException();
         }

         // Adds the fixed return URL that the enrollment page navigates to when it finishes.
         resp.FormFields.Add("ReturnURL", "melnovik://done");

         // The URL is looked up in the string table by key; if the entry is missing, the
         // StringService indexer returns the key text itself.
         return new KeyValuePair<string, IDictionary<string, string>>(_strings["SightlineEnrollUrl"], resp.FormFields);
      }

      public async Task<SightlinePostEnrollmentFundingResp> PaymentProcessing(WebNavigatingEventArgs args)
      {
         return null;
      }

      public async Task<SightlinePostEnrollmentFundingResp> PostPayment(string orderId = null)
      {
         try
         {
            return await _svcFactory.CreateMobileCashierService().SightlinePostEnrollmentFunding(new SightlinePostEnrollmentFundingArgs { TptcId = _tptcId });
         }
         catch (Exception)
         {
            // Any failure of the post-enrollment call returns null instead of throwing, so callers
            // must check for null.
            return null;
         }
      }
   }
}
