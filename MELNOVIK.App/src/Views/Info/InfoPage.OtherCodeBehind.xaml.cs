/*
 * Builds the XAML-defined info page in its constructor and implements the IPageLifetime cleanup
 * hook as an empty method.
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
    public partial class InfoPage : ContentPage, IPageLifetime
    {
        public InfoPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
