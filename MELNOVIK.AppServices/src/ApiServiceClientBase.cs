/*
 * Wraps a shared HttpClient to make typed JSON-over-POST calls. Subclasses give a path; the base
 * joins it to the base address, sends any argument as a UTF-8 JSON body, and on success
 * deserializes the response body into the requested type. Any non-success status becomes an
 * exception through one shared helper. A static constructor replaces Json.NET's process-wide
 * default settings, so every JsonConvert call in the program uses them, not only the calls made
 * here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MELNOVIK.ServiceModel;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public abstract class ApiServiceClientBase
    {
        /// <summary>
        /// Runs once, before the class is first used. Because DefaultSettings is global, the
        /// type-name handling and binder set here also apply to serialization anywhere else in the
        /// process.
        /// </summary>
        static ApiServiceClientBase()
        {
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new OwnTypesBinder() };
        }

        /// <summary>
        /// For status 601 and for JSON error bodies, this helper returns the exception for the
        /// caller to throw. For any other status it throws ServiceResponseException itself, so the
        /// caller's throw is never reached. Bodies are read by blocking on .Result.
        /// </summary>
        private static Exception ExceptionFromErrorResponse(HttpResponseMessage response)
        {
            if (response.StatusCode == (HttpStatusCode)601)
                return ApiFaultException2.From601ResponseContent(response.Content.ReadAsStringAsync().Result);

            if (response.Content.Headers.ContentType?.MediaType == "application/json")
            {
                var body = (JObject)JsonConvert.DeserializeObject(new System.IO.StreamReader(response.Content.ReadAsStreamAsync().Result).ReadToEnd());
                // A missing field reads as null. A body with no ExceptionType but a Message of
                // "Not allowed" therefore yields the message ": Not allowed".
                var exceptionType = (string)body["ExceptionType"];
                var message = (string)body["Message"];
                return new Exception(exceptionType + ": " + message);
            }

            throw new ServiceResponseException(response.StatusCode, response.ReasonPhrase);
        }

        private readonly string _baseAddress;
        private readonly HttpClient _client;

        internal ApiServiceClientBase(string baseAddress, HttpClient client)
        {
            _baseAddress = baseAddress;
            _client = client;
        }

        protected async System.Threading.Tasks.Task Post(string uriString)
        {
            // Plain string concatenation with no separator added or removed. A base address ending
            // in "/" joined with "/api/x" produces "//api/x".
            var uri = new Uri(_baseAddress + uriString);
            var response = await _client.PostAsync(uri, null);
            if (response.IsSuccessStatusCode)
                return;

            throw ExceptionFromErrorResponse(response);
        }

        protected async System.Threading.Tasks.Task PostAction<TArgs>(string uriString, TArgs args)
        {
            var uri = new Uri(_baseAddress + uriString);
            // Serialization uses the global default settings from the static constructor, so
            // type-name handling applies to these bodies too.
            var sc = new StringContent(JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json");
            var response = await _client.PostAsync(uri, sc);
            if (response.IsSuccessStatusCode)
                return;

            throw ExceptionFromErrorResponse(response);
        }

        protected async Task<TResp> PostFunc<TResp>(string uriString)
        {
            var uri = new Uri(_baseAddress + uriString);
            var response = await _client.PostAsync(uri, null);
            if (response.IsSuccessStatusCode)
                return JsonConvert.DeserializeObject<TResp>(await response.Content.ReadAsStringAsync());

            throw ExceptionFromErrorResponse(response);
        }

        protected async Task<TResp> PostFunc<TArgs, TResp>(string uriString, TArgs args)
        {
            var uri = new Uri(_baseAddress + uriString);
            var sc = new StringContent(JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json");
            var response = await _client.PostAsync(uri, sc);
            if (response.IsSuccessStatusCode)
                return JsonConvert.DeserializeObject<TResp>(await response.Content.ReadAsStringAsync());

            throw ExceptionFromErrorResponse(response);
        }
    }
}
