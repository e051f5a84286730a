/*
 * Runs a PayPal deposit in a web view and completes the pending payment when the view is sent to
 * the payment service's completion URL. On reaching that scheme and host, the navigation is
 * cancelled and the query string without its leading ? is posted to the service. The response then
 * completes the payment, or cancels it when null.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Cashier;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPPaypalWebView : VmPaymentWebView<DepositResp>
    {
        private const string Tag = nameof(VmPXPPaypalWebView);


        private readonly SettingsService _settings;
        private int _pollInterval;
        private int _pollCount;
        private IPaymentService<DepositResp> _paymentService;
        public VmPXPPaypalWebView(IPaymentService<DepositResp> paymentservice) : base(paymentservice)
        {
            _paymentService = paymentservice;
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();

            _pollInterval = _settings.ConfigStore.GetValue("MobilePXPCard.PollInterval", 1000);
            _pollCount = _settings.ConfigStore.GetValue("MobilePXPCard.MaxPollCount", 5);
        }
        /// <summary>
        /// This and the next two empty overrides skip the base class's busy indicator during
        /// navigation.
        /// </summary>
        protected override void OnPreNavigating(WebNavigatingEventArgs args)
        {

        }

        protected override void OnPostNavigating()
        {

        }

        protected override void OnPostNavigationCompleted()
        {
        }

        protected override async Task OnCompletingPaymentNavigating(WebNavigatingEventArgs args)
        {
            _logger.Info(Tag, $@"Navigating: {args.NavigationEvent}, {args.Url}");

            var sucessUrl = _paymentService.PaymentProcessCompletionUrl;

            var success = new Uri(sucessUrl);
            var current = new Uri(args.Url);
            if (current.Scheme == success.Scheme && current.Host == success.Host)
            {
                // Cancel navigation, we will take over the view
                args.Cancel = true;
                // Example: a query of ?token=abc is passed as token=abc; with no query the
                // navigation is still cancelled, but the payment stays pending until something
                // cancels it.
                if (!string.IsNullOrEmpty(current.Query) && current.Query.Contains("?") && current.Query.Length > 1 &&
                    current.Query.IndexOf('?') == 0)
                {
                    var param = current.Query.Remove(0, 1);
                    var tptc = await GetPaymentStatus(param);
                    PostPayment(tptc);
                }
            }
        }

        private async Task<DepositResp> GetPaymentStatus(string param)
        {
            var resp = await _paymentService.PostPayment(param);

            return resp;
        }

        /// <summary>
        /// A second call after completion makes SetResult throw InvalidOperationException, which
        /// the base OnNavigating catches.
        /// </summary>
        private void PostPayment(DepositResp pxpPaymentResponse)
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
