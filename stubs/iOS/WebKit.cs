// Stand-in for Xamarin.iOS's WebKit namespace as far as the app's renderers use it: a web view that takes a request
// (its URL becomes the view's URL; nothing is fetched or shown).
using CoreGraphics;
using Foundation;

namespace WebKit
{
    public class WKWebViewConfiguration : NSObject
    {
    }

    public class WKNavigation : NSObject
    {
    }

    public class WKWebView : UIKit.UIView
    {
        public WKWebView(CGRect frame, WKWebViewConfiguration configuration) : base(frame) { Configuration = configuration; }

        public WKWebViewConfiguration Configuration { get; }

        public NSUrl Url { get; private set; }

        public WKNavigation LoadRequest(NSUrlRequest request)
        {
            Url = request.Url;
            return new WKNavigation();
        }
    }
}
