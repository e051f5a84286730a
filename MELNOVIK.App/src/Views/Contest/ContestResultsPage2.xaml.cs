/*
 * Code-behind for a compiled XAML page: the constructor builds its UI, and CleanupPage, from
 * IPageLifetime, clears its binding context.
 */
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using MELNOVIK.ViewModels;
using MELNOVIK.ServiceModel;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContestResultsPage2 : ContentPage, IPageLifetime
    {

        public ContestResultsPage2()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Setting the context to null detaches the page's bindings from their view model.
            BindingContext = null;
        }
    }
}
