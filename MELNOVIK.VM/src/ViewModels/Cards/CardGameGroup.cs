/*
 * Groups card games for a collection view under one league description and one game date, both
 * fixed at construction.
 */
using System;


namespace MELNOVIK.ViewModels.Cards
{
    public class CardGameGroup : CollectionViewGroup<VmCardGame>
    {
        public CardGameGroup(string leagueDesc, DateTime gameDate)
        {
            LeagueDesc = leagueDesc;
            GameDate = gameDate;
        }
        public string LeagueDesc { get; }
        public DateTime GameDate { get; }
    }
}
