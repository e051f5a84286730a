/*
 * Builds the account page from two keyed views supplied by ViewFactory and keeps the balance panel
 * bound to the Balance of the page's VmMyAccount, clearing it for any other context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPage : ContentPage, IPageLifetime
    {
        public MyAccountPage()
        {
            InitializeComponent();
            BalancePanelContainer.Content = ViewFactory.CreateView("BalancePanel");
            MenuContainer.Content = ViewFactory.CreateView("AcctMenu");
            BindingContextChanged += OnBindingContextChanged;
        }
        public void CleanupPage()
        {
            // When a context was set, this raises BindingContextChanged, so the handler also
            // clears the panel.
            BindingContext = null;
        }
        void OnBindingContextChanged(object sender, EventArgs e)
        {
            if (BindingContext is VmMyAccount vm)
            {
                BalancePanelContainer.Content.BindingContext = vm.Balance;
            }
            else
            {
                // The panel's context was assigned directly rather than inherited, so it must be
                // reset here explicitly.
                BalancePanelContainer.Content.BindingContext = null;
            }
        }
    }
}
