/*
 * Xamarin.Forms page that loads its compiled XAML when built and detaches its bindings on cleanup.
 */
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Info
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class InfoPage : Xamarin.Forms.ContentPage, IPageLifetime
	{
		public InfoPage()
		{
			InitializeComponent();
		}

		public void CleanupPage()
		{
			// Nulling the context cuts this page's bindings off from their former source object.
			this.BindingContext = null;
		}
	}
}
