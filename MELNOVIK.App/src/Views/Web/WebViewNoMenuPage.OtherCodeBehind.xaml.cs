/*
 * Web page with no menu that mirrors a WebViewPageViewModel into its WebView. After the binding
 * context is set, each UrlSource change either wraps a URL in a full-screen iframe on a dark HTML
 * page or assigns the source directly. After every navigation, the page runs logout follow-up,
 * sends PDF addresses to an online document viewer, or reapplies the view model's HTML when the
 * loaded address contains duckduckgo. The subscription must be in place before UrlSource changes,
 * or those changes never reach the WebView.
 */
using System;
using System.Diagnostics;
using System.Net;
using MELNOVIK.ApiServiceClient;
using MELNOVIK.Model.Core.Exceptions;
using MELNOVIK.ViewModels;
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
        }

        public void CleanupPage()
        {
        }

        void Page_BindingContextChanged(object sender, EventArgs e)
        {
            // The context must be a WebViewPageViewModel; each binding context change attaches one
            // more PropertyChanged handler to it.
            var vm = (WebViewPageViewModel) BindingContext;
            vm.PropertyChanged += delegate(object o, System.ComponentModel.PropertyChangedEventArgs args) {
                if (args.PropertyName == "UrlSource") {
                    if (vm.SourceType == WebViewSource.Url) {
                        // The iframe fills the whole viewport with no border over a dark
                        // background, and GetFullUrlSource supplies its src.
                        var html = string.Format(@"<html><head></head><body style=""background-color:#212121;""><iframe style=""position:absolute; top:0; bottom:0; left:0; right:0; width:100%; height:100%; border: 0;"" src={0}></iframe></body></html>", vm.GetFullUrlSource());
                        webView.Source = new HtmlWebViewSource {
                            BaseUrl = "https://duckduckgo.com/",
                            Html = html
                        };
                    } else
                        webView.Source = vm.UrlSource;
                }
            };                            
        }

        private void WebView_Navigated (object sender, WebNavigatedEventArgs e)
        {
            var vm = (WebViewPageViewModel) BindingContext;
            // Logout comes first: while IsLogout is set, any navigation only triggers PostLogout,
            // and IsLoading is left unchanged.
            if (vm.IsLogout) {
                vm.PostLogout();
            } else if (e.Url.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase)) {
                vm.IsLoading = false;

                Uri uri;
                Debug.WriteLine("@pdf Url=" + e.Url);
                // For a data: address, the name is taken from after "filename=" (9 characters,
                // case-insensitive) up to the next ';'; a data: URL holding
                // filename=report.pdf;base64 yields report.pdf.
                if (e.Url.StartsWith("data:", StringComparison.InvariantCultureIgnoreCase)) {
                    var url = e.Url;
                    int i = -1;

                    if ((i = url.IndexOf("filename=", StringComparison.InvariantCultureIgnoreCase)) != -1) {
                        url = e.Url.Substring (i + 9);
                    }
                    if ((i = url.IndexOf(';')) != -1)
                        url = url.Substring (0, i);
                    // The extracted name is URL-encoded first, so characters such as spaces become
                    // form-encoded before the Uri is built.
                    uri = new Uri(WebUtility.UrlEncode (url), UriKind.RelativeOrAbsolute);
                }
                else
                    uri = new Uri(e.Url);

                // The PDF address is escaped and passed as the url query parameter of the Google
                // Docs viewer, which then loads in this same WebView.
                var safeUrl = "https://docs.google.com/viewerng/viewer?url=" + Uri.EscapeUriString(uri.ToString());
                Debug.WriteLine("@safeUrl=" + safeUrl);
                webView.Source = safeUrl;
            } else {
                // Every other navigation ends loading; for URL sources, an address containing
                // duckduckgo gets the view model's Html wrapped in the dark body.
                vm.IsLoading = false;
                if (vm.SourceType == WebViewSource.Url) {
                    if (e.Url.Contains("duckduckgo")) {
                        var html = @"<html><head></head><body style=""background-color:#212121;"">" + vm.UrlSource.Html + @"</body></html>";
                        var current = webView.Source as HtmlWebViewSource;
                        // Skipping an identical source avoids a reload, which would fire Navigated
                        // again and repeat this branch.
                        if (current == null || current.Html != html)
                            webView.Source = new HtmlWebViewSource {
                                BaseUrl = "https://duckduckgo.com/",
                                Html = html
                            };
                    }
                }
            }
        }
    }
}
