using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel.GeoComply;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace MELNOVIK.StandIn
{
    /// <summary>
    /// Newtonsoft as the app's clients use it (ApiServiceClientBase: TypeNameHandling.Auto), with
    /// a binder that lets an incoming "$type" name only the project's own types.
    /// </summary>
    internal static class Json
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new OwnTypesBinder(),
            MaxDepth = 64,
        };

        // Created explicitly so that JsonConvert.DefaultSettings (set by the app's clients when
        // they share the process, as in the tests) never applies.
        public static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);

        public static T Read<T>(string text)
        {
            using var reader = new JsonTextReader(new StringReader(text));
            return Serializer.Deserialize<T>(reader);
        }

        public static string Write(object value)
        {
            var sb = new StringWriter();
            Serializer.Serialize(sb, value);
            return sb.ToString();
        }
    }

    /// <summary>Allows $type only for types of the MELNOVIK.* and EVROLIN.* assemblies.</summary>
    internal sealed class OwnTypesBinder : ISerializationBinder
    {
        private static readonly DefaultSerializationBinder Inner = new DefaultSerializationBinder();

        public Type BindToType(string assemblyName, string typeName)
        {
            if (!IsOwnAssembly(assemblyName))
                throw new JsonSerializationException($"$type '{typeName}, {assemblyName}' is not allowed.");
            var type = Inner.BindToType(assemblyName, typeName);
            if (!IsAllowed(type))
                throw new JsonSerializationException($"$type '{typeName}, {assemblyName}' is not allowed.");
            return type;
        }

        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            => Inner.BindToName(serializedType, out assemblyName, out typeName);

        private static bool IsOwnAssembly(string name)
            => name != null && (name.StartsWith("MELNOVIK.", StringComparison.Ordinal) || name.StartsWith("EVROLIN.", StringComparison.Ordinal));

        private static bool IsAllowed(Type t)
        {
            if (t.IsArray) return IsAllowed(t.GetElementType());
            if (t.IsGenericType && !t.GetGenericArguments().All(a => a.IsPrimitive || a == typeof(string) || a == typeof(decimal) || IsAllowed(a)))
                return false;
            return IsOwnAssembly(t.Assembly.GetName().Name) && !typeof(Delegate).IsAssignableFrom(t);
        }
    }

    /// <summary>
    /// A refusal, sent as HTTP 601 with {"Message", "Reason", ...Extra} (ApiFaultException2.
    /// From601ResponseContent). Reason is an ApiFaultReason member name.
    /// </summary>
    internal sealed class Fault : Exception
    {
        public string Reason { get; }
        public Dictionary<string, object> Extra { get; } = new Dictionary<string, object>();

        public Fault(ApiFaultReason reason, string message) : this(reason.ToString(), message) { }

        /// <summary>For reasons not (yet) in ApiFaultReason, e.g. "PasswordExpired".</summary>
        public Fault(string reason, string message) : base(message) { Reason = reason; }

        public Fault With(string key, object value) { Extra[key] = value; return this; }

        /// <summary>GeneralError always carries Details (VmNotification shows it).</summary>
        public static Fault General(string details) => new Fault(ApiFaultReason.GeneralError, details).With("Details", details);

        public string Body()
        {
            var body = new JObject { ["Message"] = Message, ["Reason"] = Reason };
            foreach (var kv in Extra)
                body[kv.Key] = kv.Value == null ? JValue.CreateNull() : JToken.FromObject(kv.Value, Json.Serializer);
            return body.ToString(Formatting.None);
        }
    }

    /// <summary>What a route needs from the caller's session before its handler runs.</summary>
    internal enum Need
    {
        Nothing,
        /// <summary>A session holding an unanswered AppInit challenge.</summary>
        Challenge,
        /// <summary>An app-authenticated session, else NotAuthorized.</summary>
        App,
        /// <summary>App, and a logged-in player, else InvalidPlayerSession.</summary>
        Player,
        /// <summary>App, and a logged-in player or one whose expired password is being changed.</summary>
        PlayerOrExpired,
    }

    /// <summary>Marks routes whose request has no body.</summary>
    internal sealed class NoArgs { }

    /// <summary>One request, seen by a handler, under the store's lock.</summary>
    internal sealed class Call
    {
        public const string CookieName = "ASP.NET_SessionId";

        public HttpContext Http { get; }
        public Store Store { get; }
        public Session Session { get; private set; }
        public StandInOptions Options => Store.Options;
        public DateTime Now { get; }
        public ILogger Log { get; }

        public Call(HttpContext http, Store store, ILogger log)
        {
            Http = http;
            Store = store;
            Log = log;
            Now = DateTime.UtcNow;
            var id = http.Request.Cookies[CookieName];
            Session = id == null ? null : store.FindSession(id, Now);
        }

        /// <summary>
        /// The location result that betting routes answer (GCC_GeoLocationResponse): the session's last
        /// geolocation check while it is valid; else invalid, with that check's messages or, when there
        /// is none or it lapsed, a message asking for a new one (IsRetry, so the app checks again).
        /// </summary>
        public GCC_GeoLocationResponse Location()
        {
            if (Session.GeoValidUntil > Now && Session.GeoResult?.IsValid == true)
                return Session.GeoResult;
            if (Session.GeoResult?.IsValid == false)
                return Session.GeoResult;
            var resp = new GCC_GeoLocationResponse { IsValid = false, IsRetry = true };
            resp.ErrorMessages.Add(new GCC_ErrorMessage { GeoComplyRule = "EXPIRED", Message = "Your location has not been confirmed. Please allow location and try again." });
            return resp;
        }

        public PlayerRecord Player => Session?.PlayerId is int id ? Store.Players.First(p => p.Id == id) : null;

        public void Check(Need need)
        {
            if (need == Need.Nothing) return;
            if (need == Need.Challenge)
            {
                if (Session?.Challenge == null)
                    throw new Fault(ApiFaultReason.NotAuthorized, "Call AppInit first.");
                return;
            }
            if (Session == null || !Session.AppAuthenticated)
                throw new Fault(ApiFaultReason.NotAuthorized, "The app is not authenticated (AppInit and AppAuthenticate first), or its session lapsed.");
            if (need == Need.Player && Session.PlayerId == null
                || need == Need.PlayerOrExpired && Session.PlayerId == null && Session.ExpiredPwdPlayerId == null)
                throw new Fault(ApiFaultReason.InvalidPlayerSession, "No player is logged in on this session.");
        }

        /// <summary>Starts a new session (dropping the caller's old one) and sets its cookie.</summary>
        public Session NewSession()
        {
            if (Session != null) Store.Sessions.Remove(Session.Id);
            Session = Store.AddSession(Now);
            SetCookie();
            return Session;
        }

        /// <summary>Gives the session a new id (at login), keeping its state.</summary>
        public void RotateSession()
        {
            Store.Sessions.Remove(Session.Id);
            Session.Id = Store.NewSessionId();
            Store.Sessions[Session.Id] = Session;
            SetCookie();
        }

        private void SetCookie() => Http.Response.Cookies.Append(CookieName, Session.Id, new CookieOptions
        {
            HttpOnly = true,
            Secure = true,
            SameSite = SameSiteMode.Lax,
            Path = "/",
        });
    }

    internal static class Api
    {
        /// <summary>Maps POST path to handler: the session check, the body read, faults as 601.</summary>
        public static void Post<TArgs>(this WebApplication app, string path, Need need, Func<Call, TArgs, object> handler)
            => app.MapPost(path, (HttpContext http) => Run(http, path, need, handler));

        private static async Task Run<TArgs>(HttpContext http, string path, Need need, Func<Call, TArgs, object> handler)
        {
            var store = http.RequestServices.GetRequiredService<Store>();
            var log = http.RequestServices.GetRequiredService<ILoggerFactory>().CreateLogger("MELNOVIK.StandIn");
            string text;
            using (var reader = new StreamReader(http.Request.Body, Encoding.UTF8))
                text = await reader.ReadToEndAsync();

            object result;
            try
            {
                lock (store)
                {
                    var call = new Call(http, store, log);
                    call.Check(need);
                    TArgs args = default;
                    if (typeof(TArgs) != typeof(NoArgs) && !string.IsNullOrWhiteSpace(text))
                    {
                        try { args = Json.Read<TArgs>(text); }
                        catch (JsonException e) { throw Fault.General("The request could not be read: " + e.Message); }
                    }
                    result = handler(call, args);
                }
            }
            catch (Fault f)
            {
                log.LogInformation("{Path}: {Reason} ({Message})", path, f.Reason, f.Message);
                http.Response.StatusCode = 601;
                http.Response.ContentType = "application/json; charset=utf-8";
                await http.Response.WriteAsync(f.Body());
                return;
            }
            catch (Exception e)
            {
                // Read by the client as Exception("<ExceptionType>: <Message>").
                log.LogError(e, "{Path} failed", path);
                http.Response.StatusCode = 500;
                http.Response.ContentType = "application/json";
                await http.Response.WriteAsync(new JObject
                {
                    ["ExceptionType"] = "ServiceError",
                    ["Message"] = "An internal service error has occurred.",
                }.ToString(Formatting.None));
                return;
            }

            if (result == null) return;
            http.Response.ContentType = "application/json; charset=utf-8";
            await http.Response.WriteAsync(Json.Write(result));
        }

        /// <summary>Throws GeneralError when a route that needs a body got none.</summary>
        public static T Required<T>(this T args) where T : class
            => args ?? throw Fault.General("The request has no body.");
    }
}
