/*
 * Loads a compiled XAML page and, when cleaned up, clears its binding context so its bindings no
 * longer point at the previous source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WithdrawalMenuPage : ContentPage, IPageLifetime
    {
		public WithdrawalMenuPage()
		{
			InitializeComponent();
		}

        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
