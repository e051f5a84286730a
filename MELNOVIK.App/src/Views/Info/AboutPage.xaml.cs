/*
 * Code-behind for a compiled XAML page that builds its controls when constructed and drops its
 * binding context when cleanup is requested.
 */
using MELNOVIK.ViewModels;

using MELNOVIK.ViewModels.Info;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Info
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage, IPageLifetime
    {
        public AboutPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Nulling the context detaches every binding on this page from its previous view
            // model.
            this.BindingContext = null;
        }
    }
}
