using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    /// <summary>
    /// A page to display the results of submitting a full entry to a Sports Picks event (booking a Sports Picks event).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitSportsPicksResultPage : ContentPage, ViewModels.IPageLifetime
    {
        public SubmitSportsPicksResultPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Clearing the binding context detaches every binding, so this page stops holding a
            // reference to its view model.
            BindingContext = null;
        }
    }
}
