/*
 * Builds a content page from compiled XAML, and its cleanup method, from the page lifetime
 * interface, detaches the page's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Models;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryDetailsPage2 : ContentPage, IPageLifetime
    {
        public EntryDetailsPage2()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Setting the binding context to null unhooks this page's bindings from whatever
            // object was bound.
            this.BindingContext = null;
        }
    }
}
