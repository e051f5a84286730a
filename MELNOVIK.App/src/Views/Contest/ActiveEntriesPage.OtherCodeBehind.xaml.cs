/*
 * Builds the XAML-defined ActiveEntriesPage UI in its constructor and implements the IPageLifetime
 * cleanup hook as an empty method.
 */
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.ViewModels;
using Xamarin.Forms;

namespace MELNOVIK.Views.Contest
{
    public partial class ActiveEntriesPage : ContentPage, IPageLifetime
    {
        public ActiveEntriesPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
