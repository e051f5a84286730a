/*
 * Three payment services start a cashier deposit and hand back where a web view should go. Each
 * resolves its logger, platform, API factory, interaction and string services from the container,
 * and keeps the amount text and payment option given to its constructor. PaymentInitiation asks
 * the mobile cashier service for redirect data and returns the redirect URL, paired with form data
 * for card payments. The card and PayPal flows keep the transaction id from that response for
 * later calls. The card flow's PaymentProcessing checks each web-view navigation for a numeric
 * first query value and queries that transaction's status through PostPayment; the PayPal flow's
 * PostPayment posts the stored id together with a query string.
 */
using GalaSoft.MvvmLight.Ioc;

using MELNOVIK.ViewModels.Account;
using MELNOVIK.Platform;
using MELNOVIK.AppServices;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MELNOVIK.Services {
  public class PXPCardPaymentService : IPaymentService<ServiceModel.Cashier.GetPXPTptcResponse> {

    /// <summary>
    /// Set from the redirect response, then replaced by any transaction id parsed from a navigated
    /// URL.
    /// </summary>
    private long _tptcId;
    private const string Tag = "PXPCardPayment";
    private readonly ILogger _logger;
    private readonly IPlatform _platform;
    private readonly IApiServiceFactory _svcFactory;
    private readonly InteractionService _interact;
    private readonly StringService _strings;
    private string _Amount;
    private PXPPaymentOptions _paymentMethod;
    public string PaymentProcessCompletionUrl { get; set; }

    public PXPCardPaymentService(string amount, PXPPaymentOptions paymentMethod) {
      _logger = SimpleIoc.Default.GetInstance<ILogger>();
      _platform = SimpleIoc.Default.GetInstance<IPlatform>();
      _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
      _interact = SimpleIoc.Default.GetInstance<InteractionService>();
      _strings = SimpleIoc.Default.GetInstance<StringService>();
      _Amount = amount;
      _paymentMethod = paymentMethod;
    }
    
    public async Task<KeyValuePair<string, IDictionary<string, string>>> PaymentInitiation() {

      try {
        ServiceModel.Cashier.PXPPaymentMethod paymentMethod;
        // The option is matched to the service enum by member name; with no match, TryParse leaves
        // paymentMethod at the enum's default value and the request still goes out.
        Enum.TryParse(_paymentMethod.ToString(), out paymentMethod);
        // decimal.Parse uses the current culture and throws FormatException on text such as "abc";
        // "25.50" becomes 25.50m.
        ServiceModel.Cashier.PXPRedirectDataResponse response = await _svcFactory.CreateMobileCashierService().GetPXPRedirectData(new ServiceModel.Cashier.PXPRedirectRequest {
          DepositAmount = decimal.Parse(_Amount),
          PaymentMethod = paymentMethod
        });
        _tptcId = response.TptcId;
        // The key is the URL to open and the value holds a single form field, "requestData",
        // carrying the response's redirect value.
        return new KeyValuePair<string, IDictionary<string, string>>(response.RedirectUrl, new Dictionary<string, string> { { "requestData",response.RedirectValue } });
      } catch (ServiceModel.ApiFaultException2 e) {
        throw e;
      }catch(Exception e) {
        throw e;
      }
    }

    public async Task<ServiceModel.Cashier.GetPXPTptcResponse> PaymentProcessing(WebNavigatingEventArgs args) {
      _logger.Info(Tag, $"Navigating: {args.NavigationEvent}, {args.Url}");

      // new Uri throws UriFormatException for a relative or malformed URL.
      Uri uri = new Uri(args.Url);
      if (uri.Query.Split('?').Length > 1) {
        // Query keeps its leading '?', so "?id=123&s=ok" splits into "" and "id=123&s=ok"; the
        // first pair "id=123" gives "123". An empty query gives one element and skips this branch,
        // and a pair with no '=' gives null.
        string toRetreive = uri.Query.Split('?')[1].Split('&')[0].Split('=').ElementAtOrDefault(1);  // To split the URI according to the payment gateway's dummy system.
        // Only a whole number as the first value is the gateway's transaction id.
        if (long.TryParse(toRetreive, out long tptcId)) {
          _tptcId = tptcId;
          // The status request carries the transaction id parsed above.
          return await PostPayment(toRetreive);
        }
      }
      
      // Returns null when the URL carries no numeric first query value, without calling the
      // service.
      return null;
    }

    /// <summary>
    /// A null or empty id returns null with no service call. Otherwise long.Parse must succeed; ids
    /// from PaymentProcessing have already passed TryParse.
    /// </summary>
    public async Task<ServiceModel.Cashier.GetPXPTptcResponse> PostPayment(string orderId = null) {
      MobileCashierService cashierSvc = _svcFactory.CreateMobileCashierService();
      if (!string.IsNullOrEmpty(orderId)) {
        return await cashierSvc.GetPXPTptcTransStatus(new ServiceModel.Cashier.GetPXPTptcStatusRequest {
          TptcId = long.Parse(orderId)
        });
      }

      return null;
    }

  }

  
  public partial class PXPPayNearMePaymentService : IPaymentService<ServiceModel.Cashier.DepositResp> {

    private long _tptcId;
    private const string Tag = "SightlinePaymentService";
    private readonly ILogger _logger;
    private readonly IPlatform _platform;
    private readonly IApiServiceFactory _svcFactory;
    private readonly InteractionService _interact;
    private readonly StringService _strings;
    private string _Amount;
    private PXPPaymentOptions _paymentMethod;
    public string PaymentProcessCompletionUrl { get; set; }

    public PXPPayNearMePaymentService(string amount, PXPPaymentOptions paymentMethod) {
      _logger = SimpleIoc.Default.GetInstance<ILogger>();
      _platform = SimpleIoc.Default.GetInstance<IPlatform>();
      _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
      _interact = SimpleIoc.Default.GetInstance<InteractionService>();
      _strings = SimpleIoc.Default.GetInstance<StringService>();
      _Amount = amount;
      _paymentMethod = paymentMethod;
    }
    
    public async Task<KeyValuePair<string, IDictionary<string, string>>> PaymentInitiation() {

      try {
        ServiceModel.Cashier.PXPPaymentMethod paymentMethod;
        Enum.TryParse(_paymentMethod.ToString(), out paymentMethod);
        ServiceModel.Cashier.PayNearMeRedirectResponse response = await _svcFactory.CreateMobileCashierService().PayNearMeDepositRedirect(new ServiceModel.Cashier.PayNearMeDepositRedirectArgs {
          Amount = decimal.Parse(_Amount)
        });

        // Only the completion URL is kept from the PayNearMe response, and no form data is
        // returned.
        PaymentProcessCompletionUrl = response.NotificationUrl;
        return new KeyValuePair<string, IDictionary<string, string>>(response.RedirectUrl, null);
      } catch (ServiceModel.ApiFaultException2 e) {
        throw e;
      } catch (Exception e) {
        throw e;
      }
    }

  }


  public class PXPPaypalPaymentService : IPaymentService<ServiceModel.Cashier.DepositResp> {

    private long _tptcId;
    private const string Tag = "SightlinePaymentService";
    private readonly ILogger _logger;
    private readonly IPlatform _platform;
    private readonly IApiServiceFactory _svcFactory;
    private readonly InteractionService _interact;
    private readonly StringService _strings;
    private string _Amount;
    private PXPPaymentOptions _paymentMethod;
    public string PaymentProcessCompletionUrl { get; set; }

    public PXPPaypalPaymentService(string amount, PXPPaymentOptions paymentMethod) {
      _logger = SimpleIoc.Default.GetInstance<ILogger>();
      _platform = SimpleIoc.Default.GetInstance<IPlatform>();
      _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
      _interact = SimpleIoc.Default.GetInstance<InteractionService>();
      _strings = SimpleIoc.Default.GetInstance<StringService>();
      _Amount = amount;
      _paymentMethod = paymentMethod;
    }
    
    public async Task<KeyValuePair<string, IDictionary<string, string>>> PaymentInitiation() {

      try {
        ServiceModel.Cashier.PXPPaymentMethod paymentMethod;
        Enum.TryParse(_paymentMethod.ToString(), out paymentMethod);
        ServiceModel.Cashier.PayPalRedirectResponse response = await _svcFactory.CreateMobileCashierService().PayPalDepositRedirect(new ServiceModel.Cashier.PayPalDepositRedirectArgs {
          Amount = decimal.Parse(_Amount)
        });
        _tptcId = response.TptcId;
        // The notification URL is kept for callers, and the transaction id is kept for
        // PostPayment.
        PaymentProcessCompletionUrl = response.NotificationUrl;
        return new KeyValuePair<string, IDictionary<string, string>>(response.RedirectUrl, null);
      } catch (ServiceModel.ApiFaultException2 e) {
        throw e;
      } catch (Exception e) {
        throw e;
      }
    }
    
    public Task<ServiceModel.Cashier.DepositResp> PaymentProcessing(WebNavigatingEventArgs args) {
      return null;
    }

    /// <summary>
    /// Needs PaymentInitiation to have run first, since the request pairs its stored transaction id
    /// with the given query string; before that the id is 0.
    /// </summary>
    public async Task<ServiceModel.Cashier.DepositResp> PostPayment(string orderParam) {
      ServiceModel.Cashier.PayPalDepositArgs requestArgs = new ServiceModel.Cashier.PayPalDepositArgs();
      requestArgs.TptcId = _tptcId;
      requestArgs.QueryString = orderParam;
      return await _svcFactory.CreateMobileCashierService().PayPalDeposit(requestArgs);
    }

  }



}
