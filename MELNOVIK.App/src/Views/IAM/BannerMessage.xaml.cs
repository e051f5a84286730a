/*
 * Reusable content view whose layout is defined in its XAML, compiled at build time.
 */
using MELNOVIK.ViewModels.IAM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.IAM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerMessage : ContentView
    {
        public BannerMessage()
        {
            // Builds the XAML-declared contents; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
