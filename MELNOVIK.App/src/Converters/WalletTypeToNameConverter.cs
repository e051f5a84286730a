using System;
using System.Globalization;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Wallet name from the same string keys VmMasterWalletTransfer uses. Without a registered
    /// StringService the key itself is shown, as StringService does for a missing key.
    /// </summary>
    public class WalletTypeToNameConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is WalletType walletType))
                return null;

            var key = walletType == WalletType.MELNOVIK
                ? "MastWalletXfer.MelnovikWalletName"
                : "MastWalletXfer.MasterWalletName";

            return SimpleIoc.Default.IsRegistered<StringService>()
                ? SimpleIoc.Default.GetInstance<StringService>()[key]
                : key;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
