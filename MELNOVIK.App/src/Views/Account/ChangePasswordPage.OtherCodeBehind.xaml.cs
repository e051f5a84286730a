/*
 * Builds the change-password page from XAML and detaches its view model, binding context and
 * content on cleanup.
 */
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChangePasswordPage : ContentPage, IPageLifetime
	{
		public ChangePasswordPage ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Clearing BindingContext on the page passes the null context on to child elements that
        /// inherit it, so their bindings stop reading the old view model.
        /// </summary>
        public void CleanupPage()
        {
            this.ViewModel = null;
            this.BindingContext = null;
            this.Content = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void OldPasswordEntry_OnCompleted(object sender, EventArgs e)
        {
        }

        private void NewPasswordEntry_OnCompleted(object sender, EventArgs e)
        {
        }

        private void RepeatNewPasswordEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
