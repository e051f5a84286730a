/*
 * Shows the registration values returned by the service for review, then creates the account once
 * the terms are accepted. The constructor turns the field dictionary into display strings.
 * CreateAccountCommand stays disabled until TermsAccepted is true, because the TermsAccepted
 * setter makes the command re-check its state. On success the new account number is saved as the
 * last used user name, a registration event is tracked, and the welcome page is opened. Errors
 * from the agreement page or from registration go to the shared notification handler.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.AppsFlyer;
using MELNOVIK.Model;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Web;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Registration.WorkflowA
{
    public class VmConfirm : VmStgBase
    {
        #region Fields

        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly InteractionService _interact;
        private readonly NavigationService2 _nav;
        private readonly StringService _strings;
        private readonly SettingsService _settings;
        private readonly IEventTrackerService _eventTracker;
        /// <summary>
        /// Kept as given and sent whole as RegisterArgs.Values. The constructor needs the keys
        /// FirstName, LastName, DateOfBirth, EmailAddress, Address1, City, State and Zip; a missing
        /// key throws KeyNotFoundException, and a value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        private readonly Dictionary<string, object> _fields;

        private bool _termsAccepted;

        private RelayCommand _custAgreementCommand;
        private RelayCommand _createAccountCommand;

        #endregion Fields

        #region Constructors

        public VmConfirm(Dictionary<string, object> fields)
        {
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _eventTracker = DependencyService.Get<IEventTrackerService>();

            _fields = fields;

            // MiddleName is optional. For example, "Ann", "B" and "Lee" give "Ann B Lee", and
            // without a MiddleName key the result is "Ann Lee".
            Name = (string)_fields["FirstName"];

            if (_fields.ContainsKey("MiddleName"))
                Name += " " + (string)_fields["MiddleName"];

            Name += " " + (string)_fields["LastName"];

            DateOfBirth = (System.DateTime)_fields["DateOfBirth"];

            EmailAddress = (string)_fields["EmailAddress"];

            Address = (string)_fields["Address1"];

            if (_fields.ContainsKey("Address2"))
                Address += "\n" + (string)_fields["Address2"];

            // Address2 is optional, and each part goes on its own line. Address1 "A", Address2
            // "B", City "C", State "S" and Zip "Z" give "A\nB\nC, S Z". The last three values are
            // formatted with their own ToString.
            Address += $"\n{_fields["City"]}, {_fields["State"]} {_fields["Zip"]}";
        }

        #endregion Constructors

        #region Public Properties

        public string Name { get; }

        public System.DateTime DateOfBirth { get; }

        public string EmailAddress { get; }

        public string Address { get; }

        public bool TermsAccepted
        {
            get
            {
                return _termsAccepted;
            }
            set
            {
                if (_termsAccepted == value)
                    return;

                _termsAccepted = value;
                RaisePropertyChanged();

                // CreateAccountCommandCanExecute returns TermsAccepted, so the command's enabled
                // state is re-checked each time the value actually changes.
                CreateAccountCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand CustAgreementCommand
        {
            get
            {
                return _custAgreementCommand ?? (_custAgreementCommand = new RelayCommand(
                    CustAgreementCommandExecute));
            }
        }

        private async void CustAgreementCommandExecute()
        {
            try
            {
                string title = _strings["CustAgreementPageTitle"];
                string url = _strings["CustAgreementUrl"];

                var vmWeb = new VmWeb(title, url, "Loading, please wait...");
                // popToRoot is false so the agreement opens above this page and the user can return
                // to accept the terms.
                await _nav.Navigate(ViewKey.RegWorkflowACustAgreement, vmWeb, popToRoot: false);
            }
            catch (System.Exception ex)
            {
                await _notify.HandleException(ex);
            }
        }

        public RelayCommand CreateAccountCommand
        {
            get
            {
                return _createAccountCommand ?? (_createAccountCommand = new RelayCommand(
                    CreateAccountCommandExecute, CreateAccountCommandCanExecute));
            }
        }

        private bool CreateAccountCommandCanExecute()
        {
            return TermsAccepted;
        }

        private async void CreateAccountCommandExecute()
        {
            // The same text goes to RemoveBusy in the finally block, so the busy entry is removed
            // on success and on failure alike.
            AddBusy("Please wait...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();
                var resp = await svc.Register(new ServiceModel.Account.RegisterArgs
                {
                    Values = _fields
                });

                // The settings are persisted before navigation, so the saved user name is stored
                // even if navigation later throws.
                _settings.LastUsedUserName = resp.AcctNum;
                await _settings.Persist();

                // The tracker comes from DependencyService and may be null when no platform
                // implementation is registered; in that case tracking is skipped.
                _eventTracker?.Registered(resp.AcctNum, resp.PlayerId.ToString());

                var vm = new VmWelcome(resp.AcctNum);
                // Unlike the agreement page, this navigation passes popToRoot: true, once the
                // account exists.
                await _nav.Navigate(ViewKey.RegWorkflowAWelcome, vm, popToRoot: true);
            }
            catch (System.Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }
    }

    #endregion Public Properties
}
