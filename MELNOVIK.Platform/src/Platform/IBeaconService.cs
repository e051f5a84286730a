/*
 * Contract for a beacon service that holds a license string, is told about player login and
 * logout, and asynchronously returns a RequestBeaconResp.
 */
using MELNOVIK.ServiceModel.Account;
using System.Threading.Tasks;
using MELNOVIK.Platform.Models;

namespace MELNOVIK.Platform
{
    public interface IBeaconService
    {
		string licenseString { get; set; }

        void PlayerLogin(LoginResp loginResp);

        void PlayerLogout();

        Task<RequestBeaconResp> FindBeacons();
    }
}
