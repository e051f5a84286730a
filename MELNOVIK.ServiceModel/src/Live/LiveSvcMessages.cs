/*
 * Declares the live-betting contract for creating and selling bets, and the result codes a live
 * hub reports, with Success as the zero default.
 */
using MELNOVIK.Model;
using MELNOVIK.Model.Live;


namespace MELNOVIK.ServiceModel.Live
{
  #region >>> LiveService

  #region >>> Enums <<<

  public enum LiveHubResult
  {
    Success,
    Error,
    InvalidToken,
    AuthRequired
  }

  #endregion

  public interface ILiveService
  {
    CreateBetResp CreateBet(CreateBetArgs request);

    SellBetResp SellBet(SellBetArgs request);

    SellBetsResp SellBets(SellBetsArgs request);
  }

  #endregion

}
