using System;
using System.Globalization;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The logo of a card-deposit payment method, the same image files the deposit menu's styles
    /// show (visa.png, mastercard.png, paypal.png, paynearme.png); another value gives null.
    /// </summary>
    public class PaymentTypeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is PXPPaymentOptions option))
                return null;

            switch (option)
            {
                case PXPPaymentOptions.VisaCard: return ImageSource.FromFile("visa.png");
                case PXPPaymentOptions.MasterCard: return ImageSource.FromFile("mastercard.png");
                case PXPPaymentOptions.Paypal: return ImageSource.FromFile("paypal.png");
                case PXPPaymentOptions.PayNearMe: return ImageSource.FromFile("paynearme.png");
                default: return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
