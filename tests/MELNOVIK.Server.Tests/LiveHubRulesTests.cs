using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EVROLIN.Model;
using MELNOVIK.Model;
using MELNOVIK.Model.Live;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Live;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Newtonsoft.Json.Linq;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>
    /// The live hub's protocol rules the app rests on, through the real classic SignalR client as
    /// VmLiveInventory uses it (WebSockets, the session id as hub state), and the /api/live rules
    /// through the app's LiveServiceProxy.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public sealed class LiveHubRulesTests
    {
        private static readonly MarketID BasketballSpread = new MarketID(SportType.Basketball, MarketType.GameLinesTwoWay, MatchSegment.Game);
        private readonly ServerFixture _fx;
        public LiveHubRulesTests(ServerFixture fx) { _fx = fx; }

        private static async Task<AppClient> Located()
        {
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            await c.App.GCC_GetLicense(new GCC_LicenseRequest { OldLicenseString = "" });
            await c.App.GCC_DecryptAndValidate(new GCC_GeoLocationRequest { EncryptedResponseFromValneRia = "{\"Latitude\":40.22,\"Longitude\":-74.75}" });
            return c;
        }

        private static (HubConnection, IHubProxy) Hub(string url, string sessionId)
        {
            var hub = new HubConnection(url);
            var proxy = hub.CreateHubProxy("InventoryHub");
            proxy["sessionId"] = sessionId;
            return (hub, proxy);
        }

        private static string SessionOf(AppClient c) => c.GetCookies()["ASP.NET_SessionId"].Value;

        [Fact]
        public async Task A_live_bet_is_sold_at_the_quoted_line_debiting_the_wallet_and_raising_in_progress_pending()
        {
            await using var s = await _fx.Start("--LiveTick=01:00:00");
            var live = (await Located()).CreateLiveServiceProxy();
            var quote = await live.CreateBet(new CreateBetArgs { PropId = 90010, Position = 1, OddsFormat = OddsFormat.Dec });
            Assert.Equal((1m, 500m, PropStatus.Active), (quote.MinBetAmount, quote.MaxBetAmount, quote.PropStatus));

            var sold = await live.SellBet(new SellBetArgs { PropId = 90010, Position = 1, Odds = quote.Odds, Points = quote.Points.Value, RiskAmount = 20m });

            Assert.True(sold.GCC_GeoLocationResponse.IsValid);
            Assert.False(string.IsNullOrEmpty(sold.ETSN));
            Assert.Equal(Math.Round(20m * (quote.Odds.Decimal - 1m), 2), sold.ToWinAmount);
            Assert.Equal((230m, 20m), (sold.Balance.Balance, sold.Balance.InProgPending));
        }

        [Fact]
        public async Task SellBet_answers_an_unconfirmed_location_and_refuses_a_changed_line_a_small_stake_and_one_above_the_balance()
        {
            await using var s = await _fx.Start("--LiveTick=01:00:00");
            var (unlocated, _) = await LoggedIn("alice", "Alice#2024pw");
            var quote = await unlocated.CreateLiveServiceProxy().CreateBet(new CreateBetArgs { PropId = 90010, Position = 1 });
            SellBetArgs Sell(decimal risk, decimal odds) => new SellBetArgs { PropId = 90010, Position = 1, Odds = new Odds(odds), Points = 4.5f, RiskAmount = risk };

            var refused = await unlocated.CreateLiveServiceProxy().SellBet(Sell(20m, quote.Odds.Decimal));
            Assert.False(refused.GCC_GeoLocationResponse.IsValid);
            Assert.Null(refused.ETSN);

            var live = (await Located()).CreateLiveServiceProxy();
            async Task<ApiFaultReason> FaultOf(SellBetArgs a) => (await Assert.ThrowsAsync<ApiFaultException2>(() => live.SellBet(a))).Reason;
            Assert.Equal(ApiFaultReason.LineChanged, await FaultOf(Sell(20m, quote.Odds.Decimal + 0.1m)));
            Assert.Equal(ApiFaultReason.MinBetRequired, await FaultOf(Sell(0.5m, quote.Odds.Decimal)));
            Assert.Equal(ApiFaultReason.InsufficientFunds, await FaultOf(Sell(300m, quote.Odds.Decimal)));
            Assert.Equal(250m, (await unlocated.Player.GetBalance()).Balance);
        }

        [Fact]
        public async Task The_hub_serves_the_inventory_and_pushes_the_prices_of_a_subscribed_market()
        {
            await using var s = await _fx.Start("--LiveTick=00:00:01");
            var (hub, proxy) = Hub(s.Url, SessionOf(await Located()));
            var pushed = new TaskCompletionSource<PropSelection>();
            proxy.On<PropSelection>("propSelectionUpdated", sel => pushed.TrySetResult(sel));
            using (hub)
            {
                await hub.Start(new WebSocketTransport());
                var inventory = await proxy.Invoke<StartSubscriptionResp>("StartSubscription");
                var scores = await proxy.Invoke<SubscribeToSportScoresResp>("SubscribeToSportScores", 1);
                var market = await proxy.Invoke<SubscribeToMarketResp>("SubscribeToMarket", BasketballSpread);

                Assert.Equal(5, inventory.Games.Count());
                Assert.Equal(new[] { 9001, 9002 }, scores.SportScores.Select(g => g.GameID).OrderBy(id => id));
                Assert.Equal(2, market.Props.Count());
                Assert.Equal(4, market.PropSelections.Count());
                var sel = await pushed.Task.WaitAsync(TimeSpan.FromSeconds(15));
                Assert.Equal(BasketballSpread, sel.Market);
            }
        }

        [Fact]
        public async Task The_hub_refuses_an_unknown_session_with_the_api_fault_as_error_data()
        {
            await using var s = await _fx.Start();
            var (hub, proxy) = Hub(s.Url, "no-such-session");
            using (hub)
            {
                await hub.Start(new WebSocketTransport());
                var e = await Assert.ThrowsAsync<HubException>(() => proxy.Invoke<StartSubscriptionResp>("StartSubscription"));
                Assert.Equal("InvalidPlayerSession", (string)((JObject)e.ErrorData)["Reason"]);
            }
        }

        [Fact]
        public async Task After_a_dropped_connection_the_client_reconnects_with_its_subscriptions_kept()
        {
            await using var s = await _fx.Start("--LiveTick=00:00:01");
            using var network = new DroppingProxy(new Uri(s.Url).Port);
            var (hub, proxy) = Hub(network.Url, SessionOf(await Located()));
            var reconnected = new TaskCompletionSource<bool>();
            var pushedAfter = new TaskCompletionSource<bool>();
            hub.Reconnected += () => reconnected.TrySetResult(true);
            proxy.On<PropSelection>("propSelectionUpdated", _ => { if (reconnected.Task.IsCompleted) pushedAfter.TrySetResult(true); });
            using (hub)
            {
                await hub.Start(new WebSocketTransport());
                await proxy.Invoke<SubscribeToMarketResp>("SubscribeToMarket", BasketballSpread);

                network.Drop();

                await reconnected.Task.WaitAsync(TimeSpan.FromSeconds(20));
                await pushedAfter.Task.WaitAsync(TimeSpan.FromSeconds(15));
                Assert.Equal(ConnectionState.Connected, hub.State);
            }
        }

        /// <summary>A TCP relay to the server whose open connections can be cut, as a network loss would.</summary>
        private sealed class DroppingProxy : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<TcpClient> _open = new List<TcpClient>();

            public DroppingProxy(int target)
            {
                _listener.Start();
                _ = Accept(target);
            }

            public string Url => "https://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port.ToString(CultureInfo.InvariantCulture);

            private async Task Accept(int target)
            {
                while (true)
                {
                    TcpClient near, far = new TcpClient();
                    try
                    {
                        near = await _listener.AcceptTcpClientAsync();
                        await far.ConnectAsync(IPAddress.Loopback, target);
                    }
                    catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                    {
                        far.Dispose();
                        return;
                    }
                    lock (_open)
                        _open.AddRange(new[] { near, far });
                    _ = Pump(near, far);
                    _ = Pump(far, near);
                }
            }

            private static async Task Pump(TcpClient from, TcpClient to)
            {
                try { await from.GetStream().CopyToAsync(to.GetStream()); }
                catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
                from.Dispose();
                to.Dispose();
            }

            public void Drop()
            {
                lock (_open)
                {
                    _open.ForEach(c => c.Dispose());
                    _open.Clear();
                }
            }

            public void Dispose()
            {
                _listener.Stop();
                Drop();
            }
        }
    }
}
