/*
 * Code-behind for a compiled XAML page that builds its layout when constructed and clears its
 * binding context on cleanup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Registration.WorkflowA;

namespace MELNOVIK.Views.Registration.WorkflowA
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmPage : ContentPage, IPageLifetime
	{
		public ConfirmPage()
		{
			InitializeComponent();
		}

	
		public void CleanupPage()
		{
			// Setting the context to null detaches the page's bindings from their previous source
			// object.
			BindingContext = null;
		}
	}
}
