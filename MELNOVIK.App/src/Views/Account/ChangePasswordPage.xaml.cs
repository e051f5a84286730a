/*
 * Walks keyboard focus through three password entries: appearing focuses the old-password field,
 * and each Completed handler passes focus to the next. CleanupPage detaches the page from its view
 * model by clearing the binding context.
 */
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPage : ContentPage, IPageLifetime
    {
        public ChangePasswordPage()
        {
            this.InitializeComponent();
        }

        public void CleanupPage()
        {
            // Clearing the context cuts the bindings' source, so the entries no longer read from
            // or write to the old view model.
            BindingContext = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            OldPasswordEntry.Focus();
        }

        private void OldPasswordEntry_OnCompleted(Object sender, EventArgs e)
        {
            NewPasswordEntry.Focus();
        }

        private void NewPasswordEntry_OnCompleted(Object sender, EventArgs e)
        {
            RepeatNewPasswordEntry.Focus();
        }

        private void RepeatNewPasswordEntry_OnCompleted(Object sender, EventArgs e)
        {
            // The last entry has no successor, so completing it only drops focus and submits
            // nothing.
            RepeatNewPasswordEntry.Unfocus();
        }
    }
}
