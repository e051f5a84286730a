/*
 * Orders game groups by their league's LeagueOrder, ascending, so lower-ordered leagues' groups
 * come first.
 */
using System.Collections.Generic;


namespace MELNOVIK.ViewModels.Live
{
    public class GameGroupComparer : Comparer<GameGroup>
    {
        public override int Compare(GameGroup x, GameGroup y)
        {
            return x.League.LeagueOrder.CompareTo(y.League.LeagueOrder);
        }
    }
}
