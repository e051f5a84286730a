/*
 * Runs a PayNearMe deposit in a web view and keeps a busy flag for its page loads. Each navigation
 * is checked against the payment service's completion URL. Reaching its scheme and host completes
 * the pending payment with an empty DepositResp without cancelling the navigation. Busy handling
 * replaces the base class's: a navigation that only changes the fragment of the current page
 * leaves the flag off, other navigations set it, and a completed navigation clears it.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPPayNearMeWebView : VmPaymentWebView<DepositResp>
    {
        private const string Tag = nameof(VmPXPPayNearMeWebView);
        private readonly SettingsService _settings;
        private int _pollInterval;
        private int _pollCount;
        private IPaymentService<DepositResp> _paymentService;

        public VmPXPPayNearMeWebView(IPaymentService<DepositResp> paymentservice) : base(paymentservice)
        {
            _paymentService = paymentservice;
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();

            _pollInterval = _settings.ConfigStore.GetValue("MobilePXPCard.PollInterval", 1000);
            _pollCount = _settings.ConfigStore.GetValue("MobilePXPCard.MaxPollCount", 5);
        }
        protected override async Task OnCompletingPaymentNavigating(WebNavigatingEventArgs args)
        {
            try
            {

                _logger.Info(Tag, $@"Navigating: {args.NavigationEvent}, {args.Url}");
                Uri success = null;
                var sucessUrl = _paymentService.PaymentProcessCompletionUrl;
                if (!string.IsNullOrEmpty(sucessUrl))
                {
                    success = new Uri(sucessUrl);
                }

                var current = new Uri(args.Url);
                // An empty completion URL leaves success null, so no navigation completes the
                // payment.
                if (success != null && current.Scheme == success.Scheme && current.Host == success.Host)
                {
                    PostPayment(new DepositResp());
                }
            }catch(Exception e)
            {
                // Exceptions from URL parsing or completion stop here and never reach the base
                // OnNavigating handlers.
                e.Message.ToString();
            }

        }

        protected override void OnPreNavigating(WebNavigatingEventArgs args)
        {
            Console.WriteLine(_currentNavigatedUrl);
            if (args.Url.Contains("#"))
            {
                var current = args.Url.Split('#')[0];
                IsWebviewBusy = !current.Equals(_currentNavigatedUrl);
                if (IsWebviewBusy && _currentNavigatedUrl != null)
                {
                    var currPage = _currentNavigatedUrl.Split(new char[] { '#' });
                    IsWebviewBusy = !currPage[0].Equals(current);
                }
            }
            else
            {
                IsWebviewBusy = true;
            }
        }
        /// <summary>
        /// Empty, so the base RemoveBusy call is not made; the busy flag is cleared in
        /// OnPostNavigationCompleted instead.
        /// </summary>
        protected override void OnPostNavigating()
        {
        }
        protected override void OnPostNavigationCompleted()
        {
            IsWebviewBusy = false;
        }

        private async Task<DepositResp> GetPaymentStatus(string param)
        {
            var resp = await _paymentService.PostPayment(param);

            return resp;
        }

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
