/*
 * Contract for view models whose pending work can be canceled.
 */
namespace MELNOVIK.ViewModels
{
 public interface ICancelable
 {
  void Cancel();
 }
}
