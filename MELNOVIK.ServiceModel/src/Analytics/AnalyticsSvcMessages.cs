/*
 * Declares the analytics contract for recording a player's app version and app-rating activity,
 * plus the outcomes a rating prompt can end in.
 */
using System;


namespace MELNOVIK.ServiceModel.Analytics
{
  public interface IAnalyticsService
  {
    #region >>> App Version <<<

    void PutPlayerAppVersion(PlayerAppVersion appVersion);

    #endregion

    #region >>> App Rating <<<

    bool CanPlayerRateApp();

    void PlayerAppRating(PlayerAppRating rating);

    void IncrementPlayerRatingBetCount();

    #endregion
  }

  #region >>> App Rating <<<

  public enum PlayerRatingAction
  {
    Like,
    Dislike,
    Cancel
  }
  #endregion

}
