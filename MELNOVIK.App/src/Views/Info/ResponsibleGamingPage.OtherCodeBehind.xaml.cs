/*
 * Builds the responsible gaming page from XAML on construction and implements IPageLifetime with a
 * cleanup hook that does nothing when called.
 */
using MVVM.Mobile;
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.ViewModels;
using MELNOVIK.Utility;
using Xamarin.Forms;
using MELNOVIK.Model.BaseClasses;

namespace MELNOVIK.Views.Info
{
    public partial class ResponsibleGamingPage : ContentPage, IPageLifetime
    {
        public ResponsibleGamingPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
