/*
 * Builds the game-history detail page from its XAML and, on CleanupPage, empties the bound detail
 * view model before detaching it and the visual tree from the page.
 */
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcctHistoryDetailPage : ContentPage, IPageLifetime
	{
		public AcctHistoryDetailPage ()
		{
			InitializeComponent ();
		}

		public void CleanupPage()
		{
			// Only a GameHistoryDetailViewModel has its six display properties nulled; any other
			// context, or none, skips straight to detaching.
			if (this.BindingContext is GameHistoryDetailViewModel vm)
			{
				vm.HistoryDetailInfos = null;
				vm.GameStateText = null;
				vm.Header1Text = null;
				vm.SubDetailInfos = null;
				vm.TransactionSummary = null;
				vm.CasinoInfo = null;
			}
            this.BindingContext = null;
			this.Content = null;
        }
	}
}
