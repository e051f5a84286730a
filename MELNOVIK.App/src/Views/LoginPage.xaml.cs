/*
 * Code-behind for the login modal page, which moves keyboard focus from the user name entry to the
 * password entry when the first is completed; the password handler and CleanupPage are empty.
 */
using System;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ModalPage, IPageLifetime
    {
        public LoginPage()
        {
            InitializeComponent();            
        }

        public void CleanupPage()
        {            
        }

        /// <summary>
        /// Completing the user name moves the cursor straight to the password field, so the user
        /// need not tap it.
        /// </summary>
        void UserNameEntry_OnCompleted(object sender, EventArgs e)
        {
            PasswordEntry.Focus();
        }

        void PasswordEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
