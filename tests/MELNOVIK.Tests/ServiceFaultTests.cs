/*
 * Checks how the client turns an error response into the exception that view models catch. Each
 * case starts a one-request HttpListener on a free loopback port and points the static service
 * base address at it. It then makes the login call and records the exception instead of letting it
 * escape. Status 601 with JSON yields the fault exception, and a JSON error body yields an
 * exception whose message is built from the body. A plain-text body yields an exception that keeps
 * the status code.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using Xunit;

namespace MELNOVIK.Tests
{
    /// <summary>
    /// The clients' mapping of an error response to the exception that view models catch,
    /// against a listener on 127.0.0.1.
    /// </summary>
    public class ServiceFaultTests
    {
        /// <summary>
        /// The serve task answers exactly one request and is awaited after the call, so the
        /// response has been written before the listener is disposed.
        /// </summary>
        static async Task<Exception> CallWithResponse(int status, string contentType, string body)
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                var serve = Task.Run(async () =>
                {
                    var ctx = await listener.GetContextAsync();
                    ctx.Response.StatusCode = status;
                    if (contentType != null)
                        ctx.Response.ContentType = contentType;
                    var bytes = Encoding.UTF8.GetBytes(body);
                    await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });
                // The base address is static, so it is set before each service is created.
                ApiServiceFactory.ServiceBaseAddress = $"http://127.0.0.1:{port}";
                var service = new ApiServiceFactory().CreateMobilePlayerService();
                var ex = await Record.ExceptionAsync(() => service.Login(new LoginArgs()));
                await serve;
                return ex;
            }
        }

        /// <summary>
        /// Binding to port 0 lets the system pick a free port, which is released again so
        /// HttpListener can take it.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task Status601BecomesApiFaultWithReasonAndProperties()
        {
            var ex = await CallWithResponse(601, "application/json",
                "{\"Message\":\"Line moved\",\"Reason\":\"LineChanged\",\"OldLine\":\"-3\",\"NewLine\":\"-4\"}");

            var fault = Assert.IsType<ApiFaultException2>(ex);
            Assert.Equal("Line moved", fault.Message);
            Assert.Equal(ApiFaultReason.LineChanged, fault.Reason);
            Assert.Equal("-4", fault.Properties["NewLine"]);
            // Reason becomes the typed Reason and is kept out of Properties, while the other
            // fields stay in Properties.
            Assert.False(fault.Properties.ContainsKey("Reason"));
        }

        [Fact]
        public async Task OtherErrorsBecomeExceptionOrServiceResponseException()
        {
            var json = await CallWithResponse(500, "application/json", "{\"ExceptionType\":\"InvalidOperation\",\"Message\":\"boom\"}");
            // A JSON body with ExceptionType and Message gives the message "ExceptionType:
            // Message".
            Assert.Equal("InvalidOperation: boom", json.Message);

            var plain = await CallWithResponse(404, "text/plain", "missing");
            var http = Assert.IsType<ServiceResponseException>(plain);
            Assert.Equal(HttpStatusCode.NotFound, http.StatusCode);
        }

        [Fact]
        public void AggregateErrorOfAFaultThrowsApiFault()
        {
            var ok = new AggregateOperationResp<string> { Resp = "done" };
            // With no Error set, ThrowException returns without throwing.
            ok.ThrowException();

            var failed = new AggregateOperationResp<string>
            {
                Error = new ApiFault2 { Reason = ApiFaultReason.InsufficientFunds, Properties = new Dictionary<string, object>() }
            };
            var ex = Assert.Throws<ApiFaultException2>(() => failed.ThrowException());
            Assert.Equal(ApiFaultReason.InsufficientFunds, ex.Reason);
        }
    }
}
