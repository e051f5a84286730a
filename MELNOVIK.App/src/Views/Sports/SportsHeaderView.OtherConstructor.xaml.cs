/*
 * Code-behind for the compiled XAML sports header view; it only builds its components.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsHeaderView : ContentView
    {
        public SportsHeaderView()
        {
            InitializeComponent();
        }
    }
}
