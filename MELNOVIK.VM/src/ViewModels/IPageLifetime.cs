/*
 * Contract for view models that clean up when their page ends.
 */
namespace MELNOVIK.ViewModels
{
 public interface IPageLifetime
 {
  void CleanupPage();
 }
}
