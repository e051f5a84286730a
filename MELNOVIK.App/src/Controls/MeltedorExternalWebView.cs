using MELNOVIK.ViewModels;


using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// Separate type from MeltedorWebView, so it carries none of its page events.
    /// </summary>
    public class MeltedorExternalWebView : WebView
    {
        public MeltedorExternalWebView()
        {
        }
    }
}
