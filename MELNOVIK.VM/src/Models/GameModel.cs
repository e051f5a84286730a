/*
 * Wraps a single non-TNT Game as a row view model that reads VTeam, VPitch, numbers and line text
 * straight from the Game, and holds one selection flag per play. The constructor works out which
 * line types exist and seeds each available play's flag from the VmBetSlip resolved from
 * SimpleIoc. After that, the flags are driven by SelectionAddedToBetSlip and
 * SelectionRemovedFromBetSlip, which GameGroup forwards. When a play is chosen,
 * CreateSelectionArgs packages its raw expected points and odds.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Models
{
    public class GameModel : VmGameBase
    {
        public GameModel(Game game, ICommand selectionCommand, ICommand moreCommand)
            : base(game, selectionCommand, moreCommand)
        {
            if (game == null)
                throw new ArgumentNullException("game");
            // TNT games carry competitor lines and are modelled by TntModel, so a TNT game is
            // rejected here.
            if (game.Sport == Sport.TNT)
                throw new InvalidOperationException("Game.Sport cannot be Sport.TNT");

            // determine what lines we have
            this.HasSpread = !(string.IsNullOrEmpty(game.GameLine.VSpreadPoints) || string.IsNullOrEmpty(game.GameLine.HSpreadPoints));
            // A line type counts as present only if both sides are non-empty. For example,
            // OverPoints "OV 45.5" with an empty UnderPoints leaves HasTotal false.
            this.HasTotal = !(string.IsNullOrEmpty(game.GameLine.OverPoints) || string.IsNullOrEmpty(game.GameLine.UnderPoints));
            this.HasMoneyLine = !(string.IsNullOrEmpty(game.GameLine.VOdds) || string.IsNullOrEmpty(game.GameLine.HOdds));
            // A draw line applies only to SOC games, needs a money line, and takes its value from
            // VSpec, the same field DOdds shows.
            this.HasDrawLine = game.Sport == Sport.SOC && HasMoneyLine && !string.IsNullOrEmpty(game.GameLine.VSpec);

            // determine which lines are on bet slip if any
            var vm = SimpleIoc.Default.GetInstance<VmBetSlip>();
            // Flags are written to the backing fields, so no change notifications fire during
            // construction. Plays whose line is absent keep false.
            if (this.HasSpread)
            {
                _vSpreadIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.VSpread));
                _hSpreadIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.HSpread));
            }
            if (this.HasTotal)
            {
                _overIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.Over));
                _underIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.Under));
            }
            if (this.HasMoneyLine)
            {
                _vmlIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.VML));
                _hmlIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.HML));
                // Nested under the money line check because HasDrawLine already requires
                // HasMoneyLine.
                if (this.HasDrawLine)
                    _drawIsSelected = vm.IsOnBetSlip(new SelectionKey(game.Id, GamePlay.Draw));
            }
        }

        public bool HasPropsOrPeriods => this.Game.HasPeriods || this.Game.HasProps;

        public GameStat GameStat => this.Game.GameStat;

        // although all game data and lines are readonly once the Game model instance is built, live scoring does update things
        // therefore we expose public properties rather than caching data properties at start as this is not viewmodel data
        public int VNum => this.Game.VNum;

        public int HNum => this.Game.HNum;

        /// <summary>
        /// Derived rather than stored: an HNum of 102 gives a DNum of 103.
        /// </summary>
        public int DNum => this.Game.HNum + 1;

        public string VTeam => this.Game.VTeam;

        public string HTeam => this.Game.HTeam;

        public string VPitch => this.Game.VPitch;

        public string HPitch => this.Game.HPitch;

        /// <summary>
        /// These line accessors use null-conditional access and return null when GameLine is null.
        /// </summary>
        public string VOdds => this.Game.GameLine?.VOdds;

        public string HOdds => this.Game.GameLine?.HOdds;

        public string DOdds => this.Game.GameLine?.VSpec;

        /// <summary>
        /// Shortens the over prefix for display, so "OV 45.5" becomes "o45.5". Text without that
        /// prefix comes back unchanged.
        /// </summary>
        public string OverPoints => this.Game.GameLine?.OverPoints?.Replace("OV ", "o");

        public string OverOdds => this.Game.GameLine?.OverOdds;

        /// <summary>
        /// Same shortening for the under side: "UN 45.5" becomes "u45.5".
        /// </summary>
        public string UnderPoints => this.Game.GameLine?.UnderPoints?.Replace("UN ", "u");

        public string UnderOdds => this.Game.GameLine?.UnderOdds;

        public string VSpreadPoints => this.Game.GameLine?.VSpreadPoints;

        public string VSpreadOdds => this.Game.GameLine?.VSpreadOdds;

        public string HSpreadPoints => this.Game.GameLine?.HSpreadPoints;

        public string HSpreadOdds => this.Game.GameLine?.HSpreadOdds;

        /// <summary>
        /// These are fixed in the constructor and do not follow later changes to GameLine.
        /// </summary>
        public bool HasSpread { get; private set; }

        public bool HasTotal { get; private set; }

        public bool HasMoneyLine { get; private set; }

        public bool HasDrawLine { get; private set; }

        /// <summary>
        /// Set raises PropertyChanged only when the value actually changes, so repeated bet slip
        /// notifications for the same state cause no extra UI updates.
        /// </summary>
        public bool VSpreadIsSelected
        {
            get => _vSpreadIsSelected;
            set => this.Set(() => this.VSpreadIsSelected, ref _vSpreadIsSelected, value);
        }

        public bool HSpreadIsSelected
        {
            get => _hSpreadIsSelected;
            set => this.Set(() => this.HSpreadIsSelected, ref _hSpreadIsSelected, value);
        }

        public bool OverIsSelected
        {
            get => _overIsSelected;
            set => this.Set(() => this.OverIsSelected, ref _overIsSelected, value);
        }

        public bool UnderIsSelected
        {
            get => _underIsSelected;
            set => this.Set(() => this.UnderIsSelected, ref _underIsSelected, value);
        }

        public bool VmlIsSelected
        {
            get => _vmlIsSelected;
            set => this.Set(() => this.VmlIsSelected, ref _vmlIsSelected, value);
        }

        public bool HmlIsSelected
        {
            get => _hmlIsSelected;
            set => this.Set(() => this.HmlIsSelected, ref _hmlIsSelected, value);
        }

        public bool DrawIsSelected
        {
            get => _drawIsSelected;
            set => this.Set(() => this.DrawIsSelected, ref _drawIsSelected, value);
        }

        private bool _vSpreadIsSelected;
        private bool _hSpreadIsSelected;
        private bool _overIsSelected;
        private bool _underIsSelected;
        private bool _vmlIsSelected;
        private bool _hmlIsSelected;
        private bool _drawIsSelected;

        /// <summary>
        /// Copies the raw expected points and odds for the chosen play from GameLine. Money line
        /// and draw plays carry odds only, and any play not listed throws.
        /// </summary>
        internal CreateSelectionArgs CreateSelectionArgs(GamePlay play)
        {
            var args = new CreateSelectionArgs
            {
                GameId = this.Game.Id,
                Play = play,
            };
            switch (play)
            {
                case GamePlay.VSpread:
                    args.ExpectedPoints = Game.GameLine.RawVSpread;
                    args.ExpectedOdds = Game.GameLine.RawVSpreadOdds;
                    break;
                case GamePlay.HSpread:
                    args.ExpectedPoints = Game.GameLine.RawHSpread;
                    args.ExpectedOdds = Game.GameLine.RawHSpreadOdds;
                    break;
                case GamePlay.VML:
                    args.ExpectedOdds = Game.GameLine.RawVOdds;
                    break;
                case GamePlay.HML:
                    args.ExpectedOdds = Game.GameLine.RawHOdds;
                    break;
                case GamePlay.Draw:
                    args.ExpectedOdds = Game.GameLine.RawVSpecOdds;
                    break;
                case GamePlay.Over:
                    args.ExpectedPoints = Game.GameLine.RawTotalOver;
                    args.ExpectedOdds = Game.GameLine.RawOverOdds;
                    break;
                case GamePlay.Under:
                    args.ExpectedPoints = Game.GameLine.RawTotalUnder;
                    args.ExpectedOdds = Game.GameLine.RawUnderOdds;
                    break;
                default:
                    throw new InvalidOperationException($"Unsupported play: {play}");
            }
            return args;
        }

        /// <summary>
        /// Maps a play to its flag; a play with no flag reads as false.
        /// </summary>
        internal bool GetIsSelected(GamePlay play)
        {
            switch (play)
            {
                case GamePlay.VSpread: return VSpreadIsSelected;
                case GamePlay.HSpread: return HSpreadIsSelected;
                case GamePlay.Over: return OverIsSelected;
                case GamePlay.Under: return UnderIsSelected;
                case GamePlay.VML: return VmlIsSelected;
                case GamePlay.HML: return HmlIsSelected;
                case GamePlay.Draw: return DrawIsSelected;
            }
            return false;
        }

        /// <summary>
        /// A play with no matching flag is ignored.
        /// </summary>
        internal void SetIsSelected(GamePlay play, bool value)
        {
            switch(play)
            {
                case GamePlay.VSpread: VSpreadIsSelected = value; break;
                case GamePlay.HSpread: HSpreadIsSelected = value; break;
                case GamePlay.Over: OverIsSelected = value; break;
                case GamePlay.Under: UnderIsSelected = value; break;
                case GamePlay.VML: VmlIsSelected = value; break;
                case GamePlay.HML: HmlIsSelected = value; break;
                case GamePlay.Draw: DrawIsSelected = value; break;
            }
        }

        /// <summary>
        /// Keys for other games are ignored, so the group can broadcast every bet slip change to
        /// all of its rows.
        /// </summary>
        internal override void SelectionAddedToBetSlip(SelectionKey key)
        {
            if (key.GameId == GameId)
                SetIsSelected(key.Play, true);
        }

        internal override void SelectionRemovedFromBetSlip(SelectionKey key)
        {
            if (key.GameId == GameId)
                SetIsSelected(key.Play, false);
        }
    }

    /// <summary>
    /// Pairs a game view model with the play chosen on it.
    /// </summary>
    public class GameSelectionArgs
    {
        public GameSelectionArgs(VmGameBase game, GamePlay play)
        {
            this.Game = game;
            this.Play = play;
        }

        public VmGameBase Game { get; }

        public GamePlay Play { get; }
    }
}
