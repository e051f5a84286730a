using System;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// Outcome of the login dialogs (VmLogin, VmPwdExpired) that VmMain.AfterLoginResult acts on:
    /// the choice made, and the data that goes with it.
    /// </summary>
    public class LoginDialogResult
    {
        public LoginDialogModalResult ModalResult { get; set; }

        /// <summary>
        /// Set with LoggedIn.
        /// </summary>
        public LoginResp LoginResp { get; set; }

        /// <summary>
        /// Set with PwdExpired.
        /// </summary>
        public PwdExpiredEventArgs PwdExpiredArgs { get; set; }

        /// <summary>
        /// Set with NewPwdExpired and EmailPage.
        /// </summary>
        public NewPwdExpiredEventArgs NewPwdExpiredArgs { get; set; }
    }

    /// <summary>
    /// A login refused because the password has expired: who tried, the password that was used
    /// (it becomes the old password of the change) and the rule the new password must meet.
    /// </summary>
    public class PwdExpiredEventArgs : EventArgs
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public PlayerPasswordRule PasswordRule { get; set; }
    }

    /// <summary>
    /// The same login refusal for the newer password flow (VmMain.DoNewPwdExpired).
    /// </summary>
    public class NewPwdExpiredEventArgs : PwdExpiredEventArgs
    {
    }
}
