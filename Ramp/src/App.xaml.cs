/*
 * Startup wires the app through the container's shared services: StringService gets the
 * environment name, the theme joins the resources, and the container supplies the main page.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using MELNOVIK.Views;
using Xamarin.Forms;

namespace Ramp
{
    public class App : MELNOVIK.App
    {
        //
        // String store environment name
        //
        private const string StringStoreEnvironment = "Mobile_Ramp";

        public App()
        {
            SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment;

            Resources.MergedDictionaries.Add(new Theme());

            // Resolved last, after the string service and theme are set up.
            MainPage = SimpleIoc.Default.GetInstance<MainPage>();
        }
    }
}
