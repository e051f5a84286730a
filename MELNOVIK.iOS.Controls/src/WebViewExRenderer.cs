using System.Collections.Generic;
using System.Linq;
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using System.Net;
using Foundation;

[assembly: ExportRenderer(typeof(WebViewEx), typeof(WebViewExRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class WebViewExRenderer : WkWebViewRenderer, IWebViewPostDelegate
    {
        /// <summary>
        /// Url-encodes each pair as key=value, joins the pairs with &amp;, and appends the result
        /// to url as its query, after "?" or, when url has a query already, "&amp;". For example,
        /// {a:"1 2", b:"x"} gives "?a=1+2&amp;b=x". An empty dictionary loads url unchanged, and a
        /// null one throws.
        /// </summary>
        public void PostUrl(string url, IDictionary<string, string> postData)
        {
            var query = string.Join("&", postData.Select(pair => $"{WebUtility.UrlEncode(pair.Key)}={WebUtility.UrlEncode(pair.Value)}"));
            this.LoadRequest(new NSUrlRequest(new NSUrl(query.Length == 0 ? url : url + (url.Contains("?") ? "&" : "?") + query)));
        }
    }
}
