/*
 * Enums for contests: their kind and wager format, how a pool is scored, and the lifecycle
 * statuses of contests, legs and pools.
 */
namespace MELNOVIK.Model.Contests
{
    public enum ContestType
    {
        Race,
        Sports
    }
    
    public enum WagerFormat
    {
        SingleWager,
        MultiWager
    }
    
    public enum ContestPoolType : byte
    {
        PickAll,
        PickAllDemote,
        PickNone,
        HighPointRank,
        LowPointRank,
        Elimination,
        TotalWinOver,
        TotalWinUnder,
        TotalWinExact,
        GenericRanked,
        GenericUnranked
    }

    /// <summary>
    /// The values are powers of two but the enum has no Flags attribute, so a combined value such
    /// as 3 prints as a number, and 0 has no name.
    /// </summary>
    public enum ContestStatus : byte
    {
        New = 1,
        Active = 2,
        Closed = 4,
        Canceled = 8
    }

    public enum ContestLegStatus
    {
        New,
        Active,
        ActiveClosed,
        Graded,
        Published,
        INACTIVE_TOO_MANY_MISSED
    }

    public enum ContestPoolStatus : byte
    {
        Pending,
        TieBreakerRequired,
        Graded,
        Published,
        Official
    }
}
