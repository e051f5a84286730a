/*
 * Code-behind for a Xamarin.Forms page that builds its compiled XAML on construction and, through
 * IPageLifetime, drops its binding context when cleanup is requested.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Info;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Info
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResponsibleGamingPage : ContentPage, IPageLifetime
    {
        #region Constructor

        public ResponsibleGamingPage()
        {
            // Creates the controls declared in XAML; anything touching named elements must come
            // after this call.
            InitializeComponent();
        }
        #endregion Constructor


        #region Public Methods

        public void CleanupPage()
        {
            // Clearing the binding context detaches the page's bindings from whatever view model
            // was assigned.
            BindingContext = null;
        }

        #endregion Public Methods
    }
}
