/*
 * Code-behind for a XAML-compiled modal page that builds its markup on construction and releases
 * its binding context when the page is cleaned up.
 */
using MELNOVIK.Converters;
using MELNOVIK.Geolocation;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditLocationPrefPage : Controls.ModalPage, IPageLifetime
    {
        public EditLocationPrefPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Setting the context to null detaches every binding on the page from its former
            // source object.
            this.BindingContext = null;
        }
    }
}
