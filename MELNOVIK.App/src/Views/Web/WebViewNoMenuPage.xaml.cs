/*
 * Hosts a WebView driven by a VmWeb view model. When the binding context becomes a VmWeb, its
 * InitialUrl is loaded, and each completed navigation is passed back to it through OnNavigated.
 * CleanupPage removes both subscriptions and then clears the context.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Web;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewNoMenuPage : ContentPage, IPageLifetime
    {
        public WebViewNoMenuPage()
        {
            InitializeComponent();

            BindingContextChanged += Page_BindingContextChanged;
            WebView.Navigated += WebView_Navigated;
        }

        public void CleanupPage()
        {
            // Unsubscribing before the null assignment keeps that assignment from re-entering
            // Page_BindingContextChanged.
            BindingContextChanged -= Page_BindingContextChanged;
            WebView.Navigated -= WebView_Navigated;

            BindingContext = null;
        }

        private void Page_BindingContextChanged(object sender, System.EventArgs e)
        {
            if (BindingContext is VmWeb bc)
            {
                WebView.Source = bc.InitialUrl;
            }
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            if (BindingContext is VmWeb bc)
            {
                bc.OnNavigated(e);
            }
        }
    }
}
