using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
  /// <summary>
  /// A PayNearMe deposit completes when the player pays at the store, not in the web view, so
  /// there is nothing to process or post here: a null response ends the web view as cancelled.
  /// </summary>
  public partial class PXPPayNearMePaymentService {

    public Task<ServiceModel.Cashier.DepositResp> PaymentProcessing(WebNavigatingEventArgs args) {
      return Task.FromResult<ServiceModel.Cashier.DepositResp>(null);
    }

    public Task<ServiceModel.Cashier.DepositResp> PostPayment(string orderParam = null) {
      return Task.FromResult<ServiceModel.Cashier.DepositResp>(null);
    }
  }
}
