/*
 * Code-behind for a compiled XAML deposit page: completing the amount entry moves focus to the SSN
 * entry, and CleanupPage drops the page's binding context.
 */
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using MELNOVIK.Controls;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineDepositPage : ContentPage , IPageLifetime
    {
        public SightlineDepositPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Clearing the binding context detaches the page's bindings from whatever view model
            // was set.
            this.BindingContext = null;
        }


        private void AmountEntry_OnCompleted(object sender, EventArgs e)
        {
            this.SsnEntry.Focus();
        }
    }
}
