/*
 * Hosts a WebView bound to a VmWeb. When the binding context becomes a VmWeb, its InitialUrl is
 * loaded, and each completed navigation is reported back through OnNavigated. CleanupPage removes
 * both handlers before clearing the context, so setting it to null doesn't re-run the load logic.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Web;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Web
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage, IPageLifetime
    {
        public WebViewPage()
        {
            InitializeComponent();

            BindingContextChanged += Page_BindingContextChanged;
            WebView.Navigated += WebView_Navigated;
        }

        public void CleanupPage()
        {
            BindingContextChanged -= Page_BindingContextChanged;
            WebView.Navigated -= WebView_Navigated;

            BindingContext = null;
        }

        private void Page_BindingContextChanged(object sender, System.EventArgs e)
        {
            if (BindingContext is VmWeb bc)
            {
                // This is a substring match, so "doc.pdf?v=2" also qualifies; other platforms and
                // other URLs load the address unchanged.
                if (Device.RuntimePlatform == Device.Android && bc.InitialUrl.Contains(".pdf"))
                {
                    // Escaping keeps the original URL's slashes, "?" and "&" inside the viewer's
                    // url parameter.
                    WebView.Source = "https://drive.google.com/viewerng/viewer?embedded=true&url=" + System.Uri.EscapeDataString(bc.InitialUrl);
                }
                else
                {
                    WebView.Source = bc.InitialUrl;
                }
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
