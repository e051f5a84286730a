/*
 * Models the bets a set of selections could form before placement. PotentialBetBase holds the
 * shared risk, payout, odds multiplier and validity fields; straight bets carry one detail, while
 * parlays and teasers carry a list. PotentialBets bundles a list of straight bets with one parlay
 * and one teaser. Errors can sit on a bet and on each of its details.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class PotentialBetBase
    {
        [DataMember]
        public decimal MinRisk { get; set; }
        [DataMember]
        public decimal MaxRisk { get; set; }
        [DataMember]
        public decimal BuyPointsMaxBet { get; set; }
        [DataMember]
        public double BetOddsMult { get; set; }
        [DataMember]
        public decimal MaxPayout { get; set; }
        /// <summary>
        /// BetIsValid and HasFatalErrors are stored separately; nothing here derives either flag
        /// from Errors.
        /// </summary>
        [DataMember]
        public bool BetIsValid { get; set; }
        [DataMember]
        public bool HasFatalErrors { get; set; }
        [DataMember]
        public List<ApiFault2> Errors { get; set; }
    }

    /// <summary>
    /// The base and derived classes all carry DataContract, so inherited DataMember fields are
    /// written along with each subclass's own.
    /// </summary>
    [DataContract]
    public class PotentialMultiBetBase : PotentialBetBase
    {
        [DataMember]
        public List<PotentialBetDetail> Details { get; set; }
    }

    [DataContract]
    public class PotentialStraightBet : PotentialBetBase
    {
        [DataMember]
        public PotentialBetDetail Detail { get; set; }
    }

    [DataContract]
    public class PotentialBetDetail
    {
        [DataMember]
        public int SelectionIndex { get; set; }
        /// <summary>
        /// Points and Odds are nullable, so a detail may leave either unset.
        /// </summary>
        [DataMember]
        public float? Points { get; set; }
        [DataMember]
        public int? Odds { get; set; }
        [DataMember]
        public string Line { get; set; }
        [DataMember]
        public float PointsPurch { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ListedPitcher ListedPitch { get; set; }
        [DataMember]
        public List<ListedPitcher> ListedPitchOptions { get; set; }
        [DataMember]
        public List<PointBuyOption> PointBuyOptions { get; set; }
        [DataMember]
        public List<ApiFault2> Errors { get; set; }
    }

    [DataContract]
    public class PotentialParlayBet : PotentialMultiBetBase
    {
        [DataMember]
        public RobinBetInfo RobinInfo { get; set; }
    }

    [DataContract]
    public class PotentialTeaserBet : PotentialMultiBetBase
    {
        [DataMember]
        public List<PotentialTeaserBetType> AvailableTeasers { get; set; }
    }

    [DataContract]
    public class PotentialTeaserBetType
    {
        [DataMember]
        public int TeaserBtnIndex { get; set; }
        [DataMember]
        public string TeaserCaption { get; set; }
        [DataMember]
        public string TeaserDesc { get; set; }
        [DataMember]
        public int IdWagerType { get; set; }
        [DataMember]
        public double BetOddsMult { get; set; }

        /// <summary>
        /// The Sport key is repeated inside each TeaserPoints value; nothing here keeps the key and
        /// the inner Sport equal.
        /// </summary>
        [DataMember]
        public Dictionary<Sport, TeaserPoints> SportPoints { get; set; }
    }

    [DataContract]
    public class TeaserPoints
    {
        [DataMember]
        public Sport Sport { get; set; }
        /// <summary>
        /// Side and Total are nullable, so either may be absent for a sport.
        /// </summary>
        [DataMember]
        public float? Side { get; set; }
        [DataMember]
        public float? Total { get; set; }
    }

    [DataContract]
    public class PotentialBets
    {
        [DataMember]
        public List<PotentialStraightBet> StraightBets { get; set; }
        /// <summary>
        /// ParlayBet and TeaserBet are single objects, while StraightBets is a list.
        /// </summary>
        [DataMember]
        public PotentialParlayBet ParlayBet { get; set; }
        [DataMember]
        public PotentialTeaserBet TeaserBet { get; set; }
    }
}
