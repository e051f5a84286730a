/*
 * Code-behind for the modal page shown for an expired password, implementing IPageLifetime.
 * Completing the new password entry moves focus to the repeat entry. OnAppearing only calls the
 * base page, and CleanupPage and the repeat handler are empty.
 */
#region

using System;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PwdExpiredPage : ModalPage, IPageLifetime
    {
        public PwdExpiredPage()
        {
            InitializeComponent();            
        }

        public void CleanupPage()
        {
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Chains the two password fields so the user goes from entering the new password straight
        /// to repeating it.
        /// </summary>
        void NewPasswordEntry_OnCompleted(object sender, EventArgs e)
        {
            RepeatNewPasswordEntry.Focus();
        }

        void RepeatNewPasswordEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
