/*
 * Declares the sports betting contract: league and game browsing, selections and potential bets,
 * bet placement and sale, and cards. Several reads come in pairs of a plain and an Anon variant,
 * each with its own argument type.
 */
using System;
using System.Net.Sockets;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
  public interface ISportsService
  {
    GetLeagueGroupsResp GetLeagueGroups();

    // LEAGUES

    GetGamesResp GetLeagueGames(GetLeagueGamesArgs request);

    GetGamesResp GetLeagueGamesAnon(GetLeagueGamesAnonArgs request);

    // GAMES

    GetGamesResp GetGameAndChildren(GetGameAndChildrenArgs request);

    GetGamesResp GetGameAndChildrenAnon(GetGameAndChildrenAnonArgs request);

    GetGamesResp GetGame(GetGameArgs request);

    // SELECTIONS

    CreateSelectionResp CreateSelection(CreateSelectionArgs request);

    // POTENTIAL BETS

    GeneratePotentialBetsResp GeneratePotentialBets(GeneratePotentialBetsArgs request);

    // BETS

    CreateBetResp CreateBet(CreateBetArgs request);

    SellBetsResp SellBets(SellBetsArgs request);

    // CARDS

    ListCardsResp ListCards();

    GetCardResp GetCardAnon(GetCardAnonArgs request);

    /// <summary>
    /// Unlike GetCardAnon, which takes an argument object, this takes a bare card id.
    /// </summary>
    GetCardResp GetCard(Int32 cardId);

    CreateCardBetResp CreateCardBet(CreateCardBetArgs request);

    SellCardBetResp SellCardBet(SellCardBetArgs request);

  }
}
