/*
 * A dialog view model that loads lab environments from the mobile app service in the background
 * and shows them as one headed group. Execute hands callers a task that finishes when the dialog
 * does. Picking an environment whose address differs from the current one completes the task with
 * that environment. CloseCommand or Cancel cancel it instead. The completion source is created
 * once per instance, so the dialog can finish only once.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using MELNOVIK.AppServices;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;

namespace MELNOVIK.ViewModels
{
    public class VMDynamicEnvironment : VmMain, ICancelable
    {
        #region Private Instance Variables

        private readonly IApiServiceFactory apiServiceFactory;
        private List<EnvironmentList> _listOfEnvironment;

        #endregion Private Instance Variables

        public List<EnvironmentList> ListOfEnvironment
        {
            get { return _listOfEnvironment; }
            set
            {
                _listOfEnvironment = value;
                RaisePropertyChanged("ListOfEnvironment");
            }
        }

        public string ServiceBaseAddressMain => ApiServiceFactory.ServiceBaseAddress;

        const string Lab1to4HydServerPublicKey = "3082010a0282010100a2b868e484374ef6d34a3e346df321f771cb052a23dd9c629ef833ef7db5a1cdde51ef0274dcedf472c15e4ed6f076d186ae5dd158631369b32d4f425421a51a264572f51217ca0b1eef76f759933f23ed16d40f6e8ecc721595b155f2a73bbadd770e5becf921124daf202a2ffef2d39d2b1457239d7de78431c405d01275a0ac8df8b7bbed5de4bdf8d429d81b728cdd10cbf7ced691c6de469b1126bf68d8b117f0bfa662f0abf5fe0e9af2bed5d2a87e5340c66b45f5c018eca9a754358b3f23db65f8b943b7142694f1092d9fc97dab0cfdf2312cbe94bbdeb7058f0398b52a5c306fc4197a89ce468d52ab5bd0a97e8a0940370242e9be556cc23d12f30203010001";
        const string QALab1ServerPublicKey = "C8A04641594173CE6519B0F9C0B28C480B7A7B455B1464FBAEA1FFBB7795ECD65B0246E6D54BD1F5DF002FE76C6E4873AF2B1073074F53E430DFDE1A503EB01F";
        const string StagingServerPublicKey = "3082010A0282010100B00D3BC3A43CD8BD90DE919BBC178EFD3327B00E983AB222C99E41B44981BBD1B6D35B45D69A59BB5B8D5BCAC7481194B63143BC2C1D657B8CDFA811D1A7863A8EF0E7B6A9858888CFB29F689E0CAB497110A218A71520FFF72EC7E2F44D348E9E48CD24956670AB929089F83D48DB36D131A4049FD5B340C39353739F13BA82AE194094CC7818A2DC1F85D88201E1B8BE6C225ED4F5281D245BA72F305F1FEDFBF69BFEF87B7431518BD63FB24E8923E9A785C372286B7485D232F0E96E3ACE2B675625AA4A98254CDE68130D07D973765EC3A009642941FBCABDA7DBC09486821FFC4F52B079A94E3445D435F0E5C186C1AC509E74122D56E4314E08D40BF10203010001";


        /// <summary>
        /// The load runs on the thread pool without being awaited. The constructor returns at once,
        /// and ListOfEnvironment stays null until the load finishes.
        /// </summary>
        public VMDynamicEnvironment(IApiServiceFactory apiServiceFactory)
        {
            var stringService = SimpleIoc.Default.GetInstance<StringService>();
            this.apiServiceFactory = apiServiceFactory;
            Task.Run(async () =>
            {
                await LoadData(stringService.StringStoreEnvironment);
            });
        }

        /// <summary>
        /// A null response leaves the current list untouched. Otherwise the old list is cleared in
        /// place, and a new single-group list replaces it, raising a change notification.
        /// </summary>
        public async Task LoadData(string EnvironmentKey)
        {
            var response = await apiServiceFactory.CreateMobileAppService().GetDynamicEnvironments();

            if (response != null)
            {
                if (ListOfEnvironment != null && ListOfEnvironment.Count > 0)
                    ListOfEnvironment.Clear();

                EnvironmentList dynamicEnvironment = new EnvironmentList();
                dynamicEnvironment.Heading = "Lab Environment";

                foreach (var item in response)
                {
                    // The locator URL fills both LocatorUrl and ServiceBaseAddress, and the name
                    // fills Title. The selection check later compares ServiceBaseAddress with the
                    // current address.
                    var Environments = new Environment()
                    {
                        EnvironmentName = item.EnvironmentName,
                        LocatorUrl = item.LocatorUrl,
                        StringStore = item.StringStore,
                        SupportedVersion = item.SupportedVersion,
                        SelectedEnvironment = false,
                        ServerPublicKey = "",
                        ServiceBaseAddress = item.LocatorUrl,
                        Title = item.EnvironmentName,
                    };
                    dynamicEnvironment.Add(Environments);
                }

                // Every environment goes into one group headed "Lab Environment", wrapped in a
                // one-element list for grouped display.
                var environmentList = new List<EnvironmentList>() { dynamicEnvironment };

                ListOfEnvironment = environmentList;
            }
        }

        #region Relay Commands

        private RelayCommand _closeCommand;

        /// <summary>
        /// Cancels the dialog task. The completion source can finish only once, so a close after
        /// it has finished is ignored.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(CloseCommandExecute));

        private void CloseCommandExecute()
        {
            _modalCompletionSource.TrySetCanceled();
        }

        #endregion Relay Commands

        #region Dialog

        private readonly TaskCompletionSource<EnvironmentDialogResult> _modalCompletionSource = new TaskCompletionSource<EnvironmentDialogResult>();

        /// <summary>
        /// Returns the same task on every call, so all callers observe the one outcome.
        /// </summary>
        public Task<EnvironmentDialogResult> Execute()
        {
            return _modalCompletionSource.Task;
        }

        /// <summary>
        /// Unlike CloseCommand, SetCanceled throws InvalidOperationException if the dialog has
        /// already been completed or canceled.
        /// </summary>
        public void Cancel()
        {
            _modalCompletionSource.SetCanceled();
        }

        #endregion Dialog

        #region Select Environment

        private RelayCommand<Environment> _selectEnvironmentCommand;

        public RelayCommand<Environment> SelectEnvironmentCommand => _selectEnvironmentCommand ?? (_selectEnvironmentCommand = new RelayCommand<Environment>(SelectEnvironmentCommandExecute, SelectEnvironmentCommandCanExecute));

        /// <summary>
        /// Selection is disabled while the view model is busy.
        /// </summary>
        private bool SelectEnvironmentCommandCanExecute(Environment environment)
        {
            return !IsBusy;

        }

        /// <summary>
        /// A null environment or an empty address is ignored. An address equal to
        /// ApiServiceFactory.ServiceBaseAddress shows an alert and leaves the dialog open. Example:
        /// current address X and an item whose locator URL is X gives the alert, while any other
        /// address completes the dialog.
        /// </summary>
        private async void SelectEnvironmentCommandExecute(Environment environment)
        {
            if (environment == null || environment.ServiceBaseAddress == string.Empty)
            {
                return;
            }
            else if (environment.ServiceBaseAddress == ServiceBaseAddressMain)
            {
                await Interact.DisplayAlert("Environment Error", "This Environment already been used","OK");

            }
            else
            {
                // Completes the dialog; a later cancel on the same instance would then throw.
                _modalCompletionSource.SetResult(new EnvironmentDialogResult { ModalResult = EnvironmentDialogModalResult.Environment, EnvironmentResp = environment });
            }
            
        }
        #endregion
    }

    /// <summary>
    /// A plain data holder for one selectable environment, filled from the service response.
    /// </summary>
    public class Environment
    {
        public string StringStore { get; set; }

        public string LocatorUrl { get; set; }

        public string EnvironmentName { get; set; }

        public string Title { get; set; }

        public string ServiceBaseAddress { get; set; }

        public string ServerPublicKey { get; set; }

        public string SupportedVersion { get; set; }

        public bool SelectedEnvironment { get; set; }
        
    }

    /// <summary>
    /// A list of environments with a heading. Environments returns the list itself, so a view can
    /// bind to it as the items of a group.
    /// </summary>
    public class EnvironmentList: List<Environment>
    {
        public string Heading { get; set; }

        public List<Environment> Environments
        {
            get { return this; }            
        }

    }

    /// <summary>
    /// Carries how the dialog ended and, for a selection, the chosen environment.
    /// </summary>
    public class EnvironmentDialogResult
    {
        public EnvironmentDialogModalResult ModalResult { get; set; }
        public Environment EnvironmentResp { get; set; }
    }

}
