/*
 * Banner telling the user that their email is missing or unverified, with one button to fix it and
 * one to dismiss. Both actions request dismissal first, and the fix action then opens the contact
 * info screen.
 */
using MELNOVIK.Model.Account;
using MELNOVIK.Services;
using GalaSoft.MvvmLight.Ioc;

namespace MELNOVIK.ViewModels.IAM
{
    public class VmEmailStatusBannerMessage : VmBannerMessage
    {
        private readonly NavigationService2 _nav;

        public VmEmailStatusBannerMessage(EmailStatus emailStatus)
        {
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            
            Title = string.Empty;
            
            // Only None and Unverified set a message here; any other status leaves Message unset
            // by this constructor.
            switch (emailStatus)
            {
                case EmailStatus.None:
                {
                    Message = _strings["IAM.EmailStatus.NoEmailMessage"];
                    break;
                }
                case EmailStatus.Unverified:
                {
                    Message = _strings["IAM.EmailStatus.UnverifiedMessage"];
                    break;
                }
            }

            // The two button labels are the same for every status.
            Action1Text = _strings["IAM.EmailStatus.FixIt"];
            Action2Text = _strings["IAM.EmailStatus.NotNow"];
        }

        protected override void Action1CommandExecute()
        {
            SendDismissRequested();
            // Dismissal is requested before navigating to the contact info screen.
            _nav.NavigateContactInfo();
        }

        protected override void Action2CommandExecute()
        {
            SendDismissRequested();
        }
    }
}
