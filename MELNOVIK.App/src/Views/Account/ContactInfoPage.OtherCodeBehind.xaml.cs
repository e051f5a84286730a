/*
 * Builds the contact-info page from XAML; CleanupPage releases the view model, then the binding
 * context, then the content.
 */
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using EVROLIN.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContactInfoPage : ContentPage, IPageLifetime
	{
		public ContactInfoPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            this.ViewModel = null;
            this.BindingContext = null;
            this.Content = null;
        }
    }
}
