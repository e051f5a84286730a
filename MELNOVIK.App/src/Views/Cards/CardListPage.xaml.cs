/*
 * Backs a XAML-compiled Xamarin.Forms page whose cleanup method detaches its binding context.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CardListPage : ContentPage, IPageLifetime {
        public CardListPage () {
            InitializeComponent ();
        }

        public void CleanupPage () {
            // Setting null drops the page's reference to whatever object it was bound to.
            BindingContext = null;
        }
    }
}
