/*
 * Renders as a full-bleed page whose top strip stands in for the status bar, sized per platform
 * and device, and routes the hardware back button to a cancelable view model when one is bound.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicEnvironment : ContentPage
    {
        public DynamicEnvironment()
        {
            InitializeComponent();

            // With the safe area off, content runs under the status bar, so the PseudoStatusBar
            // height supplies that spacing instead.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<iOS>(), false);

            if (Device.RuntimePlatform == Device.iOS)
            {
                // iPhone X class devices get header 30 and footer 34; other iOS devices get 20 and
                // 0.
                updateValuesForHeaderAndFooter(
                    DependencyService.Get<IDeviceInfo>().IsIphoneXDevice() ? 30 : 20,
                    DependencyService.Get<IDeviceInfo>().IsIphoneXDevice() ? 34 : 0);
            }
            else
            {
                updateValuesForHeaderAndFooter(0, 0);
            }
        }

        public void updateValuesForHeaderAndFooter(double headerValue, double footerValue)
        {
            this.PseudoStatusBar.HeightRequest = headerValue;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true after Cancel stops the default back navigation; without an
            // ICancelable context, the base behavior applies.
            if (this.BindingContext is ICancelable cancelable)
            {
                cancelable.Cancel();
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }
}
