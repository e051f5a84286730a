/*
 * Drives a sports play slip for one entry and leg. The constructor resolves its services and
 * starts LoadPlaySlip. That method fetches the slip, wraps each returned game in a Game,
 * subscribes to each game's selection and property events, and gathers the required selection
 * pairs into MandatoryPicks. A selection change recounts the selected items across all games into
 * SelectedNumPicks, and both that recount and a TotalScore change run Validate. Validate sets
 * IsValid only when the leg requires a positive number of picks, exactly that many are selected
 * and each mandatory pair is selected, and IsValid gates ContinueCommand.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmSportsPlaySlip : VmStgBase
    {
        private readonly int _entryId;
        private readonly byte _leg;

        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly NavigationService2 _nav;

        public VmSportsPlaySlip(int entryId, byte leg, string contestName)
        {
            _entryId = entryId;
            _leg = leg;

            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            ContestName = contestName;

            LoadPlaySlip();
        }

        public string ContestName { get; }

        private ContestEntry _entry;
        public ContestEntry Entry
        {
            get => _entry;
            private set
            {
                if (_entry == value)
                    return;

                _entry = value;
                RaisePropertyChanged(nameof(Entry));
            }
        }

        private ContestLeg _currentLeg;
        public ContestLeg CurrentLeg
        {
            get => _currentLeg;
            private set
            {
                if (_currentLeg == value)
                    return;

                _currentLeg = value;
                RaisePropertyChanged(nameof(CurrentLeg));
            }
        }
        private int _requiredNumPicks;
        public int RequiredNumPicks
        {
            get => _requiredNumPicks;
            private set
            {
                if (_requiredNumPicks == value)
                    return;

                _requiredNumPicks = value;
                RaisePropertyChanged(nameof(RequiredNumPicks));
            }
        }

        private int _selectedNumPicks;
        public int SelectedNumPicks
        {
            get => _selectedNumPicks;
            private set
            {
                if (_selectedNumPicks == value)
                    return;

                _selectedNumPicks = value;
                RaisePropertyChanged(nameof(SelectedNumPicks));
            }
        }

        public SmartCollection<Game> Games { get; } = new SmartCollection<Game>();
        public SmartCollection<SportsSelectionPair> MandatoryPicks { get; } = new SmartCollection<SportsSelectionPair>();

        /// <summary>
        /// Starts as true, so the property reports the required count as met until Validate first
        /// runs after loading.
        /// </summary>
        private bool _isRequiredNumPicksSelected = true;
        public bool IsRequiredNumPicksSelected
        {
            get => _isRequiredNumPicksSelected;
            private set
            {
                if (_isRequiredNumPicksSelected == value)
                    return;

                _isRequiredNumPicksSelected = value;
                RaisePropertyChanged(nameof(IsRequiredNumPicksSelected));
            }
        }

        private bool _isValid;
        public bool IsValid
        {
            get => _isValid;
            private set
            {
                if (_isValid == value)
                    return;

                _isValid = value;
                RaisePropertyChanged(nameof(IsValid));

                ContinueCommand.RaiseCanExecuteChanged();
            }
        }

        private RelayCommand _continueCommand;
        public RelayCommand ContinueCommand
        {
            get
            {
                return _continueCommand ?? (_continueCommand = new RelayCommand(
                           ContinueCommandExecute, ContinueCommandCanExecute));
            }
        }
        private bool ContinueCommandCanExecute() => IsValid;
        private async void ContinueCommandExecute()
        {
            var picks = Games.Where(g => g.TotalScoreMandatory).ToList();

            if (picks.Count > 0)
            {
                AddBusy("Please wait...");
                try
                {
                }
                finally
                {
                    RemoveBusy("Please wait...");
                }
            }
        }

        private async void LoadPlaySlip()
        {
			// The same literal is passed to RemoveBusy in finally, so the busy entry is removed
			// even when the request or the mapping throws.
			AddBusy("Loading play slip...");
            try
            {
                var svc = _svcFactory.CreateMobileContestService();

                var req = new GetPlaySlipArgs
                {
                    EntryId = _entryId,
                    Leg = _leg
                };

                var resp = await svc.GetSportsPlaySlip(req);

                Entry = resp.Entry;
                CurrentLeg = resp.Leg;

                // CurrentLeg is dereferenced directly, so a response without a leg ends in the
                // catch block before the games are replaced.
                RequiredNumPicks = CurrentLeg.NumPicks;
                // The count is reset for the new slip and is next recomputed only by
                // Game_SelectionStateChanged.
                SelectedNumPicks = 0;

                // Handlers are detached from the previous Game instances before Games.Reset
                // replaces them, so games from an earlier load no longer recount or revalidate
                // this slip.
                foreach (var game in Games)
                {
                    game.SelectionStateChanged -= Game_SelectionStateChanged;
                    game.PropertyChanged -= Game_PropertyChanged;
                }

                Games.Reset(resp.Games.Select(g => new Game(g)));

                foreach (var game in Games)
                {
                    game.SelectionStateChanged += Game_SelectionStateChanged;
                    game.PropertyChanged += Game_PropertyChanged;
                }

                // MandatoryPicks is rebuilt from scratch, taking only pairs whose IsRequired
                // compares equal to true.
                MandatoryPicks.Clear();
                foreach (var game in Games)
                {
                    foreach (var pair in game.SelectionPairs)
                    {
                        if (pair.IsRequired == true)
                            MandatoryPicks.Add(pair);
                    }
                }

                // Validate runs once after loading so IsValid matches the new leg before any
                // selection; for example, 3 required with 0 selected gives IsValid false.
                Validate();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading play slip...");
            }
        }

        /// <summary>
        /// Recounts from scratch on every change instead of tracking differences: each pair adds up
        /// to two, one per side. For example, one pair with both sides selected and another with
        /// only the left side selected give 3.
        /// </summary>
        private void Game_SelectionStateChanged(object sender, EventArgs e)
        {
            var sum = 0;

            foreach (var game in Games)
            {
                foreach (var pair in game.SelectionPairs)
                {
                    if (pair.LeftItem.IsSelected == true)
                        sum++;

                    if (pair.RightItem.IsSelected == true)
                        sum++;
                }
            }

            SelectedNumPicks = sum;

            Validate();
        }

        private void Game_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a TotalScore change triggers revalidation; other game property changes are
            // ignored here.
            if (e.PropertyName == "TotalScore")
                Validate();
        }

        private void Validate()
        {
            // An exact match is required, so selecting too many fails as well as too few; for
            // example, 4 selected against 3 required gives false.
            IsRequiredNumPicksSelected = (SelectedNumPicks == RequiredNumPicks);

            var mandatorySelected = true;
            // The loop stops at the first pair whose IsSelected is false; an empty MandatoryPicks
            // leaves mandatorySelected true.
            foreach (var item in MandatoryPicks)
            {
                if (item.IsSelected == false)
                {
                    mandatorySelected = false;
                    break;
                }
            }

            // The RequiredNumPicks > 0 check keeps a slip that never loaded (0 required, 0
            // selected) from counting as valid; the IsValid setter re-queries ContinueCommand.
            IsValid =
                RequiredNumPicks > 0 &&
                IsRequiredNumPicksSelected &&
                mandatorySelected;
        }
    }
}
