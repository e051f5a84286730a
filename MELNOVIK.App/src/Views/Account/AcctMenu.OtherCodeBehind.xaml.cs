/*
 * Builds the account menu view from its XAML; it holds no logic of its own and has no cleanup
 * hook.
 */
using MELNOVIK.Controls;
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using PELNEREN.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcctMenu : ContentView
	{
		public AcctMenu ()
		{
			InitializeComponent ();
		}
	}
}
