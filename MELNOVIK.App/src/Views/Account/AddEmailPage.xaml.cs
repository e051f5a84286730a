/*
 * Modal page whose UI comes from compiled XAML; cleanup detaches its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddEmailPage : Controls.ModalPage, IPageLifetime
	{
		public AddEmailPage()
		{
			InitializeComponent();
		}

		public void CleanupPage()
		{
			// Drops the page's reference to its bound view model.
			BindingContext = null;
		}
	}
}
