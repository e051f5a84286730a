/*
 * Configures the Landetia app on a shared base app: it sets the string service's store
 * environment, merges a theme, then resolves the main page from the IoC container.
 */
#region Using Statements

using GalaSoft.MvvmLight.Ioc;

using MELNOVIK.Services;
using MELNOVIK.Views;

using Xamarin.Forms;

#endregion

namespace Landetia
{
    public class App : MELNOVIK.App
    {
        #region Constants

        private const string StringStoreEnvironment = "Mobile_Landetia";

        #endregion

        #region Constructors

        public App()
        {
            SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment; // <--This uses name of database in Shared Project

            Resources.MergedDictionaries.Add(new Theme());

            // Resolved last, after the string environment and theme are already set.
            MainPage = SimpleIoc.Default.GetInstance<MainPage>();
        }

        #endregion
    }
}
