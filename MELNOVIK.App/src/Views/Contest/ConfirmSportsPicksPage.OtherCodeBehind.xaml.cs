/*
 * Builds the XAML-defined confirm-picks page in its constructor. The page derives from
 * BaseContentPage, and its IPageLifetime cleanup hook is empty.
 */
using MVVM.Mobile;
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using MELNOVIK.Utility;
using MELNOVIK.Model.BaseClasses;

namespace MELNOVIK.Views.Contest
{
    public partial class ConfirmSportsPicksPage : BaseContentPage, IPageLifetime
    {
        

        public ConfirmSportsPicksPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
