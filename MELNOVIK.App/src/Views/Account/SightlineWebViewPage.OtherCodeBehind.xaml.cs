/*
 * Runs the partner post-authentication flow inside a modal WebView. When the view model's
 * RequestPost arrives, an HTML form aimed at the post-authentication URL is loaded. Each finished
 * navigation is then matched against that URL's scheme, host and path. A page at the callback path
 * or at /redirectSite/post2point0 is queried through JavaScript for a JSON result, which becomes
 * Model.PostAuthenticationResult before CloseCommand runs, while parse failures save the raw text
 * and URL in Preferences. Landing on the host root, or tapping close, just closes.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MELNOVIK.Controls;
using MELNOVIK.Platform.Partners;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineWebViewPage : ModalPage, IPageLifetime
    {
        public SightlineWebViewPage()
        {
            InitializeComponent();
        }
        
        public void CleanupPage()
        {
            BindingContext = null;        
        }

        void Page_BindingContextChanged(object sender, EventArgs e)
        {
        }
        
        void Vm_RequestPost(object sender, RequestHttpPostArgs e)
        {
            // The navigation handlers are attached only here, so the URL matching in
            // WebView_Navigated starts once a post has been requested.
            WebView.Navigating += WebView_Navigating;
            WebView.Navigated += WebView_Navigated;
            // The form target comes from PartnerApisUrlProvider for the post-authentication
            // option, with an ("action", e.Action) pair passed in.
            var url = PartnerApisUrlProvider.CreateOzkUrl(
                OzkProviderOptions.PostAuthenticationUrl, true,
                ("action", e.Action));
            var html = HtmlFormMaker.MakeHtmlForm(url.ToString(),
                e.Parameters);
            // The WebView is given generated HTML, not a URL, built from the target and
            // e.Parameters.
            WebView.Source = new HtmlWebViewSource { Html = html };
        }

        void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            Debug.WriteLine($"Navigating: {e.Url}");
        }

        async void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            Debug.WriteLine($"Navigated: {e.Url}");

            var url = new Uri(e.Url);
            // Only Scheme, Host and LocalPath are compared below, so a different query string on
            // the callback URL still matches.
            var callbackUrl =
                PartnerApisUrlProvider.CreateOzkUrl(OzkProviderOptions
                        .PostAuthenticationUrl);

            if (String.Compare(url.Scheme, callbackUrl.Scheme) == 0 &&
                String.Compare(url.Host, callbackUrl.Host) == 0 &&
                String.Compare(url.LocalPath, callbackUrl.LocalPath) == 0)
            {
                // After a fixed 500 ms wait, the page's own getPostAuthenticationResult() script
                // supplies the result text.
                await Task.Delay(500); // allow time to load
                var result = await WebView.EvaluateJavaScriptAsync(@"getPostAuthenticationResult();");
                // A null or empty result does nothing, and the page stays open.
                if (!String.IsNullOrEmpty(result))
                {
                    try
                    {
                        var ozkResult = OzkResult.FromJson(result);
                        Model.PostAuthenticationResult = ozkResult;
                        if (Model?.CloseCommand?.CanExecute(null) ?? false)
                            Model?.CloseCommand?.Execute(null);
                    }
                    catch (Exception ex)
                    {
                        // The raw result and URL are kept for later inspection, and each failure
                        // overwrites the previous values under these two keys.
                        Preferences.Set("ozKeyVerificationFailed.Json", result);
                        Preferences.Set("ozKeyVerificationFailed.Url", url.ToString());
                        Debug.WriteLine($"Exception {ex}");
                    }
                }
            }
            else if (String.Compare(url.Scheme, callbackUrl.Scheme) == 0 && 
                     String.Compare(url.Host, callbackUrl.Host) == 0 && 
                     String.Compare(url.LocalPath, "/redirectSite/post2point0") == 0)
            {
                await Task.Delay(500); // allow time to load
                // Declared outside the try, so it is still null in the catch if the script call
                // itself failed.
                string result = null;
                try
                {
                    result = await WebView.EvaluateJavaScriptAsync(@"JSON.stringify(result_json.postAuthenticationResult);");
                    if (!String.IsNullOrEmpty(result))
                    {
                        // The text is HTML-decoded before parsing, so entity-encoded quotes such
                        // as &quot; become real JSON quotes.
                        var response = OzkResultSuccess.FromJson(
                            System.Net.WebUtility.HtmlDecode(result));
                        // Success depends only on a RedirectUrl being present, and a null response
                        // is also treated as a failure.
                        var success = response?.RedirectUrl != null;
                        if (success)
                        {
                            var redirectUrl = new Uri(response.RedirectUrl);
                            var commandLine = redirectUrl.Query;
                            // Uri.Query keeps its leading "?", and IndexOf gives 0 after this
                            // check, so only that character is removed.
                            if (commandLine.StartsWith("?"))
                            {
                                var q = commandLine.IndexOf("?", StringComparison.InvariantCulture);
                                if (q != -1)
                                {
                                    commandLine = commandLine.Substring(q + 1);
                                }
                            }
                            // Example: a query of "?a=1&b" becomes "a=1&b" and yields
                            // QueryArgs["a"]="1" and QueryArgs["b"]="". An empty query gives one
                            // empty key with an empty value, and values are not URL-decoded.
                            var parameters = commandLine.Split('&');
                            foreach (var parameter in parameters)
                            {
                                var parts = parameter.Split('=');
                                var key = parts[0].Trim();
                                // Only the text between the first and second '=' is kept, so
                                // "a=1=2" yields "1".
                                var val = parts.Length == 1
                                    ? String.Empty
                                    : parts[1].Trim();
                                response.QueryArgs[key] = val;
                            }

                            Model.PostAuthenticationResult =
                                new OzkResultSuccessWrapper
                                {
                                    Result = "SUCCESS",
                                    Data = response
                                };
                            if (Model?.CloseCommand?.CanExecute(null) ?? false)
                                Model?.CloseCommand?.Execute(null);
                        }
                        else
                        {
                            // The failure result is stored first, and the throw then sends control
                            // to the catch, which records the raw JSON and URL without closing the
                            // page.
                            var failedResponse = OzkResultFailed.FromJson(System.Net.WebUtility.HtmlDecode(result));
                            Model.PostAuthenticationResult =
                                new OzkResultFailedWrapper
                                {
                                    Result = "FAIL",
                                    Data = failedResponse
                                };
                            // fall through to exception handling, allow for close.
                            throw new ApplicationException(
                                $"Deserialized to {OzkResult.Kind.Failed}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Preferences.Set("ozKeyVerificationFailed.Json", result);
                    Preferences.Set("ozKeyVerificationFailed.Url", url.ToString());
                    Debug.WriteLine($"Exception {ex}");
                }
            }
            else if (String.Compare(url.Scheme, callbackUrl.Scheme) == 0 &&
                      String.Compare(url.Host, callbackUrl.Host) == 0 &&
                      String.Compare(url.LocalPath, "/") == 0)
            {
                // The host's root path closes the page without setting any result.
                if ((Model?.CloseCommand?.CanExecute(null) ?? false))
                    Model?.CloseCommand?.Execute(null);
            }
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The close tap uses the same guard, so nothing runs when the Model or command is null
            // or cannot execute.
            if ((Model?.CloseCommand?.CanExecute(null) ?? false))
                Model?.CloseCommand?.Execute(null);
        }
    }
}
