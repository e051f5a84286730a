/*
 * Builds the entry details page from XAML on construction and satisfies IPageLifetime with an
 * empty cleanup hook.
 */
using MVVM.Mobile;
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using MELNOVIK.Utility;
using MELNOVIK.Model.BaseClasses;
using MELNOVIK.Utility.Log;

namespace MELNOVIK.Views.Contest
{
    public partial class EntryDetailsPage3 : ContentPage, IPageLifetime
    {


        public EntryDetailsPage3()
        {
            InitializeComponent();
        }        

        /// <summary>
        /// Has no body, so calling it changes nothing on the page.
        /// </summary>
        public void CleanupPage()
        {
        }
    }
}
