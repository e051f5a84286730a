// A web view on screen: its address, then the page its Android web view shows (the text, and the links
// and buttons, numbered, a tap touching them as a finger would).
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DeviceStandIn
{
    public sealed partial class Screen
    {
        static void VisitWebView(WebView web, List<Node> nodes)
        {
            nodes.Add(TextNode("web: " + (web.Source is UrlWebViewSource u ? u.Url : web.Source is HtmlWebViewSource ? "(html)" : "")));
            if (!(Platform.GetRenderer(web) is WebViewRenderer renderer))
                return;
            var page = renderer.Control;
            foreach (var line in page.Lines)
                nodes.Add(TextNode(line));
            foreach (var touchable in page.Touchables) {
                var t = touchable;
                nodes.Add(Leaf(new Target { Label = t.Kind + " " + Quote(t.Text), IsEnabled = () => web.IsEnabled, Tap = t.Click }));
            }
        }
    }
}
