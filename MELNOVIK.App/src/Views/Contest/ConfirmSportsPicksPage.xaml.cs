/*
 * Page whose constructor loads its compiled XAML layout, and whose CleanupPage method clears its
 * bindings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmSportsPicksPage : BaseContentPage, IPageLifetime
    {
        public ConfirmSportsPicksPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Setting BindingContext to null detaches the page's bindings from whatever object
            // they were bound to.
            BindingContext = null;
        }
    }
}
