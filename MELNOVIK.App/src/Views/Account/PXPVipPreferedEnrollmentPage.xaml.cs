/*
 * Modal page whose layout is built from compiled XAML; its IPageLifetime cleanup hook does
 * nothing.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PXPVipPreferedEnrollmentPage : ModalPage, IPageLifetime
	{
		public PXPVipPreferedEnrollmentPage()
		{
			// Creates the XAML-declared controls, so code using them must run after this call.
			InitializeComponent();
		}

		public void CleanupPage()
		{
			// Intentionally blank
		}
	}
}
