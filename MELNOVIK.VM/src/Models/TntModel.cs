/*
 * Models a TNT game as a header row, TntModel, which owns one TntLineModel per competitor line.
 * Each competitor row shares the header's Game and tracks its own bet slip selection by game id
 * and team number, while the header ignores bet slip changes. CreateSelectionArgs on a competitor
 * packages the game id, team number and raw odds used to add that competitor to the slip.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Models
{
    public class TntLineModel : VmGameBase
    {
        readonly TntModel _game;
        readonly TntLine _line;

        public TntLineModel(TntModel owner, TntLine line, ICommand selectionCommand)
            : base(owner.Game, selectionCommand, null)
        {
            _line = line ?? throw new ArgumentNullException("line");
            _game = owner;
            this.HasOdds = !string.IsNullOrEmpty(line.Odds);
            // A line without odds cannot be selected, so the bet slip lookup is skipped and
            // IsSelected stays false.
            if (!this.HasOdds)
                return;

            // determine which line is on bet slip if any
            var vm = SimpleIoc.Default.GetInstance<VmBetSlip>();
            // The key uses the team number where a GameModel key would use a play.
            this.IsSelected = vm.IsOnBetSlip(new SelectionKey(_game.GameId, line.TeamNumber));
        }

        public int TeamNumber => _line.TeamNumber;

        public string TeamName => _line.TeamName;

        public string Odds => _line.Odds;

        public TntResult Result => _line.Result;

        public bool HasOdds { get; private set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => this.Set(() => this.IsSelected, ref _isSelected, value);
        }
        private bool _isSelected;

        /// <summary>
        /// Sets TeamNum rather than Play, matching the key shape used for competitor selections.
        /// </summary>
        public CreateSelectionArgs CreateSelectionArgs()
        {
            return new CreateSelectionArgs
            {
                GameId = _game.GameId,
                TeamNum = TeamNumber,
                ExpectedOdds = _line.RawOdds,
            };
        }

        internal override void SelectionAddedToBetSlip(SelectionKey key)
        {
            if (key.GameId == GameId && key.TntTeamNum == TeamNumber)
                IsSelected = true;
        }

        internal override void SelectionRemovedFromBetSlip(SelectionKey key)
        {
            if (key.GameId == GameId && key.TntTeamNum == TeamNumber)
                IsSelected = false;
        }
    }

    public class TntModel : VmGameBase
    {
        public TntModel(Game game, ICommand selectionCommand, ICommand moreCommand)
            : base(game, selectionCommand, moreCommand)
        {
            if (game.Sport != Sport.TNT)
                throw new InvalidOperationException("Game.Sport must be Sport.TNT");

            // Passing this lets each competitor reach the owner's GameId. Rows are built once, so
            // a changed line list needs a new TntModel, as GameGroup.ReplaceGame creates.
            this.Competitors = new ObservableCollection<TntLineModel>(game.TntLines.Select((l) => new TntLineModel(this, l, selectionCommand)));
        }

        public bool HasPropsOrPeriods => this.Game.HasPeriods || this.Game.HasProps;

        public string Name => this.Game.VTeam;

        public ObservableCollection<TntLineModel> Competitors { get; private set; }

        /// <summary>
        /// Selections live on the competitor rows, which GameGroup holds beside this header and
        /// notifies directly.
        /// </summary>
        internal override void SelectionAddedToBetSlip(SelectionKey key)
        {
        }

        internal override void SelectionRemovedFromBetSlip(SelectionKey key)
        {
        }
    }

    /// <summary>
    /// Pairs a game view model with the chosen competitor's team number.
    /// </summary>
    public class TntSelectionArgs
    {
        public TntSelectionArgs(VmGameBase game, int teamNum)
        {
            this.Game = game;
            this.TntTeamNum = teamNum;
        }

        public VmGameBase Game { get; }

        public int TntTeamNum { get; }
    }
}
