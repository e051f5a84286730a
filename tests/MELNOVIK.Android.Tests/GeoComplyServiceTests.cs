using System;
using System.Linq;
using System.Threading.Tasks;
using Android.StandIn;
using Android.Util;
using Com.Geocomply.Client;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using Xunit;

namespace MELNOVIK.Android.Tests
{
    /// <summary>
    /// MELNOVIK.ValneRia's GeoComplyDroidService as the heads create it, over the GeoComply SDK stand-in and against the backend
    /// stand-in: the SDK answers a geolocation request through the service's listener with the device's position,
    /// and the backend's GCC_DecryptAndValidate decides valid or invalid (its area: 100 km around 40.2206,-74.7597).
    /// </summary>
    [Collection(AndroidCollection.Name)]
    public sealed class GeoComplyServiceTests
    {
        private readonly AndroidFixture _fixture;

        public GeoComplyServiceTests(AndroidFixture fixture)
        {
            _fixture = fixture;
            DeviceSettings.LocationPermissionGranted = true;
        }

        private static IGeoComplyService NewService()
        {
            // The head's registration builds the service; a fresh one per test.
            var service = SimpleIoc.Default.GetInstanceWithoutCaching<IGeoComplyService>();
            service.AppStart();
            return service;
        }

        private static int LogMark() => Log.Lines.Count;

        private static string[] LogSince(int mark) => Log.Lines.Skip(mark).ToArray();

        /// <summary>Alice signs in on a stand-in server and a fresh service runs the login's location check.</summary>
        private (bool Valid, bool InValidLocation) LogInAndCheckLocation(System.Action afterTurn = null)
            => AndroidFixture.OnMain(async () =>
            {
                await using var server = await _fixture.Start();
                var login = await AndroidFixture.SignIn(server, "alice", "Alice#2024pw");
                var service = NewService();
                try
                {
                    var result = await service.PlayerLogin(login);
                    return (result, service.IsPlayerInValidLocation);
                }
                finally
                {
                    service.PlayerLogout();
                }
            }, afterTurn);

        [Theory]
        [InlineData(40.3, -74.6, true)]
        [InlineData(51.5, -0.12, false)]
        public void The_position_comes_back_on_the_listener_and_the_backend_decides(double latitude, double longitude, bool inside)
        {
            DeviceSettings.Position = (latitude, longitude);
            var mark = LogMark();

            var (valid, inValidLocation) = LogInAndCheckLocation();

            Assert.Equal(inside, valid);
            Assert.Equal(inside, inValidLocation);
            Assert.Contains(LogSince(mark), l => l.Contains(FormattableString.Invariant($"OnGeolocationAvailable: Data=\"{{\"Latitude\":{latitude},\"Longitude\":{longitude}}}\"")));
        }

        [Fact]
        public void Location_turned_off_while_the_check_runs_gives_the_SDK_error_callback_and_no_valid_location()
        {
            DeviceSettings.Position = (40.3, -74.6);
            var mark = LogMark();
            var client = GeoComplyClient.GetInstance(global::Android.App.Application.Context);

            // Once the SDK is taking its fix, the user turns location off.
            var (valid, inValidLocation) = LogInAndCheckLocation(afterTurn: () =>
            {
                if (client.IsGeolocationInProgress)
                    DeviceSettings.Position = null;
            });

            Assert.False(valid);
            Assert.False(inValidLocation);
            var log = LogSince(mark);
            Assert.Contains(log, l => l.Contains("OnGeolocationFailed"));
            Assert.DoesNotContain(log, l => l.Contains("OnGeolocationAvailable"));
        }
    }
}
