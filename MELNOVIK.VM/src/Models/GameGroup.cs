/*
 * Builds a titled group of game view models and keeps them in the visible collection when expanded
 * or in CollapsedItems when collapsed. A TNT game becomes a TntModel row followed by one row per
 * competitor, and any other game becomes a single GameModel. Bet slip changes, lookups,
 * replacements and removals all act on whichever list matches IsExpanded, so the hidden list stays
 * current while the group is collapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Models
{
    public class GameGroup : CollectionViewGroup<VmGameBase>
    {
        public GameGroup(string groupTitle, bool isExpanded, IEnumerable<Game> games, ICommand selectionCommand, ICommand moreCommand)
        {
            this.GroupTitle = groupTitle;
            this.IsExpanded = isExpanded;
            var gameModels = new List<VmGameBase>();
            // Competitor rows go straight after their TntModel, so each TNT game forms one
            // contiguous run of rows, which ReplaceGame relies on when it rebuilds that run in
            // place.
            foreach (var g in games)
                if (g.Sport == Sport.TNT)
                {
                    var tntGame = new TntModel(g, selectionCommand, moreCommand);
                    gameModels.Add(tntGame);
                    gameModels.AddRange(tntGame.Competitors);
                }
                else
                    gameModels.Add(new GameModel(g, selectionCommand, moreCommand));
            // Only one of the two lists receives the models, chosen by the expanded state.
            if (this.IsExpanded)
                base.Reset(gameModels);
            else
                this.CollapsedItems = gameModels;
        }

        public string GroupTitle { get; }

        /// <summary>
        /// Each row decides for itself whether the key concerns it: a TntModel header ignores it
        /// and its competitor rows respond.
        /// </summary>
        internal void SelectionAddedToBetSlip(SelectionKey key)
        {
            if (this.IsExpanded)
                foreach (var g in this)
                    g.SelectionAddedToBetSlip(key);
            else
                foreach (var g in this.CollapsedItems)
                    g.SelectionAddedToBetSlip(key);
        }

        internal void SelectionRemovedFromBetSlip(SelectionKey key)
        {
            if (this.IsExpanded)
                foreach (var g in this)
                    g.SelectionRemovedFromBetSlip(key);
            else
                foreach (var g in this.CollapsedItems)
                    g.SelectionRemovedFromBetSlip(key);
        }

        internal bool ContainsGame(int gameId) => 
            this.IsExpanded ? this.Any(g => g.GameId == gameId) : this.CollapsedItems.Any(g => g.GameId == gameId);

        internal void ReplaceGame(Game game, ICommand selectionCommand, ICommand moreCommand)
        {
            var items = this.IsExpanded ? this : this.CollapsedItems;
            var idx = items.FirstOrDefault(g => g.GameId == game.Id);
            if (idx != null)
                if (game.Sport == Sport.TNT)
                {
                    // For a TNT game the whole run is rebuilt at the header's position. With items
                    // [A, T, c1, c2, B] the index is 1, and the three rows carrying T's game id
                    // are removed, leaving [A, B]. The new header then goes to 1 and the new
                    // competitors to 2 and 3.
                    var i = items.IndexOf(idx);
                    foreach (var g in items.Where(g => g.GameId == game.Id).ToArray()) // enumerate result of Linq loop, as we cannot modify while looping ;)
                        items.Remove(g);

                    var tntGame = new TntModel(game, selectionCommand, moreCommand);
                    items.Insert(i++, tntGame);
                    foreach (var c in tntGame.Competitors)
                        items.Insert(i++, c);
                }
                else
                {
                    // A non-TNT game is swapped by assigning its slot, so its neighbours keep
                    // their positions.
                    var i = items.IndexOf(idx);
                    if (i >= 0)
                        items[i] = new GameModel(game, selectionCommand, moreCommand);
                }
        }

        /// <summary>
        /// Removes the first match and then any further rows sharing the id, such as competitor
        /// rows, from whichever list is active.
        /// </summary>
        internal void RemoveGame(int gameId)
        {
            VmGameBase game;
            if (this.IsExpanded)
            {
                game = this.FirstOrDefault(a => a.GameId == gameId);
                this.Remove(game);
                foreach (var g in this.Where(a => a.GameId == gameId).ToArray())
                    this.Remove(g);
            }
            else
            {
                game = this.CollapsedItems.FirstOrDefault(a => a.GameId == gameId);
                this.CollapsedItems.Remove(game);
                foreach (var g in this.CollapsedItems.Where(a => a.GameId == gameId).ToArray())
                    this.CollapsedItems.Remove(g);
            }
        }
    }
}
