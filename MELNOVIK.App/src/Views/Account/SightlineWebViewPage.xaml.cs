/*
 * Shows a web view whose content is driven by the bound view model. When a context implementing
 * IVmWebview is set, its RequestHttpPost event loads either a plain URL or a URL with POST data
 * and reveals the web view, which starts hidden. Navigation events go to the view model, and after
 * each completed navigation the back control's visibility is set from keywords in the URL.
 * Creating the page sets the app-wide Android soft-input mode to Resize, so CleanupPage must run
 * afterwards to restore Pan and detach the handlers.
 */
using System;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using AndroidApplication = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application;

namespace MELNOVIK.Views.Account
{
    /// <summary>
    /// Logic of the Sightline WebView page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineWebViewPage : IPageLifetime
    {
        public SightlineWebViewPage()
        {
            InitializeComponent();

            BindingContextChanged += Page_BindingContextChanged;

            WebView.Navigating += WebView_Navigating;
            WebView.Navigated += WebView_Navigated;
            // Sized to the full pixel height of the screen.
            WebView.HeightRequest = Device.Info.PixelScreenSize.Height;
            WebView.IsVisible = false;

            // A 30-unit footer only on iOS devices that report IsIphoneXDevice; every other case
            // gets 0.
            FooterBar.HeightRequest = Device.RuntimePlatform == Device.iOS
                ? DependencyService.Get<MELNOVIK.Controls.IDeviceInfo>().IsIphoneXDevice() ? 30 : 0
                : 0;
            // This setting applies to the whole application, not just this page.
            AndroidApplication.SetWindowSoftInputModeAdjust(Xamarin.Forms.Application.Current, WindowSoftInputModeAdjust.Resize);

            NavigationPage navpage = new NavigationPage();
        }

        public void CleanupPage()
        {
            // Important! Reset keyboard handling for entire app.
            AndroidApplication.SetWindowSoftInputModeAdjust(Xamarin.Forms.Application.Current, WindowSoftInputModeAdjust.Pan);

            // Must detach before BindingContext is cleared below, since after that the cast yields
            // null and the subscription could no longer be removed.
            var vm = BindingContext as IVmWebview;

            if (vm != null)
            {
                vm.RequestHttpPost -= Vm_RequestPost;
            }

            BindingContextChanged -= Page_BindingContextChanged;

            WebView.Navigating -= WebView_Navigating;
            WebView.Navigated -= WebView_Navigated;

            this.BindingContext = null;
        }

        private async void Page_BindingContextChanged(object sender, EventArgs e)
        {
            var vm = this.BindingContext as IVmWebview;

            if (vm != null)
            {
                vm.RequestHttpPost += Vm_RequestPost;
            }
        }

        /// <summary>
        /// With PostData the page uses HttpPostWebViewSource; without it, the URL string alone
        /// becomes the source.
        /// </summary>
        private void Vm_RequestPost(object sender, RequestHttpPostArgs e)
        {
            if (e.PostData != null)
            {
                WebView.Source = new HttpPostWebViewSource
                {
                    Url = e.Url,
                    PostData = e.PostData
                };
            }
            else
            {
                WebView.Source = e.Url;
            }

            WebView.IsVisible = true;
        }

        private void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            var vm = BindingContext as IVmWebview;

            if (vm != null)
            {
                vm.OnNavigating(e);
            }
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var vm = BindingContext as IVmWebview;

            if (vm != null)
            {
                vm.OnNavigationCompleted(e);
                // Lowercasing makes the keyword test case-insensitive, e.g. ".../Contact" contains
                // "contact", so the back control is shown.
                var url = e.Url.ToLower();

                if (url.Contains("map") ||
                    url.Contains("slideshow") ||
                    url.Contains("privacy") ||
                    url.Contains("tos") ||
                    url.Contains("home") ||
                    url.Contains("contact") ||
                    url.Contains("legal") ||
                    url.Contains("worldwide"))
                {
                    backButtonCtrl.IsVisible = true;
                }
                else
                {
                    backButtonCtrl.IsVisible = false;
                }
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The control is hidden before going back; the following Navigated event sets its
            // visibility again for the page reached.
            if (WebView.CanGoBack)
            {
                backButtonCtrl.IsVisible = false;

                WebView.GoBack();
            }
        }
    }
}
