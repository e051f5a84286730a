// Stand-in for the backend's live inventory hub. The app's client (Microsoft.AspNet.SignalR.Client 2.x)
// speaks the classic ASP.NET SignalR protocol, which no served package hosts on ASP.NET Core; this is
// that protocol written by hand on ASP.NET Core's WebSockets, only the parts the client uses:
// negotiate, connect and reconnect over WebSockets, start, abort, ping, hub invocations with their
// results and errors, keep-alives, and the callbacks pushed to subscribed connections.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using EVROLIN.Model;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel.Live;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MELNOVIK.StandIn
{
    /// <summary>One hub connection (from negotiate until abort, or until it stays away past the disconnect timeout).</summary>
    internal sealed class HubClient
    {
        public string ConnectionId { get; set; }
        /// <summary>Messages to send, in order; a socket's writer drains it, a reconnect's writer goes on from where it stopped.</summary>
        public Channel<string> Outbox { get; } = Channel.CreateUnbounded<string>();
        /// <summary>Ends the current socket (abort, a newer socket, shutdown).</summary>
        public CancellationTokenSource Socket { get; set; }
        /// <summary>Since when the connection has had no socket (null while one is open).</summary>
        public DateTime? AwaySince { get; set; }
        public HashSet<int> Sports { get; } = new HashSet<int>();
        public HashSet<MarketID> Markets { get; } = new HashSet<MarketID>();
        public long Cursor { get; set; }
    }

    internal static class LiveHub
    {
        public static readonly TimeSpan KeepAlive = TimeSpan.FromSeconds(10), DisconnectTimeout = TimeSpan.FromSeconds(30);

        /// <summary>The hub's JSON: Newtonsoft's defaults, as the client reads it (no $type, enums as numbers).</summary>
        private static readonly JsonSerializer Plain = JsonSerializer.Create();

        public static void Map(WebApplication app)
        {
            var store = app.Services.GetRequiredService<Store>();
            var stopping = app.Lifetime.ApplicationStopping;
            app.UseWebSockets(new WebSocketOptions { KeepAliveInterval = TimeSpan.Zero });
            app.MapGet("/signalr/negotiate", (HttpContext http) => Negotiate(http, store));
            app.MapGet("/signalr/connect", (HttpContext http) => Connect(http, store, true, stopping));
            // A reconnect's messageId and groupsToken are never read. The connection's outbox
            // simply goes on, so a message already written to the dropped socket but not received
            // is not sent again. ASP.NET SignalR instead resumes from the cursor the client sends.
            app.MapGet("/signalr/reconnect", (HttpContext http) => Connect(http, store, false, stopping));
            app.MapGet("/signalr/start", (HttpContext http) => Known(http, store) == null
                ? Results.BadRequest("Unknown connection token.") : Results.Text("{\"Response\":\"started\"}", "application/json"));
            app.MapPost("/signalr/abort", (HttpContext http) =>
            {
                lock (store)
                {
                    var token = http.Request.Query["connectionToken"].ToString();
                    if (store.LiveInventory.Clients.Remove(token, out var client))
                        Close(client);
                }
                return Results.Ok();
            });
            app.MapGet("/signalr/ping", () => Results.Text("{\"Response\":\"pong\"}", "application/json"));

            var timer = new Timer(_ =>
            {
                lock (store)
                {
                    Live.Move(store);
                    var clients = store.LiveInventory.Clients;
                    foreach (var lapsed in clients.Where(kv => DateTime.UtcNow - kv.Value.AwaySince > DisconnectTimeout).ToList())
                        if (clients.Remove(lapsed.Key))
                            Close(lapsed.Value);
                }
            }, null, store.Options.LiveTick, store.Options.LiveTick);
            stopping.Register(() => timer.Dispose());
        }

        /// <summary>Sends a callback (hub method name and one argument) to every connection that the filter picks.</summary>
        public static void Push(Store store, string method, object arg, Func<HubClient, bool> to)
        {
            foreach (var client in store.LiveInventory.Clients.Values.Where(to))
                Send(client, new JObject { ["M"] = new JArray(new JObject
                {
                    ["H"] = store.ConfigSettings()["MobileService.App.InventoryServiceHubName"], ["M"] = method,
                    ["A"] = new JArray(JToken.FromObject(arg, Plain)),
                }) });
        }

        private static void Send(HubClient client, JObject message)
        {
            if (message["M"] != null)
                message.AddFirst(new JProperty("C", "d-" + ++client.Cursor));
            client.Outbox.Writer.TryWrite(message.ToString(Formatting.None));
        }

        private static void Close(HubClient client)
        {
            client.Outbox.Writer.TryComplete();
            client.Socket?.Cancel();
        }

        private static HubClient Known(HttpContext http, Store store)
        {
            lock (store)
                return store.LiveInventory.Clients.GetValueOrDefault(http.Request.Query["connectionToken"].ToString());
        }

        /// <summary>The hubs the client names in connectionData ([{"Name":"..."}]), which must be this server's hub.</summary>
        private static bool NamesOurHub(HttpContext http, Store store)
        {
            try
            {
                var hubs = JArray.Parse(http.Request.Query["connectionData"].ToString());
                var ours = store.ConfigSettings()["MobileService.App.InventoryServiceHubName"];
                return hubs.Count > 0 && hubs.All(h => string.Equals((string)h["Name"] ?? (string)h["name"], ours, StringComparison.OrdinalIgnoreCase));
            }
            catch (JsonException)
            {
                return false;
            }
        }

        private static IResult Negotiate(HttpContext http, Store store)
        {
            if (!NamesOurHub(http, store))
                return Results.BadRequest("Unknown hub.");
            var token = store.NewSessionId();
            var client = new HubClient { ConnectionId = Guid.NewGuid().ToString(), AwaySince = DateTime.UtcNow };
            lock (store)
                store.LiveInventory.Clients[token] = client;
            return Results.Text(new JObject
            {
                ["Url"] = "/signalr", ["ConnectionToken"] = token, ["ConnectionId"] = client.ConnectionId,
                ["KeepAliveTimeout"] = KeepAlive.TotalSeconds * 2, ["DisconnectTimeout"] = DisconnectTimeout.TotalSeconds,
                ["ConnectionTimeout"] = 110.0, ["TryWebSockets"] = true, ["ProtocolVersion"] = "2.1",
                ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0,
            }.ToString(Formatting.None), "application/json");
        }

        /// <summary>
        /// The WebSocket of a connection: a first connect gets the init message; a reconnect goes on with the
        /// same subscriptions and the messages that waited. Hub invocations are answered in order.
        /// </summary>
        private static async Task Connect(HttpContext http, Store store, bool first, CancellationToken stopping)
        {
            var client = Known(http, store);
            // Only the webSockets transport is served here; any other transport gets 400. ASP.NET
            // SignalR also serves server-sent events and long polling.
            if (client == null || http.Request.Query["transport"] != "webSockets" || !http.WebSockets.IsWebSocketRequest)
            {
                http.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }
            using var socket = await http.WebSockets.AcceptWebSocketAsync();
            using var ends = CancellationTokenSource.CreateLinkedTokenSource(stopping, http.RequestAborted);
            lock (store)
            {
                client.Socket?.Cancel();
                client.Socket = ends;
                client.AwaySince = null;
                if (first)
                    Send(client, new JObject { ["S"] = 1, ["M"] = new JArray() });
            }
            var writer = Write(socket, client, ends.Token);
            try
            {
                while (true)
                {
                    var text = await Receive(socket, ends.Token);
                    if (text == null)
                        break;
                    var answer = Invoke(store, client, text);
                    lock (store)
                        if (answer != null)
                            Send(client, answer);
                }
            }
            catch (Exception e) when (e is OperationCanceledException || e is WebSocketException || e is IOException)
            {
            }
            finally
            {
                lock (store)
                    if (client.Socket == ends)
                    {
                        client.Socket = null;
                        client.AwaySince = DateTime.UtcNow;
                    }
                ends.Cancel();
                await writer;
                if (socket.State == WebSocketState.Open || socket.State == WebSocketState.CloseReceived)
                    try { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None); }
                    catch (Exception e) when (e is WebSocketException || e is IOException) { }
            }
        }

        /// <summary>Sends the outbox's messages, and a keep-alive ({}) whenever nothing was sent for a while.</summary>
        private static async Task Write(WebSocket socket, HubClient client, CancellationToken ends)
        {
            try
            {
                while (true)
                {
                    var wait = client.Outbox.Reader.WaitToReadAsync(ends).AsTask();
                    if (await Task.WhenAny(wait, Task.Delay(KeepAlive, ends)) != wait)
                        await socket.SendAsync(Encoding.UTF8.GetBytes("{}"), WebSocketMessageType.Text, true, ends);
                    else if (!await wait)
                        break;
                    while (client.Outbox.Reader.TryRead(out var message))
                        await socket.SendAsync(Encoding.UTF8.GetBytes(message), WebSocketMessageType.Text, true, ends);
                }
            }
            catch (Exception e) when (e is OperationCanceledException || e is WebSocketException || e is IOException)
            {
            }
        }

        /// <summary>The next whole text message, or null when the client closes.</summary>
        private static async Task<string> Receive(WebSocket socket, CancellationToken ends)
        {
            var buffer = new byte[4096];
            using var message = new MemoryStream();
            while (true)
            {
                var part = await socket.ReceiveAsync(buffer, ends);
                if (part.MessageType == WebSocketMessageType.Close)
                    return null;
                message.Write(buffer, 0, part.Count);
                if (message.Length > 1 << 16)
                    return null;
                if (part.EndOfMessage)
                    return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        /// <summary>
        /// A hub invocation {"I","H","M","A","S"}: the answer {"I","R"} or an error {"I","E"}; a refusal of the
        /// player's session is a hub error ("H":true) whose data ("D") is the API fault.
        /// </summary>
        private static JObject Invoke(Store store, HubClient client, string text)
        {
            JObject call;
            try { call = JObject.Parse(text); }
            catch (JsonException) { return null; }
            var id = (string)call["I"];
            if (id == null)
                return null;
            var method = (string)call["M"] ?? "";
            var args = call["A"] as JArray ?? new JArray();
            try
            {
                lock (store)
                {
                    var hub = store.ConfigSettings()["MobileService.App.InventoryServiceHubName"];
                    if (!string.Equals((string)call["H"], hub, StringComparison.OrdinalIgnoreCase))
                        return new JObject { ["I"] = id, ["E"] = $"'{call["H"]}' Hub could not be resolved." };
                    var session = store.FindSession((string)call["S"]?["sessionId"] ?? "", DateTime.UtcNow);
                    if (session?.PlayerId == null)
                        return new JObject
                        {
                            ["I"] = id, ["E"] = "No player is logged in on this session.", ["H"] = true,
                            ["D"] = new JObject { ["Reason"] = nameof(ApiFaultReason.InvalidPlayerSession), ["Properties"] = null },
                        };
                    var result = Run(store.LiveInventory, client, method.ToLowerInvariant(), args);
                    return new JObject { ["I"] = id, ["R"] = result == null ? null : JToken.FromObject(result, Plain) };
                }
            }
            catch (Exception e) when (e is ArgumentException || e is JsonException || e is InvalidCastException || e is FormatException)
            {
                return new JObject { ["I"] = id, ["E"] = $"'{method}' method could not be resolved with these arguments." };
            }
        }

        private static object Run(LiveInventory live, HubClient client, string method, JArray args)
        {
            switch (method)
            {
                case "startsubscription" when args.Count == 0:
                    return new StartSubscriptionResp { Result = LiveHubResult.Success, Games = live.Games.ToList() };
                case "subscribetosportscores" when args.Count == 1:
                    var sportId = args[0].ToObject<int>(Plain);
                    client.Sports.Add(sportId);
                    return new SubscribeToSportScoresResp
                    {
                        Result = LiveHubResult.Success, SportID = sportId,
                        SportScores = live.Progress.Values.Where(p => p.SportID == sportId).ToList(),
                    };
                case "unsubscribefromsportscores" when args.Count == 1:
                    client.Sports.Remove(args[0].ToObject<int>(Plain));
                    return null;
                case "subscribetomarket" when args.Count == 1:
                    var market = args[0].ToObject<MarketID>(Plain);
                    client.Markets.Add(market);
                    return new SubscribeToMarketResp
                    {
                        Result = LiveHubResult.Success, Market = market,
                        Props = live.Props.Where(p => p.Market.Equals(market)).ToList(),
                        PropSelections = live.Selections.Where(s => s.Market.Equals(market)).ToList(),
                    };
                case "unsubscribefrommarket" when args.Count == 1:
                    client.Markets.Remove(args[0].ToObject<MarketID>(Plain));
                    return null;
            }
            throw new ArgumentException(method);
        }
    }
}
