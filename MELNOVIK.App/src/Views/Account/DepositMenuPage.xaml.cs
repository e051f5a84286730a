/*
 * Hosts a XAML-defined deposit page whose code-behind only builds its layout and, on cleanup,
 * detaches its binding context.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	///=======================================================================
	///<summary>A display of the client's deposit</summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DepositMenuPage : ContentPage, IPageLifetime
	{
		///-------------------------------------------------------------------
		///<summary>ctor</summary>
		public DepositMenuPage ()
		{
			// Builds the page from its compiled XAML; named elements do not exist until this runs.
			InitializeComponent();
		}

		///-------------------------------------------------------------------
		///<summary>Cleanup</summary>
		public void CleanupPage()
		{
			// Nulling the context unhooks every binding from its view model so the page stops
			// reacting to it.
			this.BindingContext = null;
		}
	}
}
