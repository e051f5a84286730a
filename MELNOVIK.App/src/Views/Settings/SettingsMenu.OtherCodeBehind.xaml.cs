/*
 * ContentView code-behind with no logic of its own: the constructor just calls InitializeComponent
 * to build the view from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using MELNOVIK.ServiceModel;
using MELNOVIK.Framework;
using MELNOVIK.Geoloc;
using MELNOVIK.ServiceModel.BO;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsMenu : ContentView
    {
        public SettingsMenu ()
        {
            InitializeComponent();
        }
    }
}
