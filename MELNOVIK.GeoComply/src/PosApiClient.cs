/*
 * HTTP client for a position API with three calls: initialize (POST), location update (POST with a
 * JSON body) and location check (GET with query parameters). Every request sends the access id and
 * the session and user tokens as headers and is logged with sensitive fields masked. Success
 * bodies are deserialized into PosLocationResp, and error bodies become a PosApiException carrying
 * the JSON code and message. Each instance owns its own HttpClient, and LocationServiceBase
 * creates a new instance per login and per check.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using System.Linq;

namespace MELNOVIK.GeoComply
{
    public class PosApiClient
    {
        private const string Tag = "PosApiClient";

        private readonly ILogger _logger;
        
        private readonly string _baseUrl;
        private readonly string _accessId;
        private readonly string _sessionToken;
        private readonly string _userToken;

        private readonly HttpClient _client;
        /// <summary>
        /// The 40-second timeout applies to each request, and on expiry HttpClient throws
        /// TaskCanceledException. A response body larger than 65535 bytes makes the send fail.
        /// </summary>
        public PosApiClient(ILogger logger, string baseUrl, string accessId, string sessionToken, string userToken)
        {
            _logger = logger;
            _baseUrl = baseUrl;
            _accessId = accessId;
            _sessionToken = sessionToken;
            _userToken = userToken;
            var handler = new HttpClientHandler();
            _client = new HttpClient(handler)
            {
                Timeout = TimeSpan.FromSeconds(40),
                MaxResponseContentBufferSize = 65535
            };
        }

        public async Task<PosLocationResp> InitializeLocation()
        {
            var httpRequest = new HttpRequestMessage
            {
                RequestUri = new Uri(_baseUrl + "/GeoLocation.svc/Detection/Initialize"),
                Method = HttpMethod.Post,
                Headers =
                {
                    { HttpRequestHeader.Accept.ToString(), "application/json" },
                    { "x-quatavan-accessId", _accessId },
                    { "x-quatavan-session-token", _sessionToken },
                    { "x-quatavan-user-token", _userToken }
                }
            };
            _logger.Debug(Tag, httpRequest.ToLogString(null));
            var httpResp = await _client.SendAsync(httpRequest);
            if (httpResp.IsSuccessStatusCode)
            {
                var json = await httpResp.Content.ReadAsStringAsync();
                var value = JsonConvert.DeserializeObject<PosLocationResp>(json);
                // licenseCode is masked only for the log line and then restored, so the caller
                // gets the real value.
                var licenseCode = value.Attributes.licenseCode;
                value.Attributes.licenseCode = "[omitted for brevity]";
                _logger.Debug(
                    Tag,
                    httpResp.ToLogString(JsonConvert.SerializeObject(value)));
                value.Attributes.licenseCode = licenseCode;
                return value;
            }
            else
            {
                // The error body is read by blocking on .Result. It must be a JSON object with a
                // "code" that parses as an int and a "message"; for example
                // {"code":403,"message":"denied"} gives PosApiException(403, "denied"). A missing
                // property, a non-numeric code or non-JSON text turns into a generic Exception
                // instead.
                var errCode = 0;
                string errMsg = null;
                try
                {
                    var jtok = JsonConvert.DeserializeObject<JObject>(httpResp.Content.ReadAsStringAsync().Result);
                    errCode = int.Parse(jtok
                        .Properties()
                        .First(i => i.Name == "code")
                        .Value.ToString());
                    errMsg = jtok
                        .Properties()
                        .First(i => i.Name == "message")
                        .Value.ToString();
                }
                catch
                {
                    throw new Exception("PosApi returned an unrecognizable response");
                }
                throw new PosApiException(errCode, errMsg);
            }
        }
        
        // POST /GeoLocation.svc/Detection/Location
        public async Task<PosLocationResp> UpdateLocation(LocationArgs args)
        {
            // The body is serialized before the masking below, so the sent content keeps the real
            // encrypted value.
            var content = new StringContent(JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json");
            var httpRequest = new HttpRequestMessage
            {
                RequestUri = new Uri(_baseUrl + "/GeoLocation.svc/Detection/Location"),
                Method = HttpMethod.Post,
                Headers =
                {
                    { HttpRequestHeader.Accept.ToString(), "application/json" },
                    { "x-quatavan-accessId", _accessId },
                    { "x-quatavan-session-token", _sessionToken },
                    { "x-quatavan-user-token", _userToken }
                },
                Content = content
            };
            {
                // The value is swapped out only while the logged copy is serialized, then put
                // back, so the caller's args end up unchanged.
                var tmp = args.encryptedGeoComplyResponse;
                args.encryptedGeoComplyResponse = "[omitted for brevity]";
                _logger.Debug(Tag, httpRequest.ToLogString(JsonConvert.SerializeObject(args)));
                args.encryptedGeoComplyResponse = tmp;
            }

            var httpResp = await _client.SendAsync(httpRequest);
            if (httpResp.IsSuccessStatusCode)
            {
                var json = await httpResp.Content.ReadAsStringAsync();
                _logger.Debug(Tag, httpResp.ToLogString(json));
                return JsonConvert.DeserializeObject<PosLocationResp>(json);
            }
            else
            {
                var errCode = 0;
                string errMsg = null;
                try
                {
                    var jtok = JsonConvert.DeserializeObject<JObject>(httpResp.Content.ReadAsStringAsync().Result);
                    errCode = int.Parse(jtok
                        .Properties()
                        .First(i => i.Name == "code")
                        .Value.ToString());
                    errMsg = jtok
                        .Properties()
                        .First(i => i.Name == "message")
                        .Value.ToString();
                }
                catch
                {
                    throw new Exception("PosApi returned an unrecognizable response");
                }
                throw new PosApiException(errCode, errMsg);
            }
        }
        
        // GET /GeoLocation.svc/Detection/Location?tokenId=x&minLocFlag=true
        public async Task<PosLocationResp> CheckLocation(string tokenId, string minLocFlag)
        {
            // The values are appended as given; for example tokenId "abc" and minLocFlag "true"
            // give .../Detection/Location?tokenId=abc&minLocFlag=true.
            var httpRequest = new HttpRequestMessage
            {
                RequestUri = new Uri(_baseUrl + "/GeoLocation.svc/Detection/Location?tokenId=" + tokenId + "&minLocFlag=" + minLocFlag),
                Method = HttpMethod.Get,
                Headers = 
                {
                    { HttpRequestHeader.Accept.ToString(), "application/json" },
                    { "x-quatavan-accessId", _accessId },
                    { "x-quatavan-session-token", _sessionToken },
                    { "x-quatavan-user-token", _userToken }
                }
            };
            _logger.Debug(Tag, httpRequest.ToLogString(null));
            var httpResp = await _client.SendAsync(httpRequest);
            if (httpResp.IsSuccessStatusCode)
            {
                var json = await httpResp.Content.ReadAsStringAsync();
                _logger.Debug(Tag, httpResp.ToLogString(json));
                return JsonConvert.DeserializeObject<PosLocationResp>(json);
            }
            else
            {
                var errCode = 0;
                string errMsg = null;
                try
                {
                    var jtok = JsonConvert.DeserializeObject<JObject>(httpResp.Content.ReadAsStringAsync().Result);
                    errCode = int.Parse(jtok
                        .Properties()
                        .First(i => i.Name == "code")
                        .Value.ToString());
                    errMsg = jtok
                        .Properties()
                        .First(i => i.Name == "message")
                        .Value.ToString();
                }
                catch
                {
                    throw new Exception("PosApi returned an unrecognizable response");
                }
                throw new PosApiException(errCode, errMsg);
            }
        }
    }

    /// <summary>
    /// LocationServiceBase compares command with "WaitAndCheck", "FetchLocation" and "Kill".
    /// </summary>
    public class PosLocationResp
    {
        public DetectionAttributes Attributes { get; set; }
        public string command { get; set; }
    }

    /// <summary>
    /// Json.NET serializes these property names unchanged, so they are the JSON field names of the
    /// update body.
    /// </summary>
    public class LocationArgs
    {
        public string encryptedGeoComplyResponse { get; set; }
        public string tokenId { get; set; }
    }
    
    /// <summary>
    /// LocationServiceBase uses timeForNextCall as a millisecond delay after an int cast, sends
    /// tokenId back on updates and checks, and passes minLocFlag to CheckLocation.
    /// </summary>
    public class DetectionAttributes
    {
        public string licenseCode { get; set; }
        
        public string otp { get; set; }
        
        public long timeForNextCall { get; set; }

        public DateTime timeOnServer { get; set; }

        public string tokenId { get; set; }

        public string userId { get; set; }

        public string mobileNumber { get; set; }

        public string minLocFlag { get; set; }
    }
}
