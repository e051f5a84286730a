/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsHeaderView : ContentView
    {
        public SportsHeaderView()
        {
            // Builds the XAML-declared children; they exist only after this call.
            InitializeComponent();
        }
    }
}
