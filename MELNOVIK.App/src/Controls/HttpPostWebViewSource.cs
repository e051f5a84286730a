using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// A web view source that loads Url by posting PostData to it as a form. A renderer that can
    /// post (IWebViewPostDelegate) is asked to; any other renderer loads a page holding the form,
    /// which submits itself.
    /// </summary>
    public class HttpPostWebViewSource : WebViewSource
    {
        public static readonly BindableProperty UrlProperty =
            BindableProperty.Create(nameof(Url), typeof(string), typeof(HttpPostWebViewSource), default(string),
                propertyChanged: (bindable, oldValue, newValue) => ((HttpPostWebViewSource)bindable).OnSourceChanged());

        public static readonly BindableProperty PostDataProperty =
            BindableProperty.Create(nameof(PostData), typeof(IDictionary<string, string>), typeof(HttpPostWebViewSource), null,
                propertyChanged: (bindable, oldValue, newValue) => ((HttpPostWebViewSource)bindable).OnSourceChanged());

        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        public IDictionary<string, string> PostData
        {
            get { return (IDictionary<string, string>)GetValue(PostDataProperty); }
            set { SetValue(PostDataProperty, value); }
        }

        public override void Load(IWebViewDelegate renderer)
        {
            var postData = PostData ?? new Dictionary<string, string>();

            if (renderer is IWebViewPostDelegate postDelegate)
            {
                postDelegate.PostUrl(Url, postData);
                return;
            }

            renderer.LoadHtml(MakeHtmlForm(Url, postData), Url);
        }

        /// <summary>
        /// A page with one hidden field per pair that posts itself to url as soon as it loads.
        /// </summary>
        private static string MakeHtmlForm(string url, IDictionary<string, string> postData)
        {
            var fields = string.Concat(postData.Select(pair =>
                $"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(pair.Key)}\" value=\"{WebUtility.HtmlEncode(pair.Value)}\" />"));

            return "<html><body onload=\"document.forms[0].submit()\">" +
                   $"<form method=\"post\" action=\"{WebUtility.HtmlEncode(url)}\">{fields}</form>" +
                   "</body></html>";
        }
    }
}
