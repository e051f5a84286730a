/*
 * Compiled-XAML page whose code only loads its markup and later detaches the view model it was
 * bound to.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Account
{
    /// <summary>
    ///    Pending bet detail page.
    /// </summary>
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class PendingBetDetailPage : ContentPage, IPageLifetime
    {
        public PendingBetDetailPage ()
        {
            InitializeComponent ();
        }

        public void CleanupPage()
        {
            // Nulling the binding context on cleanup disconnects every binding from the view
            // model.
            BindingContext = null;
        }
    }
}
