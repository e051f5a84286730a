/*
 * Completes a card payment shown in a web view by watching its navigations for a configured
 * success host. When the web view heads to that host, the navigation is cancelled and the path
 * segment after the root decides the outcome: return cancels, error or success start status
 * polling, and anything else cancels. Polling posts the first query value to the payment service
 * until the status stops being Wait or the poll budget runs out. The response then goes to the
 * base class's completion source.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Cashier;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Cashier;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPCardWebView : VmPaymentWebView<GetPXPTptcResponse>
    {
        private const string Tag = nameof(VmPXPCardWebView);


        private readonly SettingsService _settings;
        private int _pollInterval;
        private int _pollCount;
        public VmPXPCardWebView(IPaymentService<GetPXPTptcResponse> paymentservice) : base(paymentservice)
        {
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();

            // Delay between polls in milliseconds and the retry limit, read from configuration
            // with 1000 and 5 passed as defaults.
            _pollInterval = _settings.ConfigStore.GetValue("MobilePXPCard.PollInterval", 1000);
            _pollCount = _settings.ConfigStore.GetValue("MobilePXPCard.MaxPollCount", 5);
        }


        protected override async Task OnCompletingPaymentNavigating(WebNavigatingEventArgs args)
        {
            _logger.Info(Tag, $@"Navigating: {args.NavigationEvent}, {args.Url}");

            var sucessUrl = _settings.ConfigStore.GetValue("MobilePXPCard.SuccessUrl", string.Empty);
            var success = new Uri(sucessUrl);
            var current = new Uri(args.Url);
            // Only scheme and host are compared, so any path on the success host ends the flow
            // here.
            if (current.Scheme == success.Scheme && current.Host == success.Host)
            {
                // Cancel navigation, we will take over the view
                args.Cancel = true;
                if (current.Segments.Length > 1)
                {
                    if (current.Segments[1].ToLower().Equals("return"))
                    {
                        //user has cancelled out of the password prompt so cancel the operation
                        PostPayment(null);

                    }

                    else if (current.Segments[1].ToLower().Equals("error") ||
                             current.Segments[1].ToLower().Equals("success"))
                    {
                        var tptc = await GetTPTCStatus(current);
                        PostPayment(tptc);
                    }
                    else
                    {
                        PostPayment(null);
                    }
                }
                else
                {
                    PostPayment(null);
                }
            }
        }

        private async Task<GetPXPTptcResponse> GetTPTCStatus(Uri uri)
        {
            // The loop repeats while the status is Wait and retryCount is at most _pollCount, so
            // with the default of 5 it makes up to six requests, waiting _pollInterval after each
            // Wait.
            var retry = true;
            var retryCount = 0;
            GetPXPTptcResponse resp;
            do
            {
                var msg = System.Web.HttpUtility.ParseQueryString(uri.Query).GetValues(0)[0];
                resp = await bot.PostPayment(msg);
                if (resp.Status == TptcTransStatus.Wait)
                {
                    await Task.Delay(_pollInterval);
                }
                else
                {
                    retry = false;
                }

                retryCount++;
            } while (retry && retryCount <= _pollCount);

            return resp ?? new GetPXPTptcResponse {Status = TptcTransStatus.Wait};
        }

        private void PostPayment(GetPXPTptcResponse pxpPaymentResponse)
        {
            if (pxpPaymentResponse == null)
            {
                _completionSource.TrySetCanceled();
                return;
            }

            _completionSource.SetResult(pxpPaymentResponse);
        }
    }
}
