/*
 * Code-behind for the compiled XAML menu page; its menu item tap handler is wired but has no body.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();
        }
        void MenuItem_Tapped(object s, System.EventArgs e) {

        }
        }
    }
