/*
 * Deposit page code-behind: CleanupPage clears BindingContext, and completing the amount entry
 * runs the view model's DepositCommand when that command allows it.
 */
using System;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineDepositPage : ContentPage, IPageLifetime
    {
        public SightlineDepositPage()
        {
            InitializeComponent();
        }
        public void CleanupPage()
        {
            BindingContext = null;
        }
        void AmountEntry_OnCompleted(object sender, EventArgs e)
        {
            // A null Model or command makes the ?? fall back to false, so nothing executes.
            if (Model?.DepositCommand?.CanExecute(null) ?? false)
                Model?.DepositCommand?.Execute(null);
        }
    }
}
