using MELNOVIK.ServiceModel.Account;
using GalaSoft.MvvmLight;

namespace MELNOVIK.ViewModels
{
    public class LoginDialogResult
    {
        public LoginDialogModalResult ModalResult { get; set; }
        public LoginResp LoginResp { get; set; }
        public PwdExpiredEventArgs PwdExpiredArgs { get; set; }
        public NewPwdExpiredEventArgs NewPwdExpiredArgs { get; set; }
    }

    public class PwdExpiredEventArgs
    {
    }

    public class NewPwdExpiredEventArgs
    {
    }

    public class VmLogin : VmMain
    {
    }
}
