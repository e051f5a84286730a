// Stand-in for the Android SDK's Android.Webkit namespace (WebView and its history) (no Android SDK can be had
// here). Nothing is fetched or shown; the view keeps the list of the URLs it was sent to.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : ViewGroup
    {
        readonly List<string> history = new List<string>();

        public WebView(Context context) : base(context) { }

        public string Url => history.Count == 0 ? null : history[history.Count - 1];

        public virtual void LoadUrl(string url) => history.Add(url);

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            if (CanGoBack())
                history.RemoveAt(history.Count - 1);
        }
    }
}
