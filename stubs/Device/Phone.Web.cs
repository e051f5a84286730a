// The phone and web pages: a web page that the command brought up, with nothing loading, waits for the user as a
// dialog does, so the app's async work that awaits what the user does on it does not keep the phone settling.
using AWebView = Android.Webkit.WebView;

namespace DeviceStandIn
{
    public sealed partial class Phone
    {
        int webPagesBefore;

        bool WebPageWaits() => AWebView.PagesShown > webPagesBefore && AWebView.Loading == 0;
    }
}
