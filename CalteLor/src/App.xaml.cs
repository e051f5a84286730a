/*
 * At startup, points the shared StringService at this app's string store environment, merges the
 * Theme resources, then resolves MainPage from the SimpleIoc container.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using MELNOVIK.Views;
using Xamarin.Forms;

namespace CalteLor
{
    public class App : MELTEDOR.App
    {
        private const string StringStoreEnvironment = "MOBILE_CALTELOR";

        public App()
        {
            // Sets the environment on the container's StringService instance before the main page
            // is resolved.
            SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment;

            Resources.MergedDictionaries.Add(new Theme());
            MainPage = SimpleIoc.Default.GetInstance<MainPage>();
        }
    }
}
