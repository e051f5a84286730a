/*
 * Builds the XAML-defined contest results page on construction and implements IPageLifetime with a
 * cleanup hook that does nothing.
 */
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using MELNOVIK.Utility;
using MELNOVIK.Model.BaseClasses;
using MELNOVIK.Utility.Log;
using System.Runtime.CompilerServices;

namespace MELNOVIK.Views.Contest
{
    public partial class ContestResultsPage2 : ContentPage, IPageLifetime
    {

        public ContestResultsPage2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has no body, so calling it has no effect.
        /// </summary>
        public void CleanupPage()
        {
        }
     }
}
