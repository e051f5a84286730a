// Stand-in for Xamarin.Forms' Android WebViewRenderer (Xamarin.Forms.Platform.Android.dll): it joins a Xamarin.Forms
// WebView to an Android web view (the stand-in's, Android.Webkit.cs). The element's source loads through it (a URL,
// or HTML with its base URL); each navigation is first sent to the element as Navigating, which the app may cancel,
// once (whether the app's load, the page's link or form, or a redirect started it), and a loaded page as Navigated,
// with the element's Source then naming the page's URL; GoBack and CanGoBack follow the web view's history.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AWebView = global::Android.Webkit.WebView;
using AWebViewClient = global::Android.Webkit.WebViewClient;

namespace Xamarin.Forms.Platform.Android
{
    public class WebViewRenderer : IVisualElementRenderer, IWebViewDelegate
    {
        static readonly ConditionalWeakTable<WebView, WebViewRenderer> renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        readonly WebView element;
        WebNavigationEvent navigationEvent = WebNavigationEvent.NewPage;
        string urlAsked;
        bool ignoreSourceChanges;

        WebViewRenderer(WebView element)
        {
            this.element = element;
            Control = new AWebView(Forms.Context);
            Control.SetWebViewClient(new Client(this));
            element.PropertyChanged += OnElementPropertyChanged;
            ((IWebViewController)element).GoBackRequested += (s, e) => {
                navigationEvent = WebNavigationEvent.Back;
                Control.GoBack();
            };
            Load();
        }

        /// <summary>The renderer of a web view, made when it first comes on screen.</summary>
        public static WebViewRenderer Of(WebView element) => renderers.GetValue(element, e => new WebViewRenderer(e));

        internal static WebViewRenderer Find(WebView element) => renderers.TryGetValue(element, out var r) ? r : null;

        public AWebView Control { get; }

        public VisualElement Element => element;

        public global::Android.Views.View View => Control;

        void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == WebView.SourceProperty.PropertyName && !ignoreSourceChanges)
                Load();
        }

        void Load()
        {
            navigationEvent = WebNavigationEvent.NewPage;
            element.Source?.Load(this);
        }

        public void LoadUrl(string url)
        {
            if (!SendNavigating(url))
                Control.LoadUrl(url);
        }

        public void LoadHtml(string html, string baseUrl) => Control.LoadDataWithBaseURL(baseUrl, html, "text/html", "UTF-8", null);

        /// <summary>Sends Navigating; true when the app cancelled the navigation.</summary>
        bool SendNavigating(string url)
        {
            var args = new WebNavigatingEventArgs(navigationEvent, new UrlWebViewSource { Url = url }, url);
            ((IWebViewController)element).SendNavigating(args);
            urlAsked = args.Cancel ? null : url;
            return args.Cancel;
        }

        sealed class Client : AWebViewClient
        {
            readonly WebViewRenderer renderer;

            public Client(WebViewRenderer renderer) { this.renderer = renderer; }

            public override bool ShouldOverrideUrlLoading(AWebView view, string url) => renderer.SendNavigating(url);

            public override void OnPageStarted(AWebView view, string url)
            {
                if (url != renderer.urlAsked && renderer.SendNavigating(url))
                    view.StopLoading();
                renderer.urlAsked = null;
            }

            public override void OnPageFinished(AWebView view, string url)
            {
                var source = new UrlWebViewSource { Url = url };
                renderer.ignoreSourceChanges = true;
                ((IElementController)renderer.element).SetValueFromRenderer(WebView.SourceProperty, source);
                renderer.ignoreSourceChanges = false;
                var controller = (IWebViewController)renderer.element;
                controller.CanGoBack = view.CanGoBack();
                controller.SendNavigated(new WebNavigatedEventArgs(renderer.navigationEvent, source, url, WebNavigationResult.Success));
                renderer.navigationEvent = WebNavigationEvent.NewPage;
            }
        }
    }
}
