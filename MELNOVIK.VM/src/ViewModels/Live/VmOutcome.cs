/*
 * Wraps one selectable outcome of a live prop. It takes its position, frozen flag and odds from a
 * PropSelection and refreshes them later through UpdateOutcome. IsActive combines the parent
 * VmProp's activity with this outcome's frozen flag. The class therefore listens to the prop and
 * re-raises IsActive and the toggle command's can-execute when the prop reports IsActive or an
 * all-properties change. Toggling hands this outcome to the VmLiveBetSlip resolved from SimpleIoc.
 * ShortName and DisplayPoints are set from elsewhere in the assembly.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Live;
using EVROLIN.Model;


namespace MELNOVIK.ViewModels.Live
{
    public class VmOutcome : ViewModelBase
    {
        string _shortName;
        bool _frozen;
        string _displayPoints;
        string _displayOdds;
        Odds _odds;
        bool _isSelected;


        public VmOutcome(PropSelection outcome, VmProp prop)
        {
            Prop = prop ?? throw new ArgumentNullException(nameof(prop));
            Position = outcome.Position;
            _frozen = outcome.Frozen;
            // DisplayOdds is the American-format text of the same Odds stored in _odds;
            // UpdateOutcome refreshes both together.
            _displayOdds = outcome.Odds.ToString(OddsFormat.American);
            _odds = outcome.Odds;
            // Prop is assigned and null-checked first, because this subscription and IsActive both
            // read it.
            Prop.PropertyChanged += Prop_PropertyChanged;
        }

        void Prop_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Prop.IsActive))
            {
                RaisePropertyChanged(() => IsActive);
                ToggleSelectedCommand.RaiseCanExecuteChanged();
            }

            // In some cases we need to respond whenever ANY property on the Prop object changes:
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                // A null or empty property name means every property may have changed, so IsActive
                // and can-execute are refreshed as for an explicit IsActive change.
                RaisePropertyChanged(() => IsActive);
                ToggleSelectedCommand.RaiseCanExecuteChanged();
            }
        }

        public VmProp Prop { get; }

        public int Position { get; } // maps to the Position in the PropSelection feed

        public string ShortName
        {
            get => _shortName;
            internal set
            {
                if (_shortName == value)
                {
                    return;
                }
                _shortName = value;
                RaisePropertyChanged(nameof(ShortName));
            }
        }

        /// <summary>
        /// Example: prop active but outcome frozen gives false; prop inactive gives false
        /// regardless of Frozen.
        /// </summary>
        public bool IsActive => Prop.IsActive && !Frozen;

        public bool Frozen
        {
            get => _frozen;
            private set
            {
                if (_frozen == value)
                {
                    return;
                }
                _frozen = value;
                RaisePropertyChanged(nameof(Frozen));
                // Frozen feeds IsActive, and through it the command's can-execute, so both are
                // announced again.
                RaisePropertyChanged(() => IsActive);
                ToggleSelectedCommand.RaiseCanExecuteChanged();
            }
        }

        public string DisplayPoints
        {
            get => _displayPoints;
            internal set
            {
                if (_displayPoints == value)
                {
                    return;
                }
                _displayPoints = value;
                RaisePropertyChanged(nameof(DisplayPoints));
            }
        }

        public string DisplayOdds
        {
            get => _displayOdds;
            private set
            {
                if (_displayOdds == value)
                {
                    return;
                }
                _displayOdds = value;
                RaisePropertyChanged(nameof(DisplayOdds));
            }
        }

        public Odds Odds
        {
            get => _odds;
            private set
            {
                if (_odds == value)
                {
                    return;
                }
                _odds = value;
                RaisePropertyChanged(nameof(Odds));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            private set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
                // Can-execute reads IsSelected, so the command must be re-queried whenever
                // selection changes.
                ToggleSelectedCommand.RaiseCanExecuteChanged();
            }
        }

        RelayCommand _toggleSelectedCommand;
        public RelayCommand ToggleSelectedCommand => _toggleSelectedCommand ?? (_toggleSelectedCommand = new RelayCommand(ToggleSelectedCommandExecute, ToggleSelectedCommandCanExecute));
        /// <summary>
        /// A selected outcome stays executable even after it turns inactive or frozen; an
        /// unselected one needs IsActive.
        /// </summary>
        bool ToggleSelectedCommandCanExecute() => IsSelected || IsActive;
        /// <summary>
        /// The bet slip is resolved on each execution and receives this outcome; the effect of the
        /// toggle is decided by AddSelection.
        /// </summary>
        void ToggleSelectedCommandExecute() => SimpleIoc.Default.GetInstance<VmLiveBetSlip>().AddSelection(this);


        internal void UpdateOutcome(PropSelection outcome)
        {
            // Only the frozen flag and odds are refreshed here; Position and Prop stay fixed, and
            // each setter notifies only when its value actually changes.
            Frozen = outcome.Frozen;
            DisplayOdds = outcome.Odds.ToString(OddsFormat.American);
            Odds = outcome.Odds;
        }
    }
}
