/*
 * Opens the registration form from the overview page. One VmForm is created on the first Continue
 * and reused on later presses, so values already entered stay and the state list is not loaded
 * again. Cleanup drops it, so the next Continue builds a new form.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Registration.WorkflowA
{
    public class VmOverview : VmStgBase
    {
        #region Fields

        private VmForm _vmForm;
        private readonly NavigationService2 _nav;

        private RelayCommand _continueCommand;

        #endregion Fields

        #region Constructors

        public VmOverview()
        {
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
        }

        #endregion Constructors

        #region Public Properties

        public override void Cleanup()
        {
            _vmForm = null;
            base.Cleanup();
        }

        public RelayCommand ContinueCommand
        {
            get
            {
                return _continueCommand ?? (_continueCommand = new RelayCommand(
                    ContinueCommandExecute));
            }
        }

        private async void ContinueCommandExecute()
        {
            if (_vmForm == null)
                _vmForm = new VmForm();

            await _nav.Navigate(ViewKey.RegWorkflowAForm, _vmForm);
        }

        #endregion Public Properties
    }
}
