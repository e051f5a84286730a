/*
 * A Xamarin.Forms page loaded from compiled XAML whose cleanup step drops its binding context.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardPage : ContentPage, IPageLifetime
    {
        public CardPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Clearing the binding context detaches the page's bindings from the view model it
            // held.
            BindingContext = null;
        }
    }
}
