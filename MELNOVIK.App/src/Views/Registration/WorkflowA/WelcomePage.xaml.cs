/*
 * Welcome page built from compiled XAML, with a cleanup hook that detaches its bound data.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Registration.WorkflowA;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Registration.WorkflowA
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WelcomePage : ContentPage, IPageLifetime
	{
		public WelcomePage()
		{
			InitializeComponent();
		}

		public void CleanupPage()
		{
			// Clearing the binding context drops the page's bindings to its data object.
			BindingContext = null;
		}
	}
}
