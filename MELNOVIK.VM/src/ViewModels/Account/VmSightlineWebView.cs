namespace MELNOVIK.ViewModels.Account
{
    using MELNOVIK.MVVM;
    using MELNOVIK.Model.Cashier;
    using MELNOVIK.Services;
    using MELNOVIK.ServiceModel.Cashier;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public class VmSightlineWebView
        : VmPaymentWebView<SightlinePostEnrollmentFundingResp>
    {
        private const string Tag = nameof(VmSightlineWebView);

        public VmSightlineWebView(IPaymentService<SightlinePostEnrollmentFundingResp> paymentservice)
            : base(paymentservice)
        { }

        protected override async Task OnCompletingPaymentNavigating(WebNavigatingEventArgs args)
        {
            _logger.Info(Tag, $"Navigating: {args.NavigationEvent}, {args.Url}");

            //check for custom responses
            var uri = new Uri(args.Url);
            // Only the exact scheme and host pair counts as the finished signal; every other URL
            // is only logged and loads as usual.
            if (uri.Scheme == "melnovik" && uri.Host == "done")
            {
                args.Cancel = true;

                var postResp = await bot.PostPayment(null);
                PostPayment(postResp);
            }
        }

        /// <summary>
        /// The completion source is left canceled unless a response arrives and it reports an
        /// enrolled status.
        /// </summary>
        private void PostPayment(SightlinePostEnrollmentFundingResp sightlinePostEnrollmentFundingResp)
        {
            if (sightlinePostEnrollmentFundingResp == null)
            {
                _completionSource.TrySetCanceled();
                return;
            }

            // The status is read from the deposit info when it is present. When DepositInfo is
            // null, the withdrawal info is used instead.
            var enrollmentStatus = sightlinePostEnrollmentFundingResp.DepositInfo?.SightlineInfo.EnrollmentStatus
                ?? sightlinePostEnrollmentFundingResp.WithdrawalInfo.SightlineInfo.EnrollmentStatus;

            if (enrollmentStatus != SightlineEnrollmentStatus.Enrolled)
            {
                _completionSource.TrySetCanceled();
                return;
            }

            Messaging.Send(this, MessageType.DepositSuccess);
            _completionSource.SetResult(sightlinePostEnrollmentFundingResp);
        }
    }
}
