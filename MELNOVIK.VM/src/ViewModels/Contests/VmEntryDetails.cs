/*
 * Builds the screen model for one contest entry: the constructor resolves its services from the
 * SimpleIoc container, subscribes to the picks-submitted message and starts an asynchronous load.
 * LoadEntry fetches the entry details from the mobile contest service. It wraps each previous leg,
 * and the current leg, together with that leg's wagers into EntryLeg items, then publishes them
 * through Legs, CurrentLeg and AllowAwPicks. PlaySlipCommand is enabled only when the current leg
 * is Active, AllowAwPicks is set and nothing is busy or refreshing, so every setter that feeds
 * this rule re-queries the command. A picks submission reloads the entry, and Cleanup ends that
 * subscription. A second class shows the flattened sports picks of one leg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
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
	public class VmEntryDetails : VmStgBase
	{
		private readonly int _entryId;
		private readonly IApiServiceFactory _svcFactory;
		private readonly NavigationService2 _nav;
		private readonly VmNotification _notify;
		private readonly VmMain _main;

		public VmEntryDetails(int entryId, string contestName, byte entrySeq)
		{
			_entryId = entryId;
			ContestName = contestName;
			EntrySeq = entrySeq;
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_nav = SimpleIoc.Default.GetInstance<NavigationService2>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
			_main = SimpleIoc.Default.GetInstance<VmMain>();

			// The menu icon image is set only when the main view model has IsDefaultBetEnabled;
			// otherwise an empty image name is used.
			IsMenuIconEnabled = _main.IsDefaultBetEnabled;
			menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;

			// Each picks submission message reaches OnPicksSubmitted and reloads this entry; the
			// matching Unsubscribe in Cleanup ends these reloads.
			Messaging.Subscribe<SubmitSportsBetResp>(
				this, MessageType.SportsContestPicksSubmitted, OnPicksSubmitted);

			// LoadEntry is async void, so the constructor returns before any data arrives;
			// IsRefreshing reports the load in progress, and failures are handled inside the
			// method.
			LoadEntry();
		}

		public override void Cleanup()
		{
			Messaging.Unsubscribe<SubmitSportsBetResp>(
				this, MessageType.SportsContestPicksSubmitted);

			base.Cleanup();
		}

		public string ContestName { get; }
		public byte EntrySeq { get; }
        private ContestLeg _currentLeg;
		public ContestLeg CurrentLeg
        {
            get => _currentLeg;
            private set
            {
                // The equality guard skips redundant notifications; a real change re-queries
                // PlaySlipCommand because its CanExecute reads CurrentLeg.
                if (_currentLeg == value)
                    return;

                _currentLeg = value;
                RaisePropertyChanged(nameof(CurrentLeg));

                PlaySlipCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _allowAwPicks;
        public bool AllowAwPicks
        {
            get => _allowAwPicks;
            private set
            {
                if (_allowAwPicks == value)
                    return;

                _allowAwPicks = value;
                RaisePropertyChanged(nameof(AllowAwPicks));

                PlaySlipCommand.RaiseCanExecuteChanged();
            }
        }

        public SmartCollection<EntryLeg> Legs { get; } = new SmartCollection<EntryLeg>();

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            private set
            {
                // IsRefreshing is part of the PlaySlipCommand rule, so each change of value
                // re-queries the command.
                if (_isRefreshing != value)
                {
                    _isRefreshing = value;
                    RaisePropertyChanged(nameof(IsRefreshing));

                    PlaySlipCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

        private RelayCommand _menuCommand;
        public RelayCommand MenuCommand
        {
            get
            {
                return _menuCommand ?? (_menuCommand = new RelayCommand(
                           MenuCommandExecute, MenuCommandCanExecute));
            }
        }
        private bool MenuCommandCanExecute() => !IsBusy;
        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        private RelayCommand<EntryLeg> _viewPicksCommand;
        public RelayCommand<EntryLeg> ViewPicksCommand
        {
            get
            {
                return _viewPicksCommand ?? (_viewPicksCommand = new RelayCommand<EntryLeg>(
                           ViewPicksCommandExecute, ViewPicksCommandCanExecute));
            }
        }
        /// <summary>
        /// A leg without picks disables the command for that item, so ViewPicksCommandExecute is
        /// only reached for legs that have picks.
        /// </summary>
        private bool ViewPicksCommandCanExecute(EntryLeg value) => value.HasPicks;
        private async void ViewPicksCommandExecute(EntryLeg value)
        {
            // Only sports contests open a leg detail screen; other contest types do nothing, which
            // matches VmSportsEntryLegDetails throwing for non-sports legs.
            if (value.Contest.ContestType == ContestType.Sports)
            {
                await _nav.NavigateContestSportsEntryLegDetails(new VmSportsEntryLegDetails(value));
            }
        }

        private RelayCommand _playSlipCommand;
        public RelayCommand PlaySlipCommand
        {
            get
            {
                return _playSlipCommand ?? (_playSlipCommand = new RelayCommand(
                           PlaySlipCommandExecute, PlaySlipCommandCanExecute));
            }
        }
        /// <summary>
        /// Example: an Active current leg with AllowAwPicks true gives false while LoadEntry has
        /// IsRefreshing true, and it turns true once the refresh ends and that setter re-queries
        /// the command.
        /// </summary>
        private bool PlaySlipCommandCanExecute() =>
            !IsBusy && !IsRefreshing && CurrentLeg != null && CurrentLeg.LegStatus == ContestLegStatus.Active && AllowAwPicks;
        private async void PlaySlipCommandExecute()
        {
            // CurrentLeg.Leg is read below, so a null leg returns before the busy state is
            // entered.
            if (CurrentLeg == null)
                return;

            // The same key is passed to RemoveBusy in finally, so the busy state, and with it both
            // commands' CanExecute, is restored even if navigation throws.
            AddBusy("Navigating");
            try
            {
                await _nav.NavigateContestSportsPlaySlip(_entryId, CurrentLeg.Leg, ContestName);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        private async void LoadEntry()
        {
            IsRefreshing = true;
            try
            {
                // Clearing first means a reload never shows the old legs while the request is in
                // flight, and the null CurrentLeg disables PlaySlipCommand until the new data
                // arrives.
                CurrentLeg = null;
                Legs.Clear();

                var svc = _svcFactory.CreateMobileContestService();

                var req = new GetEntryDetailsArgs
                {
                    EntryId = _entryId
                };
                var resp = await svc.GetEntryDetails(req);

                var legs = new List<EntryLeg>();
                // The EntryLeg list is built off the UI thread into a local list; the bound Legs
                // collection is only touched after the await returns.
                await Task.Run(() =>
                {
                    // Each previous leg is marked non-current, gets no command and receives only
                    // the wagers whose Leg matches its number; for example, wagers on legs 1, 1
                    // and 2 give leg 1 two wagers and leg 2 one wager.
                    foreach (var cl in resp.PreviousLegs)
                        legs.Add(new EntryLeg(
                                     resp.Contest, cl, false, EntrySeq,
                                     resp.Wagers.Where(w => w.Leg == cl.Leg).ToList(), null));

                    // The current leg, when the response has one, is added last, flagged as
                    // current and given PlaySlipCommand.
                    if (resp.CurrentLeg != null)
                        legs.Add(new EntryLeg(
                                     resp.Contest, resp.CurrentLeg, true, EntrySeq,
                                     resp.Wagers.Where(w => w.Leg == resp.CurrentLeg.Leg).ToList(), PlaySlipCommand));
                });

                CurrentLeg = resp.CurrentLeg;

                Legs.AddRange(legs);
                // If the request fails, CurrentLeg stays null from the reset above, while
                // AllowAwPicks keeps its previous value.
                AllowAwPicks = resp.Contest.AllowAwPicks;
            }
            catch (Exception ex)
            {
                // Errors from the request or from building the legs go to the notification service
                // instead of escaping the async void method.
                await _notify.HandleException(ex);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private void OnPicksSubmitted(object sender, SubmitSportsBetResp args)
        {
            LoadEntry();
        }

        /// <summary>
        /// Both commands read IsBusy in their CanExecute, so each busy change must re-query them.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            MenuCommand.RaiseCanExecuteChanged();
            PlaySlipCommand.RaiseCanExecuteChanged();
        }
	}

	/// <summary>
	/// Presents one sports leg without further loading: it copies the contest name, leg number,
	/// description and entry sequence from the EntryLeg, and flattens every detail of every wager
	/// on the leg into Picks.
	/// </summary>
	public class VmSportsEntryLegDetails : VmStgBase
    {
        private readonly VmMain _main;

		public VmSportsEntryLegDetails(EntryLeg entryLeg)
        {
            // Details are cast to ContestWagerDetailSports below, so legs from other contest types
            // are rejected before any cast.
            if (entryLeg.Contest.ContestType != ContestType.Sports)
                throw new InvalidOperationException(
                    $"{nameof(VmSportsEntryLegDetails)} can be used with sports contests only.");

            _main = SimpleIoc.Default.GetInstance<VmMain>();

            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;

            ContestName = entryLeg.Contest.Name;
            LegNum = entryLeg.Leg.Leg;
            LegName = entryLeg.Leg.LegDesc;
            EntrySeq = entryLeg.EntrySeq;

            // Picks keeps wager order, then detail order within each wager; for example, wagers
            // with 2 and 3 details give 5 picks.
            Picks = new List<ContestWagerDetailSports>();
            foreach (var wager in entryLeg.LegWagers)
            {
                foreach (var detail in wager.Details)
                    Picks.Add((ContestWagerDetailSports) detail);
            }
        }

        public string ContestName { get; }
        public byte LegNum { get; }
        public string LegName { get; }
        public int EntrySeq { get; }

        public IList<ContestWagerDetailSports> Picks { get; }

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

		private RelayCommand _menuCommand;
        public RelayCommand MenuCommand
        {
            get
            {
                return _menuCommand ?? (_menuCommand = new RelayCommand(
                           MenuCommandExecute, MenuCommandCanExecute));
            }
        }
        private bool MenuCommandCanExecute() => !IsBusy;
        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        /// <summary>
        /// Only MenuCommand depends on IsBusy in this class, so it is the only command re-queried.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            MenuCommand.RaiseCanExecuteChanged();
        }
    }

    class VmSportsPickDetails
    {

    }
}
