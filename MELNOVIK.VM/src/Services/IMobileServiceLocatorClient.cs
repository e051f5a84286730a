/*
 * Contract for an asynchronous locate call that returns a LocateResp.
 */
using System.Threading.Tasks;
using MELNOVIK.ServiceModel;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Services
{
 public interface IMobileServiceLocatorClient
 {
  Task<LocateResp> Locate();
 }
}
