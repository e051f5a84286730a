/*
 * Configures app startup: sets the string store environment on the container's StringService,
 * merges the Theme resources, then takes the main page from the container.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using MELNOVIK.Views;
using Xamarin.Forms;

namespace Belvinia {
    public class App : MELNOVIK.App {
        private const string StringStoreEnvironment = "Mobile_Belvinia";

        public App() {
            SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment;

            Resources.MergedDictionaries.Add(new Theme());

            // Resolved last, after the string environment and theme are set.
            MainPage = SimpleIoc.Default.GetInstance<MainPage>();
        }
    }
}
