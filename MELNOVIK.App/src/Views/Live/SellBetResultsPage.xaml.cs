/*
 * Compiled XAML page that builds its layout on construction and releases its binding context on
 * cleanup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalaSoft.MvvmLight.Messaging;

using MELNOVIK.ViewModels;


namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellBetResultsPage : ContentPage, IPageLifetime
    {
        public SellBetResultsPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Drops the page's reference to its bound object.
            BindingContext = null;
        }
    }
}
