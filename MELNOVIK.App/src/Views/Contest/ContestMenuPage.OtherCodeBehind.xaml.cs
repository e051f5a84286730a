/*
 * Builds the contest menu UI from XAML on construction and leaves the IPageLifetime cleanup hook
 * empty, so calling it has no effect.
 */
using MVVM.Mobile;
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.Utility;
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Contest
{
    public partial class ContestMenuPage : ContentPage, IPageLifetime
    {
        public ContestMenuPage()
        {
            InitializeComponent();

        }
        

        public void CleanupPage()
        {
        }

           
    }
}
