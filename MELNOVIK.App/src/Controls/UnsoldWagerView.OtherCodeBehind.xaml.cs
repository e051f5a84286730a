/*
 * A content view with compiled XAML. Its constructor only calls InitializeComponent, and the class
 * adds no behavior of its own in code.
 */
using MELNOVIK.ApiServices;
using MELNOVIK.Controls.FormTable;
using MELNOVIK.Model;
using EVROLIN.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class UnsoldWagerView : ContentView
    {
        public UnsoldWagerView()
        {
            InitializeComponent();
        }
    }
}
