/*
 * Builds one HttpClient per factory with a cookie store shared by all its requests, so cookies a
 * response sets are sent on later calls.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace MELNOVIK.AppServices
{
  public abstract class FactoryBase
  {
    protected readonly HttpClient Client;
    private readonly CookieContainer _cookieContainer = new CookieContainer();

    protected FactoryBase()
    {
      var timeoutHandler = new TimeoutHandler { InnerHandler = new HttpClientHandler { CookieContainer = _cookieContainer } };
      // The client's own timeout is turned off, and buffered responses may reach 1,000,000,000
      // bytes.
      Client = new HttpClient(timeoutHandler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan, MaxResponseContentBufferSize = 1000000000 };
    }

    public void CancelPendingRequests()
    {
      Client.CancelPendingRequests();
    }
  }
}
