using MELNOVIK.Platform.Models;
using System.Threading.Tasks;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.Platform
{
	public class NoopBeaconService : IBeaconService
    {
		TaskCompletionSource<RequestBeaconResp> _requestLocationCompletionSource;

		public string licenseString { get; set; }

        /// <summary>
        /// Returns an already completed task whose result is null, so callers of FindBeacons need
        /// to handle a null response.
        /// </summary>
        public Task<RequestBeaconResp> FindBeacons()
        {
            return Task.FromResult<RequestBeaconResp>(null);
        }

        public void PlayerLogin(LoginResp loginResp)
        {
        }

        public void PlayerLogout()
        {
        }
    }
}
