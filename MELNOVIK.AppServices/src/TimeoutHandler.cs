using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    /// <summary>
    /// Gives each request a time limit: the one set on the request (SetTimeout), else
    /// DefaultTimeout. A request that runs out of time fails with a TimeoutException rather than
    /// looking cancelled by the caller.
    /// </summary>
    public class TimeoutHandler : DelegatingHandler
    {
        public TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromSeconds(100);

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var timeout = request.GetTimeout() ?? DefaultTimeout;
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                if (timeout != Timeout.InfiniteTimeSpan)
                    cts.CancelAfter(timeout);
                try
                {
                    return await base.SendAsync(request, cts.Token);
                }
                catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException();
                }
            }
        }
    }
}
