/*
 * Content page built from compiled XAML; its CleanupPage, from the page-lifetime interface, clears
 * the binding context.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActiveEntriesPage : ContentPage, IPageLifetime
    {
        public ActiveEntriesPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Setting this to null detaches the bindings, so the page no longer reflects the view
            // model.
            this.BindingContext = null;
        }
    }
}
