/*
 * Contracts for live betting, used in two steps. CreateBetArgs asks about one outcome and gets
 * back a CreateBetResp with odds and minimum and maximum amounts. SellBetArgs then places that bet
 * by echoing CreateBetResp values and adding a stake and location data. SellBetsArgs does the same
 * for many items at once and shares format, culture and location across them. SellBetsResp reports
 * each item separately as an AggregateOperationResp, beside a single balance and set of location
 * results.
 */
using System;
using System.Collections.Generic;
using EVROLIN.Model;
using MELNOVIK.Model.Geolocation;
using MELNOVIK.ServiceModel.Geolocation;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Live
{
	//CreateBet/ValidateBet
	[DataContract]
	public class CreateBetArgs
	{
        [DataMember]
        public int PropId { get; set; }
        /// <summary>
        /// An int that CreateBetResp.Position echoes back; it is not the geolocation Position type
        /// that SellBetArgs.Geolocation uses.
        /// </summary>
        [DataMember]
        public int Position { get; set; }
        [DataMember]
        public Odds Odds { get; set; }
        /// <summary>
        /// This is non-nullable here but nullable in CreateBetResp, so a null Points from the
        /// response must become a concrete float before it can go into SellBetArgs.Points.
        /// </summary>
        [DataMember]
        public float Points { get; set; }
        [DataMember]
        public OddsFormat OddsFormat { get; set; }
        [DataMember]
        public string Culture { get; set; } //inbcoming request's culture
        [DataMember]
        public string ParentCulture { get; set; } //inbcoming request's parent culture
        [DataMember]
        public decimal? RiskAmount { get; set; } //optional, not an actual risk, but required contract input that must be a >=0  amount or null
    }

    //CreateBet/ValidateBet
    [DataContract]
    public class CreateBetResp
    {
        [DataMember]
        public int GameId { get; set; }
        [DataMember]
        public string GameTitle { get; set; }
        [DataMember]
        public int LeagueId { get; set; }
        [DataMember]
        public int PropId { get; set; }						
        [DataMember]
        public string PropTitle { get; set; }
        [DataMember]
        public PropType PropType { get; set; }
        [DataMember]
        public MarketID Market { get; set; }
        [DataMember]
        public float? Points { get; set; }
        [DataMember]
        public PropStatus PropStatus { get; set; }
        [DataMember]
        public int Position { get; set; }
        [DataMember]
        public string OutcomeName { get; set; }
        [DataMember]
        public Odds Odds { get; set; }
        [DataMember]
        public bool OutcomeFrozen { get; set; }
        [DataMember]
        public decimal MinBetAmount { get; set; }
        [DataMember]
        public decimal MaxBetAmount { get; set; }
    }

    /// <summary>
    /// Places one live bet. RiskAmount is a non-nullable decimal here, unlike the optional
    /// CreateBetArgs.RiskAmount, so an omitted value arrives as 0.
    /// </summary>
    [DataContract]
    public class SellBetArgs
    {
        [DataMember]
        public int PropId { get; set; } //PropId from CreateBetResp
        [DataMember]
        public int Position { get; set; } //Position from CreateBetResp
        [DataMember]
        public Odds Odds { get; set; }  //Odds from CreateBetResp
        [DataMember]
        public float Points { get; set; } //Points from CreateBetResp
        [DataMember]
        public OddsFormat OddsFormat { get; set; }
        [DataMember]
        public decimal RiskAmount { get; set; } // The amount to risk for the bet.
        [DataMember]
        public string Culture { get; set; } //This is the culture that will be use for response
        [DataMember]
        public string ParentCulture { get; set; } //This is the parent culture that will be use for response
        /// <summary>
        /// Three location inputs travel with the bet: a raw Position, the encrypted GeoComply
        /// string and a LocationAddress. SellBetResp returns GeolocationValidation,
        /// GeoComplyPositionValidationResp and GCC_GeoLocationResponse next to the sale.
        /// </summary>
        [DataMember]
        public Position Geolocation { get; set; }
        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
        [DataMember]
        public LocationAddress LocationAddress { get; set; }
    }

    // Is used internally by SOAP files.
    // This class is kept in order to prevent from changing SOAP contracts.
    [DataContract]
    public class SellBetArgs2
    {
        /// <summary>
        /// A batch item for SellBetsArgs.SellBets; it carries no odds format, culture or location,
        /// because SellBetsArgs holds those once for every item.
        /// </summary>
        [DataMember]
        public int PropId { get; set; } //PropId from CreateBetResp
        [DataMember]
        public int Position { get; set; } //Position from CreateBetResp
        [DataMember]
        public Odds Odds { get; set; }  //Odds from CreateBetResp
        [DataMember]
        public float Points { get; set; } //Points from CreateBetResp
        [DataMember]
        public decimal RiskAmount { get; set; } // The amount to risk for the bet.
    }

	//SellBet/SellBets
	[DataContract]
	public class SellBetResp
	{
        /// <summary>
        /// ETSN and SoldDt come from the sale itself, while the game, prop and outcome fields that
        /// follow repeat those CreateBetResp also returns.
        /// </summary>
        [DataMember]
        public string ETSN { get; set; }
        [DataMember]
        public DateTime SoldDt { get; set; }
        [DataMember]
        public decimal RiskAmount { get; set; }
        [DataMember]
        public decimal ToWinAmount { get; set; }
        [DataMember]
        public int GameId { get; set; }
        [DataMember]
        public string GameTitle { get; set; }
        [DataMember]
        public int LeagueId { get; set; }
        [DataMember]
        public int PropId { get; set; }
        [DataMember]
        public string PropTitle { get; set; }
        [DataMember]
        public PropType PropType { get; set; }
        [DataMember]
        public MarketID Market { get; set; }
        [DataMember]
        public float? Points { get; set; }
        [DataMember]
        public int Position { get; set; }
        [DataMember]
        public string OutcomeName { get; set; }
        [DataMember]
        public Odds Odds { get; set; }
        [DataMember]
        public Account.GetBalanceResp Balance { get; set; }
        [DataMember]
        public ValidatePositionResp GeolocationValidation { get; set; }
        [DataMember]
        public GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember]
        public GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }

	/// <summary>
	/// OddsFormat, both cultures and all three location inputs apply to every SellBetArgs2 in
	/// SellBets.
	/// </summary>
	[DataContract]
	public class SellBetsArgs
	{
        [DataMember]
        public OddsFormat OddsFormat { get; set; }
        [DataMember]
        public string Culture { get; set; }
        [DataMember]
        public string ParentCulture { get; set; }
        [DataMember]
        public Position Geolocation { get; set; }
        [DataMember]
        public IList<SellBetArgs2> SellBets { get; set; }
        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
        [DataMember]
        public LocationAddress LocationAddress { get; set; }
    }

	public class SellBetsResp
	{
		/// <summary>
		/// Holds one AggregateOperationResp per sold item, with a SellBetResp in Resp or a failure
		/// in Error. Calling ThrowException on an entry rethrows an Exception error as is, turns an
		/// ApiFault2 into ApiFaultException2, and does nothing when Error is null.
		/// </summary>
		[DataMember]
		public IEnumerable<AggregateOperationResp<SellBetResp>> SellBetResponses { get; set; }
		/// <summary>
		/// One balance for the whole batch, alongside the Balance field that each SellBetResp also
		/// has.
		/// </summary>
		[DataMember]
		public Account.GetBalanceResp Balance { get; set; }
		[DataMember]
		public ValidatePositionResp GeolocationValidation { get; set; }
        [DataMember]
        public GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember]
        public GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }
}
