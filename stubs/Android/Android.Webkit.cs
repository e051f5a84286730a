// Stand-in for the Android SDK's Android.Webkit namespace (WebView, WebViewClient) (no Android SDK can be had here).
// The web view loads pages over HTTP(S) (trusting the system's certificates), follows redirects and keeps its
// history, and tells its client as Android's does: ShouldOverrideUrlLoading for a navigation the page starts with a
// GET (a link, a form, a redirect), then OnPageStarted and, once the page is loaded, OnPageFinished; each callback
// comes from the main looper after the call that started it. Nothing is drawn: the page is parsed (AngleSharp) and
// what a user reads and touches on it (Lines, and Touchables: links and buttons) is there for the device to show,
// a touch navigating as on the phone. Scripts do not run, except the one that pages which post themselves use: a
// body whose onload submits a form (document.forms[N].submit()) submits it once the page has loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        /// <summary>True takes the navigation over: the web view does not load it.</summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageStarted(WebView view, string url) { }

        public virtual void OnPageFinished(WebView view, string url) { }
    }

    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : ViewGroup
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        readonly List<string> history = new List<string>();
        WebViewClient client = new WebViewClient();
        int navigation;

        public WebView(Context context) : base(context) { }

        public string Url => history.Count == 0 ? null : history[history.Count - 1];

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();

        public virtual void LoadUrl(string url) => Navigate(new HttpRequestMessage(HttpMethod.Get, url), false);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
            => LoadData(++navigation, historyUrl ?? "about:blank", baseUrl, data);

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            if (!CanGoBack())
                return;
            history.RemoveAt(history.Count - 1);
            var url = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            LoadUrl(url);
        }

        public void StopLoading() => navigation++;

        // ---- what is on screen (the device reads it)

        public sealed class Touchable
        {
            internal Touchable(string kind, string text, Action click) { Kind = kind; Text = text; Click = click; }

            /// <summary>"link" or "button".</summary>
            public string Kind { get; }
            public string Text { get; }
            /// <summary>A touch: the link is followed, the button's form submitted.</summary>
            public Action Click { get; }
        }

        public IReadOnlyList<string> Lines { get; private set; } = Array.Empty<string>();
        public IReadOnlyList<Touchable> Touchables { get; private set; } = Array.Empty<Touchable>();

        /// <summary>How many loads are under way in all web views, and how many pages they have shown (the device
        /// takes a page shown, with nothing loading, as the user's turn).</summary>
        public static int Loading { get; private set; }
        public static int PagesShown { get; private set; }

        // ---- loading

        /// <summary>Loads the request; byPage: the page started it (a link, a form, a redirect), so a GET is first
        /// offered to the client.</summary>
        async void Navigate(HttpRequestMessage request, bool byPage)
        {
            int id = ++navigation;
            Loading++;
            try {
                await Task.Yield();
                while (id == navigation) {
                    var url = request.RequestUri.ToString();
                    if (byPage && request.Method == HttpMethod.Get && client.ShouldOverrideUrlLoading(this, url) || id != navigation)
                        return;
                    client.OnPageStarted(this, url);
                    if (id != navigation)
                        return;
                    string html;
                    try {
                        if (request.RequestUri.Scheme != Uri.UriSchemeHttps && request.RequestUri.Scheme != Uri.UriSchemeHttp)
                            throw new HttpRequestException("net::ERR_UNKNOWN_URL_SCHEME");
                        var response = await http.SendAsync(request);
                        if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && response.Headers.Location != null) {
                            request = new HttpRequestMessage(HttpMethod.Get, new Uri(request.RequestUri, response.Headers.Location));
                            byPage = true;
                            continue;
                        }
                        html = await response.Content.ReadAsStringAsync();
                    } catch (HttpRequestException e) {
                        html = "<html><head><title>Webpage not available</title></head><body><p>The webpage at " + WebUtility.HtmlEncode(url)
                            + " could not be loaded because:</p><p>" + WebUtility.HtmlEncode(e.Message) + "</p></body></html>";
                    }
                    await Show(id, url, url, html);
                    return;
                }
            } finally {
                Loading--;
            }
        }

        async void LoadData(int id, string url, string baseUrl, string html)
        {
            Loading++;
            try {
                await Task.Yield();
                if (id != navigation)
                    return;
                client.OnPageStarted(this, url);
                await Show(id, url, baseUrl, html);
            } finally {
                Loading--;
            }
        }

        async Task Show(int id, string url, string baseUrl, string html)
        {
            var document = await BrowsingContext.New(Configuration.Default).OpenAsync(r => r.Content(html).Address(baseUrl ?? "about:blank"));
            if (id != navigation)
                return;
            history.Add(url);
            Read(document);
            client.OnPageFinished(this, url);
            PagesShown++;
            var onload = Regex.Match(document.Body?.GetAttribute("onload") ?? "", @"document\.forms\[(\d+)\]\.submit\(\)");
            if (id == navigation && onload.Success && int.Parse(onload.Groups[1].Value) < document.Forms.Length)
                Submit(document.Forms[int.Parse(onload.Groups[1].Value)], null);
        }

        void Submit(IHtmlFormElement form, IHtmlElement button)
        {
            var submission = form.GetSubmission(button);
            var request = new HttpRequestMessage(new HttpMethod(submission.Method.ToString().ToUpperInvariant()), submission.Target.Href);
            if (submission.Body != null && submission.Body.Length > 0) {
                request.Content = new StreamContent(submission.Body);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", submission.MimeType);
            }
            Navigate(request, true);
        }

        /// <summary>The text in reading order (a line per block) and the links and buttons.</summary>
        void Read(IDocument document)
        {
            var lines = new List<string>();
            var touchables = new List<Touchable>();
            var line = new StringBuilder();
            void Flush()
            {
                var text = Regex.Replace(line.ToString(), @"\s+", " ").Trim();
                if (text.Length > 0)
                    lines.Add(text);
                line.Clear();
            }
            void Walk(INode node)
            {
                foreach (var child in node.ChildNodes) {
                    if (child is IText text) {
                        line.Append(text.Data);
                    } else if (child is IHtmlAnchorElement a && a.HasAttribute("href")) {
                        Flush();
                        var href = a.Href;
                        touchables.Add(new Touchable("link", a.TextContent.Trim(), () => Navigate(new HttpRequestMessage(HttpMethod.Get, href), true)));
                    } else if (child is IHtmlButtonElement b && b.Form != null || child is IHtmlInputElement i && i.Type == "submit" && i.Form != null) {
                        Flush();
                        var button = (IHtmlElement)child;
                        var form = (child as IHtmlButtonElement)?.Form ?? ((IHtmlInputElement)child).Form;
                        touchables.Add(new Touchable("button", (child as IHtmlInputElement)?.Value ?? child.TextContent.Trim(), () => Submit(form, button)));
                    } else if (child is IElement e && e.LocalName is not ("script" or "style" or "head" or "input")) {
                        bool block = e.LocalName is "p" or "div" or "br" or "li" or "tr" or "form" or "table" or "ul" or "ol" or "section" or "dt" or "dd"
                            || e.LocalName.Length == 2 && e.LocalName[0] == 'h' && char.IsDigit(e.LocalName[1]);
                        if (block)
                            Flush();
                        Walk(e);
                        if (block)
                            Flush();
                    }
                }
            }
            if (document.Body != null)
                Walk(document.Body);
            Flush();
            Lines = lines;
            Touchables = touchables;
        }
    }
}
