/*
 * Stores a per-request timeout in the request's Properties under "RequestTimeout" and reads it
 * back.
 */
using System;
using System.Net.Http;

namespace MELNOVIK.AppServices
{
    public static class HttpRequestExtensions
    {
        static string TimeoutPropertyKey = "RequestTimeout";

        public static void SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            request.Properties[TimeoutPropertyKey] = timeout;
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            object value;
            // A null timeout, or any value under the key that is not a TimeSpan, reads back as
            // null; a set TimeSpan? is boxed as a plain TimeSpan, so the check matches.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out value) && value is TimeSpan)
            {
                return (TimeSpan)value;
            }

            return null;
        }
    }
}
