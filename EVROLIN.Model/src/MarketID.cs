using System.Runtime.Serialization;

namespace EVROLIN.Model
{
    /// <summary>
    /// The kind of bet a live market offers.
    /// </summary>
    public enum MarketType
    {
        Total, StraightUpMoneyLine, Spread, AltSpread, GameWinner, GameWinner2, GameLines, GameLinesTwoWay,
        OverUnderTwoWay, OverUnderThreeWay, Handicap, HandicapThreeWay, MatchLinesTenMinute, HalfTimeResult,
        PeriodWinner, NextGoal, GameGoal, GameGoals, GameCorners, MostCorners, GameBookings, GameTds, PlayerGoals,
        PlayerTds, PlayerToScore, TeamProp1, TeamProp2, FieldGoals, FgLength, KickLength, PassLength, RushLength,
        RushRecYards, Sacks, Comps
    }

    /// <summary>
    /// The part of the match a live market is settled on.
    /// </summary>
    public enum MatchSegment
    {
        Match, Game, Games, Set, FirstSet, SecondSet, SetPart, Points
    }

    /// <summary>
    /// What the app knows of a market from its id alone.
    /// </summary>
    public class MarketData
    {
        public int NumOutcomes { get; set; }
    }

    /// <summary>
    /// Identifies a live market by sport, market type and match segment. Compared by value;
    /// Empty (the default) is no market.
    /// </summary>
    [DataContract]
    public struct MarketID
    {
        public static readonly MarketID Empty = default(MarketID);

        public MarketID(SportType sport, MarketType marketType, MatchSegment segment)
        {
            Sport = sport;
            MarketType = marketType;
            Segment = segment;
        }

        [DataMember]
        public SportType Sport { get; private set; }
        [DataMember]
        public MarketType MarketType { get; private set; }
        [DataMember]
        public MatchSegment Segment { get; private set; }

        /// <summary>
        /// Three-way markets have a draw outcome besides the two sides.
        /// </summary>
        public static MarketData GetMarketData(MarketID market)
        {
            switch (market.MarketType)
            {
                case MarketType.GameLines:
                case MarketType.OverUnderThreeWay:
                case MarketType.HandicapThreeWay:
                case MarketType.MatchLinesTenMinute:
                case MarketType.HalfTimeResult:
                    return new MarketData { NumOutcomes = 3 };
                default:
                    return new MarketData { NumOutcomes = 2 };
            }
        }

        public override string ToString() => $"{Segment} {MarketType}";
    }

    public enum PropType
    {
        Other, Spread, Total
    }

    public enum PropStatus
    {
        Unpublished, Published, Active
    }
}
