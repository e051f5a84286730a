/*
 * Asks the user to choose a location preference for one boundary result and returns the choice
 * through a task. The caller awaits Execute, which returns the task of the TaskCompletionSource,
 * and SelectPrefCommand completes that task with the chosen option. Nothing here cancels the task,
 * so a selection is the only way it completes.
 */
using GalaSoft.MvvmLight.Command;
using MELNOVIK.Geolocation;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Settings
{
    public class VmQueryLocationPref : VmStgBase
    {
        #region Fields

        private readonly TaskCompletionSource<LocationPrefOption> _modalCompletionSource;
        private RelayCommand<LocationPrefOption> _selectPrefCommand;

        #endregion Fields

        #region Constructors

        public VmQueryLocationPref(BoundaryResult boundaryResult)
        {
            _modalCompletionSource = new TaskCompletionSource<LocationPrefOption>();

            BoundaryResult = boundaryResult;
        }

        #endregion Constructors

        #region Public Properties

        public BoundaryResult BoundaryResult { get; }

        public RelayCommand<LocationPrefOption> SelectPrefCommand
        {
            get
            {
                return _selectPrefCommand ?? (_selectPrefCommand = new RelayCommand<LocationPrefOption>(
                    SelectPrefCommandExecute));
            }
        }

        private void SelectPrefCommandExecute(LocationPrefOption parameter)
        {
            // A TaskCompletionSource completes only once: a second selection makes SetResult throw
            // InvalidOperationException, and only the first choice reaches the caller.
            _modalCompletionSource.SetResult(parameter);
        }

        #endregion Public Properties

        #region Internal Methods

        internal Task<LocationPrefOption> Execute()
        {
            return _modalCompletionSource.Task;
        }

        #endregion Internal Methods
    }
}
