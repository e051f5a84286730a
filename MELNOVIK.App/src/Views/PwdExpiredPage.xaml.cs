/*
 * Code-behind for a modal password-change page that steers keyboard focus: the new-password field
 * on appearing, the repeat field when that is completed, then dropping focus after the repeat.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PwdExpiredPage : ModalPage, IPageLifetime
    {
        public PwdExpiredPage ()
        {
            InitializeComponent ();
        }

        public void CleanupPage ()
        {
            // Dropping the binding context unlinks the page from its view model during cleanup.
            BindingContext = null;
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();

            NewPasswordEntry.Focus ();
        }
        
        void NewPasswordEntry_OnCompleted (object sender, EventArgs e)
        {
            RepeatNewPasswordEntry.Focus ();
        }

        void RepeatNewPasswordEntry_OnCompleted (object sender, EventArgs e)
        {
            RepeatNewPasswordEntry.Unfocus ();
        }
    }
}
