/*
 * A content view with XAML compiled ahead of time. Its constructor only runs InitializeComponent
 * to build its layout.
 */
using MELNOVIK.Controls.FormTable;
using MELNOVIK.Model;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SportsBetView : ContentView
    {
        public SportsBetView()
        {
            InitializeComponent();
        }
    }
}
