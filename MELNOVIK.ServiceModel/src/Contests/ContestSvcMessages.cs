/*
 * Defines the contest service contract and the data-contract messages it exchanges.
 * GetActiveEntries and GetStandingsList take no arguments. GetEntryDetails, GetSportsPlaySlip and
 * GetStandings each take a single Int32 id wrapped in its own args class. Betting has two calls
 * with overlapping inputs. CreateSportsBet takes a contest, a bet type and a wager, and answers
 * with only a potential win amount. SubmitSportsBet takes the same fields plus a ContestSchema
 * string, and answers with a BetId.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Annotations;

namespace MELNOVIK.ServiceModel.Contests
{
  #region >>> Standings <<<

  [DataContract]
  public class GetStandingsListResp
  {
    [DataMember]
    public List<ContestStanding> Standings { get; set; }
  }

  [DataContract]
  public class GetStandingsArgs
  {
    [DataMember]
    public Int32 StandingId { get; set; }
  }

  /// <summary>
  /// Standings come back as Player objects from the account model rather than as a contest-specific
  /// type.
  /// </summary>
  [DataContract]
  public class GetStandingsResp
  {
    [DataMember]
    public List<Player> Players { get; set; }
  }

  #endregion

  #region >>> ContestService.GetActiveEntriesResp <<<

  [DataContract]
  public class GetActiveEntriesResp
  {
    [DataMember]
    public IEnumerable<ContestEntry> Entries { get; set; }
  }

  #endregion

  #region >>> ContestService.GetEntryDetails <<<

  [DataContract]
  public class GetEntryDetailsArgs
  {
    [DataMember]
    public Int32 EntryId { get; set; }
  }

  [DataContract]
  public class GetEntryDetailsResp
  {
    [DataMember]
    public ContestEntry Entry { get; set; }
  }

  #endregion

  #region >>> ContestService.GetSportsPlaySlip <<<

  [DataContract]
  public class GetPlaySlipArgs
  {
    [DataMember]
    public Int32 ItemId { get; set; }
  }

  [DataContract]
  public class GetSportsPlaySlipResp
  {
    [DataMember]
    public Contest Contest { get; set; }

    [DataMember]
    public List<Selection> Selections { get; set; }
  }

  #endregion

  #region >>> ContestService.CreateSportsBet <<<

  [DataContract]
  public class CreateSportsBetArgs
  {
    [DataMember]
    public Int32 ContestId { get; set; }

    [DataMember]
    public BetType BetType { get; set; }

    /// <summary>
    /// WagerAmt is decimal, so the wager and the returned PotWinAmt keep exact base-10 amounts.
    /// </summary>
    [DataMember]
    public decimal WagerAmt { get; set; }
  }

  [DataContract]
  public class CreateSportsBetResp
  {
    [DataMember]
    public decimal PotWinAmt { get; set; }
  }

  #endregion

  #region >>> ContestService.SubmitSportsBet <<<

  [DataContract]
  public class SubmitSportsBetArgs
  {
    /// <summary>
    /// ContestSchema is the one input that CreateSportsBetArgs does not have.
    /// </summary>
    [DataMember]
    public string ContestSchema { get; set; }

    [DataMember]
    public int ContestId { get; set; }

    [DataMember]
    public BetType BetType { get; set; }

    [DataMember]
    public decimal WagerAmt { get; set; }
  }

  [DataContract]
  public class SubmitSportsBetResp
  {
    [DataMember]
    public Int32 BetId { get; set; }
  }

  #endregion

  #region >>> ContestService  <<<

  /// <summary>
  /// No member takes a player id, so entries and bets are resolved for the current caller by the
  /// implementation.
  /// </summary>
  public interface IContestService
  {
    #region >>> Active Entries <<<

    GetActiveEntriesResp GetActiveEntries();

    #endregion

    #region >>> Entry Details <<<

    GetSportsPlaySlipResp GetSportsPlaySlip(GetPlaySlipArgs request);

    GetEntryDetailsResp GetEntryDetails(GetEntryDetailsArgs request);

    #endregion

    #region >>> Bet Creation <<<

    CreateSportsBetResp CreateSportsBet(CreateSportsBetArgs request);

    SubmitSportsBetResp SubmitSportsBet(SubmitSportsBetArgs request);

    #endregion

    #region >>> Standings <<<

    GetStandingsListResp GetStandingsList();

    GetStandingsResp GetStandings(GetStandingsArgs request);

    #endregion

  }

  #endregion
}
