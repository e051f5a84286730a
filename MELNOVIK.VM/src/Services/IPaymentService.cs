using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
 /// <summary>
 /// Payment service specification, defines payments through PXP.
 /// </summary>
 public interface IPaymentService<T>
 {
  /// <summary>
  /// Completion Url, handled in WebView client.
  /// </summary>
  string PaymentProcessCompletionUrl { set; get; }

  /// <summary>
  /// Initialize payment request process.
  /// </summary>
  Task<KeyValuePair<string, IDictionary<string, string>>> PaymentInitiation();

  /// <summary>
  /// Process PXP response.
  /// </summary>
  Task<T> PaymentProcessing(WebNavigatingEventArgs args);

  /// <summary>
  /// Post request to complete payment.
  /// </summary>
  Task<T> PostPayment(string orderparam = null);
 }
}
