/*
 * Code-behind for the contest menu page: it builds the XAML-defined view, and CleanupPage detaches
 * the view model by clearing the binding context.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContestMenuPage : ContentPage, IPageLifetime
    {
        public ContestMenuPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
