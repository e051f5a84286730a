/*
 * Carries the HTTP status and reason phrase of a failed response; the message reads, for example,
 * "HTTP Error 404 Not Found".
 */
using System;
using System.Net;

namespace MELNOVIK.AppServices
{
  public class ServiceResponseException : Exception
  {
    public ServiceResponseException(HttpStatusCode httpStatusCode, string reasonPhrase)
      : base(string.Format("HTTP Error {0} {1}", (int)httpStatusCode, reasonPhrase))
    {
      StatusCode = httpStatusCode;
      ReasonPhrase = reasonPhrase;
    }

    public HttpStatusCode StatusCode { get; }

    public string ReasonPhrase { get; }
  }
}
