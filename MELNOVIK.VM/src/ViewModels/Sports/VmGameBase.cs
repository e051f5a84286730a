using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;

namespace MELNOVIK.ViewModels.Sports
{
    /// <summary>
    /// Base of every row on the game list (GameModel, TntModel, TntLineModel). It holds the game
    /// the row shows and the list's selection and more commands; what a row offers and which of its
    /// picks are on the bet slip is left to the subclasses.
    /// </summary>
    public abstract class VmGameBase : ViewModelBase
    {
        protected VmGameBase(Game game, ICommand selectionCommand, ICommand moreCommand)
        {
            this.Game = game ?? throw new ArgumentNullException("game");
            this.SelectionCommand = selectionCommand;
            this.MoreCommand = moreCommand;
        }

        /// <summary>
        /// The game shown by this row. Tournament competitor rows share their owner's game.
        /// </summary>
        public Game Game { get; }

        public int GameId => this.Game.Id;

        /// <summary>
        /// Picks the row layout on the game list.
        /// </summary>
        public Sport Sport => this.Game.Sport;

        public DateTime GameDt => this.Game.GameDt;

        public string Heading => this.Game.Heading;

        public string Banner1 => this.Game.Banner1;

        public string Banner2 => this.Game.Banner2;

        /// <summary>
        /// Executed with a GameSelectionArgs or TntSelectionArgs when a line of this row is tapped.
        /// </summary>
        public ICommand SelectionCommand { get; }

        /// <summary>
        /// Opens the game's props and periods; executed with the GameId. Null for tournament
        /// competitor rows.
        /// </summary>
        public ICommand MoreCommand { get; }

        /// <summary>
        /// Called for every row when a selection is added to the bet slip; rows mark their pick
        /// when the key is theirs.
        /// </summary>
        internal virtual void SelectionAddedToBetSlip(SelectionKey key) { }

        internal virtual void SelectionRemovedFromBetSlip(SelectionKey key) { }
    }
}
