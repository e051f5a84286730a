using System;
using System.Globalization;
using MELNOVIK.Model.Cashier;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Picks the control template of the cashier's result panel from the payment status: success for
    /// a completed or approved payment, failure for one that was refused, failed or reversed, and
    /// pending for one still being processed (or of unknown outcome).
    /// </summary>
    public class TptcStatusToTemplateConverter : BindableObject, IValueConverter
    {
        public ControlTemplate SuccessTemplate { get; set; }
        public ControlTemplate PendingTemplate { get; set; }
        public ControlTemplate FailureTemplate { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TptcTransStatus status))
                return PendingTemplate;

            switch (status)
            {
                case TptcTransStatus.Completed:
                case TptcTransStatus.Approved:
                case TptcTransStatus.Success:
                    return SuccessTemplate;
                case TptcTransStatus.Reversed:
                case TptcTransStatus.Fail:
                case TptcTransStatus.BlockedByPaymentScoring:
                case TptcTransStatus.Rejected:
                case TptcTransStatus.Cancelled:
                case TptcTransStatus.Error:
                case TptcTransStatus.PmtIsoError:
                case TptcTransStatus.PmtIsoTimeout:
                    return FailureTemplate;
                default:
                    return PendingTemplate;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
