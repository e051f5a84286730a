using GalaSoft.MvvmLight;

namespace MELNOVIK.ViewModels
{
    public abstract class PwdViewModelBase : VmMain
    {
        protected virtual bool ChangePasswordCommandCanExecute() => true;
        protected virtual void ChangePasswordCommandExecute() { }
    }
}
