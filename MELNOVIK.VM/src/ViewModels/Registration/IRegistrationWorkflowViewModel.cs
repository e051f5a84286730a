/*
 * Contract for a registration workflow whose async Execute yields LoginTokenData.
 */
using MELNOVIK.ServiceModel.Account;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Registration
{
 public interface IRegistrationWorkflowViewModel
 {
  Task<LoginTokenData> Execute();
 }

}
