/*
 * Builds the contest results menu from XAML on construction, and its IPageLifetime cleanup hook is
 * an empty method.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Contest
{
    public partial class ContestResultsMenuPage : ContentPage, IPageLifetime
    {
        public ContestResultsMenuPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
