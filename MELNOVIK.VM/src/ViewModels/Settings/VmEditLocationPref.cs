/*
 * Backs a modal choice of a location preference for a given boundary result. The caller awaits the
 * task from Execute; SelectOptionCommand completes it with the chosen option, and CancelCommand
 * cancels it. Only the first of these outcomes counts.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.Geolocation;

namespace MELNOVIK.ViewModels.Settings
{
    public class VmEditLocationPref : VmStgBase
    {
        #region members

        LocationPrefOption _selectedOption;

        RelayCommand<LocationPrefOption> _selectOptionCommand;
        RelayCommand _cancelCommand;

        /// <summary>
        /// A TaskCompletionSource completes once only; the first command completes it and later
        /// commands leave it as it is.
        /// </summary>
        readonly TaskCompletionSource<LocationPrefOption> _modalCompletionSource = new TaskCompletionSource<LocationPrefOption>();

        #endregion members


        #region constructors

        /// <summary>
        /// Holds the boundary result and starts from the option that is already selected, so the
        /// view can highlight it.
        /// </summary>
        public VmEditLocationPref(BoundaryResult br, LocationPrefOption selectedOption)
        {
            BoundaryResult = br;
            _selectedOption = selectedOption;
        }

        #endregion constructors


        #region properties

        public BoundaryResult BoundaryResult { get; }

        public LocationPrefOption SelectedOption
        {
            get { return _selectedOption; }
            private set
            {
                if (_selectedOption != value)
                {
                    _selectedOption = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion properties


        #region commands to view

        public RelayCommand<LocationPrefOption> SelectOptionCommand =>
            _selectOptionCommand ?? (_selectOptionCommand = new RelayCommand<LocationPrefOption>(SelectOptionCommandExecute));

        void SelectOptionCommandExecute(LocationPrefOption option)
        {
            // SelectedOption is updated on every selection, including those made after the task
            // has already finished.
            SelectedOption = option;
            // TrySetResult does nothing when the task is already finished, for example after a
            // cancel or an earlier selection.
            _modalCompletionSource.TrySetResult(option);
        }

        public RelayCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute));

        void CancelCommandExecute()
        {
            // Awaiting the canceled task throws TaskCanceledException; a cancel that follows a
            // selection has no effect.
            _modalCompletionSource.TrySetCanceled();
        }

        #endregion commands to view


        #region methods to invoke modal and await its results

        /// <summary>
        /// Shows nothing by itself and returns the same task on every call; the view must invoke
        /// one of the commands to finish it.
        /// </summary>
        internal Task<LocationPrefOption> Execute()
        {
            return _modalCompletionSource.Task;
        }

        #endregion methods to invoke modal and await its results
    }
}
