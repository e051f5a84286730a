/*
 * ContentPage code-behind that loads its compiled XAML layout in the constructor; its
 * IPageLifetime CleanupPage has an empty body and changes nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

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
		}
	}
}
