/*
 * Application root that fills the shared IoC container with services, navigation, factories, view
 * models and views, and then builds the first screen. The main view model is initialized and bound
 * to the Main page, which is wrapped in a themed NavigationPage. That page becomes MainPage and is
 * handed to the navigation service, and the static Instance is set last.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using PELNEREN.MVVM;
using MELNOVIK;
using MELNOVIK.Ioc;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.Views;

namespace WelteLin
{
    public class App : MELTEDOR.App
    {
        public static App Instance { get; private set; }
        private const string StringStoreEnvironment = "MOBILE_DalneTia";

        public App()
        {
            RegisterServices();
            RegisterNav();
            RegisterFactory();
            RegisterViewModels();
            RegisterViews();
            // Runs after all five Register steps and before any GetInstance call below.
            SimpleIoc.Default.ConfigureServices();
            InitializePlatform();
            InitializeSessionDurationService();
            SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment;

            this.Resources.MergedDictionaries.Add(new Theme());

            VmMain vmMain = SimpleIoc.Default.GetInstance<VmMain>();
            vmMain.InitializeVM();
            var initialView = SimpleIoc.Default.GetInstance<INavigationService<ViewKey>>().CreatePageInstance(ViewKey.Main);
            initialView.BindingContext = vmMain;
            // The bar colors come from the application resources by key, so the Theme dictionary
            // merged above must already hold these keys or the indexer lookups throw.
            var navPg = new NavigationPage(initialView)
                                    {
                                        BarBackgroundColor = (Color)Microsoft.Maui.Controls.Application.Current.Resources["BarBackgroundColor"],
                                        BarTextColor = (Color)Microsoft.Maui.Controls.Application.Current.Resources["ColorPrimaryText"],
                                    };
            MainPage = navPg;
            SimpleIoc.Default.GetInstance<NavigationService2>().SetNavigationPage(navPg);
            // Assigned last, so Instance stays null until construction finishes;
            // MainActivity.OnBackPressed checks for that null.
            Instance = this;
        }
    }
}
