/*
 * A WebView subclass with an empty constructor and no added members.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class WebViewEx : WebView
    {
        public WebViewEx()
        {
        }
    }
}
