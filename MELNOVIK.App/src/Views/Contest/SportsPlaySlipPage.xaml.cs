/*
 * Sets up a page whose list view groups its items by each Game's GroupContext, and drops its
 * binding context when cleaned up.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
    {
        public SportsPlaySlipPage()
        {
            InitializeComponent();
            // The list view calls the extractor on each item to get its group key.
            var descriptor = new DelegateGroupDescriptor { KeyExtractor = LeagueKeyExtractor };

            //add the group descriptor to the ListView's GroupDescriptors collection
            this.ListView.GroupDescriptors.Add(descriptor);
        }
        public void CleanupPage()
        {
            BindingContext = null;
        }
        private object LeagueKeyExtractor(object arg)
        {
            // Items that are not a Game become null here, so their key is null.
            Game item = arg as Game;
            return item?.GroupContext;
        }
    }
}
