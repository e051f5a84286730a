/*
 * Page whose code-behind loads its XAML layout, then calls TopSpacer.UpdateSize every time the
 * page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();

            Appearing += (s, e) => TopSpacer.UpdateSize();
        }
    }
}
