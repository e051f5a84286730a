using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Settings
{
    /// <summary>
    /// Page to view the state of geolocation services
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationSettingsPage : ContentPage, IPageLifetime
    {
        // Constructor

        /// <summary>
        /// Constructs a <see cref="LocationSettingsPage"/>
        /// </summary>
        public LocationSettingsPage()
        {
            // Builds the XAML tree, including the preference converter and four zone rows; their
            // bindings stay empty until a view model becomes BindingContext.
            InitializeComponent();
        }

        // Methods
        //
        /// <summary>
        /// Tears down the page to receive the next view model
        /// </summary>
        public void CleanupPage()
        {
            //Removes the reference to the view model.
            BindingContext = null;
        }
    }
}
