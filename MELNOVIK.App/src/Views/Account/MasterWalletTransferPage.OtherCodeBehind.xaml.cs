/*
 * Builds the master-wallet transfer page from XAML. Its CleanupPage uses a different order from
 * most sibling pages: it drops the view model and content first, then PageContainerLayout and
 * PageHeader, and clears BindingContext last.
 */
using MELNOVIK.Controls;
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using EVROLIN.Model;
using System;
using MELNOVIK.Model.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterWalletTransferPage : ContentPage, IPageLifetime
	{
		public MasterWalletTransferPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            this.ViewModel = null;
            this.Content = null;
            this.PageContainerLayout = null;
            this.PageHeader = null;
            this.BindingContext = null;
        }

        private void SwapButton_OnTapped(object sender, EventArgs e)
        {
        }

        private void AmountEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
