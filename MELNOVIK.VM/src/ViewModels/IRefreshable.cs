/*
 * Contract for view models that check CanRefresh before an async Refresh.
 */
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels
{
 public interface IRefreshable
 {
  bool CanRefresh();

  Task Refresh();
 }

}
