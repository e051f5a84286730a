using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializingPage : ContentPage, IPageLifetime
    {
        public InitializingPage()
        {
            // Builds the controls from compiled XAML. Bindings stay empty until a view model is
            // assigned.
            InitializeComponent();
        }

        #region IPageLifetime Methods

        /// <summary>
        /// Clean method
        /// </summary>
        public void CleanupPage()
        {
            // Detaching the view model disconnects every binding and command on this page from it
            // once the page is done.
            BindingContext = null;
        }

        /// <summary>
        /// Hardware "Back Button" clicked event method - Android
        /// </summary>
        /// <returns>Allow or disallow going back</returns>
        protected override bool OnBackButtonPressed()
        {
            // prevent going back
            return true;
        }

        #endregion
    }
}
