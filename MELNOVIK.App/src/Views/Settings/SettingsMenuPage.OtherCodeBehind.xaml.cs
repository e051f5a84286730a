/*
 * ContentPage code-behind that builds its compiled XAML layout in the constructor and implements
 * IPageLifetime with an empty CleanupPage, so page cleanup has no effect here.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using MELNOVIK.ServiceModel;
using MELNOVIK.Framework;
using MELNOVIK.Forms;
using MELNOVIK.Geoloc;
using MELNOVIK.ServiceModel.BO;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsMenuPage : ContentPage, IPageLifetime
    {

        public SettingsMenuPage ()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
