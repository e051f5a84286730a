using System;
using Xamarin.Forms;

namespace MELNOVIK.Views {
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MainPage : Xamarin.Forms.MasterDetailPage {
            
        public MainPage() {
            InitializeComponent();

            BindingContextChanged += MainPage_BindingContextChanged;

            Master = Services.ViewFactory.CreatePage("MenuPage"); // set menu page as the master page

            Services.NavigationService2  pageService = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<Services.NavigationService2>();
            
            // Both resource keys must exist and hold Color values, or the constructor throws.
            var navigationPage = new NavigationPage(GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<PELNEREN.MVVM.INavigationService<Services.ViewKey>>().CreatePageInstance(Services.ViewKey.Landing))
            {
                BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                BarTextColor = (Color)Application.Current.Resources["ColorPrimaryText"]
            };

            Detail = navigationPage; // set the first detail page as the page navigation

            // Registers the same page used as Detail, so the service's navigation lands in the
            // detail area; reassigning Detail needs a new registration.
            pageService.SetNavigationPage(navigationPage); // enregistre la page de navigation pour le NavigationService2
        }
        

        private void MainPage_BindingContextChanged(object sender, EventArgs e)
        {
            // set the BindingContext of the master page to MainMenu view model
            var mainVm = this.BindingContext as ViewModels.VmMain;
            if (mainVm == null)
            {
                // Clearing rather than keeping the old value stops the menu from holding a stale
                // view model when the main context is null or not a VmMain.
                Master.BindingContext = null; // to trigger the menu detail to get updated view model
            }
            else
            {
                Master.BindingContext = mainVm.MainMenu; 
            }

        }
    }
}
