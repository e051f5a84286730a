/*
 * Edits four location preferences, one for each handled BoundaryResult, stored directly in
 * SettingsService. EditLocationPrefCommand takes the current preference for the chosen boundary
 * and pushes a modal VmEditLocationPref. It awaits the modal's result, writes it back through the
 * matching property, and then pops the modal in a finally block. A TaskCanceledException from the
 * modal leaves the preference unchanged. MenuCommand shows the main menu, and both commands are
 * disabled while the page is busy.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Geolocation;
using MELNOVIK.Services;
using System;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Settings
{
    public class VmLocationSettings : VmStgBase
    {
        #region Fields

        private readonly VmMain _main;
        private readonly SettingsService _settings;
        private readonly NavigationService2 _nav;

        private RelayCommand _menuCommand;
        private RelayCommand<BoundaryResult> _editLocationPrefCommand;

        #endregion Fields

        #region Constructors

        public VmLocationSettings()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            // Both values are read once from VmMain; when the menu icon is disabled, the image
            // name is an empty string.
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
        }

        #endregion Constructors

        #region Public Methods

        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion Public Methods

        #region Public Properties

        public LocationPrefOption Outside
        {
            get
            {
                // There is no local copy: the getter reads SettingsService on every call, and the
                // setter writes straight to it.
                return _settings.LocPrefOutside;
            }
            set
            {
                // The value is compared first so that assigning the same value raises no change
                // notification. Near, InsideNear and Inside follow the same pattern.
                if (_settings.LocPrefOutside != value)
                {
                    _settings.LocPrefOutside = value;
                    RaisePropertyChanged();
                }
            }
        }

        public LocationPrefOption Near
        {
            get
            {
                return _settings.LocPrefNear;
            }
            set
            {
                if (_settings.LocPrefNear != value)
                {
                    _settings.LocPrefNear = value;
                    RaisePropertyChanged();
                }
            }
        }

        public LocationPrefOption InsideNear
        {
            get
            {
                return _settings.LocPrefInsideNear;
            }
            set
            {
                if (_settings.LocPrefInsideNear != value)
                {
                    _settings.LocPrefInsideNear = value;
                    RaisePropertyChanged();
                }
            }
        }

        public LocationPrefOption Inside
        {
            get
            {
                return _settings.LocPrefInside;
            }
            set
            {
                if (_settings.LocPrefInside != value)
                {
                    _settings.LocPrefInside = value;
                    RaisePropertyChanged();
                }
            }
        }

        public RelayCommand MenuCommand
        {
            get
            {
                return _menuCommand ?? (_menuCommand = new RelayCommand(
                    MenuCommandExecute, MenuCommandCanExecute));
            }
        }

        private bool MenuCommandCanExecute()
        {
            return !IsBusy;
        }

        private void MenuCommandExecute()
        {
            // Opening the menu only sets a flag on the shared VmMain instance.
            _main.IsMenuVisible = true;
        }

        public bool IsMenuIconEnabled { get; }

        public string menuImage { get; }

        public RelayCommand<BoundaryResult> EditLocationPrefCommand
        {
            get
            {
                return _editLocationPrefCommand ?? (_editLocationPrefCommand = new RelayCommand<BoundaryResult>(
                    EditLocationPrefCommandExecute, EditLocationPrefCommandCanExecute));
            }
        }

        private bool EditLocationPrefCommandCanExecute(BoundaryResult parameter)
        {
            return !IsBusy;
        }

        private async void EditLocationPrefCommandExecute(BoundaryResult parameter)
        {
            // The busy entry lasts for the whole modal round trip, which disables both commands
            // through OnIsBusyChanged. The outer finally removes it even if an exception escapes.
            AddBusy("Navigating");

            try
            {
                LocationPrefOption initialPref;
                // Selects the preference the editor starts with. For example, BoundaryResult.Near
                // starts from the Near property, which is _settings.LocPrefNear.
                switch (parameter)
                {
                    case BoundaryResult.Outside:
                        {
                            initialPref = Outside;
                            break;
                        }
                    case BoundaryResult.Near:
                        {
                            initialPref = Near;
                            break;
                        }
                    case BoundaryResult.InsideNear:
                        {
                            initialPref = InsideNear;
                            break;
                        }
                    case BoundaryResult.Inside:
                        {
                            initialPref = Inside;
                            break;
                        }
                    default:
                        // A BoundaryResult not listed above throws here, before any modal is
                        // pushed, so there is nothing to pop.
                        throw new ArgumentOutOfRangeException(nameof(parameter), parameter, null);
                }

                var vmEdit = new VmEditLocationPref(parameter, initialPref);
                await _nav.PushModal(ViewKey.EditLocationPref, vmEdit);

                try
                {
                    // Waits until the modal supplies a preference or its task is cancelled. On
                    // cancellation, control skips the write-back below.
                    var pref = await vmEdit.Execute();
                    // The write-back goes through the properties, so the setting changes and
                    // PropertyChanged is raised only when the chosen value differs. Values that
                    // reach this point all passed the first switch, so default is not reached for
                    // them.
                    switch (parameter)
                    {
                        case BoundaryResult.Outside:
                            {
                                Outside = pref;
                                break;
                            }
                        case BoundaryResult.Near:
                            {
                                Near = pref;
                                break;
                            }
                        case BoundaryResult.InsideNear:
                            {
                                InsideNear = pref;
                                break;
                            }
                        case BoundaryResult.Inside:
                            {
                                Inside = pref;
                                break;
                            }
                        default:
                            break;
                    }
                }
                catch (TaskCanceledException)
                {
                    // OK
                }
                finally
                {
                    // Runs after a result, after a cancellation, and after any other exception
                    // from the modal; other exceptions continue out after the pop.
                    _nav.PopModal();
                }
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Both commands read IsBusy, so they are re-checked on every busy change.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            MenuCommand.RaiseCanExecuteChanged();
            EditLocationPrefCommand.RaiseCanExecuteChanged();
        }

        #endregion Protected Methods
    }
}
