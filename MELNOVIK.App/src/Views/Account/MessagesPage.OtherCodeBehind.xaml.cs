/*
 * Builds the messages page from its XAML; it has no CleanupPage, so this code never releases its
 * context.
 */
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using MELNOVIK.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessagesPage : ContentPage
	{
		public MessagesPage ()
		{
			InitializeComponent ();
		}
	}
}
