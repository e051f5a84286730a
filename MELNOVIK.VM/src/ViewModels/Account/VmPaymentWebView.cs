/*
 * Base view model for payment flows that happen inside a web view. ExecuteEnrollFund asks the
 * payment service for a start URL and form data, raises RequestHttpPost so the view can post them,
 * then waits on _completionSource. The view reports each navigation through OnNavigating, which
 * passes it to the subclass's OnCompletingPaymentNavigating. The subclass completes or cancels
 * _completionSource when the completion page is reached. The cancel command, the cancellation
 * token and handled errors also cancel it, and busy hooks run around each navigation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
    public abstract class VmPaymentWebView<T> : VmStgBase, IVmWebview
    {
        protected readonly ILogger _logger;

        private readonly IPlatform _platform;

        private readonly IApiServiceFactory _svcFactory;

        private readonly InteractionService _interact;
        private readonly StringService _strings;
        protected IPaymentService<T> bot;
        private readonly VmNotification _notify;
        private bool _iswebbusy;
        /// <summary>
        /// Raises PropertyChanged only when the value changes.
        /// </summary>
        public bool IsWebviewBusy
        {
            get { return _iswebbusy; }
            set
            {
                if (_iswebbusy != value)
                {
                    _iswebbusy = value;
                    RaisePropertyChanged(nameof(IsWebviewBusy));
                }
            }
        }

        public event EventHandler<RequestHttpPostArgs> RequestHttpPost;

        private string _paymentUrl;

        protected string _currentNavigatedUrl;

        protected VmPaymentWebView(IPaymentService<T> PaymentService)
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            this.bot = PaymentService;
        }

        protected virtual void OnPreNavigating(WebNavigatingEventArgs args)
        {
            AddBusy("Please wait...");
        }

        protected virtual void OnPostNavigating()
        {
            RemoveBusy("Please wait...");
        }

        private RelayCommand _cancelCommand;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute));

        private void CancelCommandExecute()
        {
            _completionSource?.TrySetCanceled();
        }

        /// <summary>
        /// Because this is async void, the caller sees args.Cancel only if a subclass sets it
        /// before its first await, as the card and PayPal overrides do.
        /// </summary>
        public async void OnNavigating(WebNavigatingEventArgs args)
        {
            OnPreNavigating(args);
            try
            {
                await OnCompletingPaymentNavigating(args);

                // The URL is recorded only while IsWebviewBusy is true, so under the PayNearMe
                // busy rules a fragment-only hop keeps the earlier page URL.
                if (!args.Url.Equals("about:blank") && IsWebviewBusy)
                {
                    _currentNavigatedUrl = args.Url;
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (ApiFaultException2 e)
            {
                // A credit card fault carrying a RedirectionUrl asks the view to load that URL
                // with no post data and leaves the payment pending; other faults show an alert and
                // cancel.
                if(e.Reason == ApiFaultReason.UnableToAddCreditCard)
                {
                    if (e.Properties.ContainsKey("RedirectionUrl"))
                    {
                        RequestHttpPost?.Invoke(this, new RequestHttpPostArgs(e.Properties["RedirectionUrl"].ToString(), null));
                    }
                }
                else
                {
                    await _interact.DisplayAlert("Error", e.Message, "Ok");
                    // Null-safe because a fault can arrive before a payment has started.
                    _completionSource?.TrySetCanceled();
                }                
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
                _completionSource?.TrySetCanceled();
            }
            finally
            {
                OnPostNavigating();
            }
        }

        protected abstract Task OnCompletingPaymentNavigating(WebNavigatingEventArgs args);

        protected TaskCompletionSource<T> _completionSource;

        internal async Task<T> ExecuteEnrollFund(CancellationToken ct)
        {
            AddBusy("Please wait...");

            try
            {
                // The response pairs the start URL in Key with the form fields to post in Value.
                var request = await bot.PaymentInitiation();
                _paymentUrl = request.Key;
                RequestHttpPost?.Invoke(this, new RequestHttpPostArgs(_paymentUrl, request.Value));
            }
            catch (ApiFaultException2 e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                RemoveBusy("Please wait...");
            }

            // Created only after initiation succeeds and RequestHttpPost returns; if initiation
            // throws, the exception reaches the caller and any earlier source stays in place.
            _completionSource = new TaskCompletionSource<T>();
            // Cancelling ct cancels the pending task with that token.
            ct.Register(() =>
            {
                _completionSource.TrySetCanceled(ct);
            });

            return await _completionSource.Task;
        }
        protected virtual void OnPostNavigationCompleted()
        {
        }
        public void OnNavigationCompleted(WebNavigatedEventArgs webNavigatedEventArgs)
        {
            OnPostNavigationCompleted();
        }
    }
}
