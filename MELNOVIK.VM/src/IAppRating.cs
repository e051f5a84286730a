/*
 * Contract for triggering the app's rating flow from shared view-model code.
 */
namespace MELNOVIK
{
  public interface IAppRating
  {
    void RateApp();
  }
}
