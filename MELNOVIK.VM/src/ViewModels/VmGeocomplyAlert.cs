using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.GeoComply;

namespace MELNOVIK.ViewModels
    {
    public class VmGeocomplyAlert : VmStgBase
    {
        public GCC_GeoLocationResponse GeoLocationResponse { get; set; }
        public string CancelText { get; set; }
        /// <summary>
        /// Completes once per alert. Only the first command to run sets the result, and later
        /// commands leave it as it is.
        /// </summary>
        readonly TaskCompletionSource<bool> _modalCompletionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VmGeocomplyAlert"/> class.
        /// </summary>
        /// <param name="decryptDataResp">Decrypt data response.</param>
        public VmGeocomplyAlert(GCC_GeoLocationResponse decryptDataResp)
            {
            GeoLocationResponse = decryptDataResp;

            // With a null response, CancelText stays null.
            if (decryptDataResp != null)
                {
                CancelText = decryptDataResp.IsRetry ? "Cancel" : "Ok";
                }
            }

        /// <summary>
        /// Every call returns the same task. It finishes with true for Retry or false for Cancel
        /// once the user chooses.
        /// </summary>
        internal Task<bool> Execute()
        {
            return _modalCompletionSource.Task;
        }

        #region  -------------------- COMMANDS -------------------- 
        RelayCommand _retryCommand;
        /// <summary>
        /// Gets the Retry command.
        /// </summary>
        public RelayCommand RetryCommand
        {
            get
            {
                return _retryCommand ??
                  (_retryCommand = new RelayCommand(RetryCommandExecute, () => true));
            }
        }
        void RetryCommandExecute()
        {
            // Reports a retry choice to whoever awaits Execute.
            _modalCompletionSource.TrySetResult(true);
        }

        RelayCommand _cancelCommand;
        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ??
                  (_cancelCommand = new RelayCommand(CancelCommandExecute, () => true));
            }
        }
        void CancelCommandExecute()
        {
            // Reports a cancel choice to whoever awaits Execute.
            _modalCompletionSource.TrySetResult(false);
        }
        #endregion
    }
}
