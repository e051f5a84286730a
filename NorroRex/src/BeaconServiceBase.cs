/*
 * Forwards login, logout, license changes and beacon searches to platform-specific subclasses
 * through abstract hooks. Login keeps the response and initializes the platform with its user name
 * and session id plus the current license string. Logout clears it and uninitializes. A license
 * set before login therefore reaches PlatformInit as well as the license hook.
 */
using System.Threading.Tasks;
using MELNOVIK.Platform;
using MELNOVIK.Platform.Models;
using MELNOVIK.ServiceModel.Account;

namespace NorroRex
{
    public abstract class BeaconServiceBase : IBeaconService
    {
        private LoginResp _loginRespData;
        private string _licenseString;
        private const string Tag = "BeaconServiceBase";
        protected readonly ILogger Logger;

        protected BeaconServiceBase(ILogger logger)
        {
            Logger = logger;
        }

        public string licenseString
        {
            get => _licenseString;
            set {
                _licenseString = value;
                // Every assignment is forwarded to the subclass, including null or an unchanged
                // value.
                SetGeoComplyLicenseString(_licenseString);
            }
        }

        protected abstract void PlatformInit(string userId, string licenseString, int sessionId);

        protected abstract void PlatformUninit();
        protected abstract Task<RequestBeaconResp> RequestFindingBeaconDevice();
        protected abstract void CancelBeaconRequest();
        protected abstract void SetGeoComplyLicenseString(string newLicense);
        
        public void PlayerLogin(LoginResp loginResp)
        {
            Logger.Debug(Tag, "PlayerLogin");
            _loginRespData = loginResp;
            // A null loginResp throws here when UserName is read, after the field has already been
            // overwritten.
            PlatformInit(_loginRespData.UserName, licenseString, _loginRespData.PlayerSessionID);
        }
        
        public void PlayerLogout()
        {
            Logger.Debug(Tag, "PlayerLogout");
            _loginRespData = null;
            
            PlatformUninit();
        }
        
        public Task<RequestBeaconResp> FindBeacons()
        {
            Logger.Debug(Tag, "FindBeacons");
            // Nothing here checks for a prior login, so calls made before PlayerLogin go straight
            // to the subclass.
            return RequestFindingBeaconDevice();
        }
    }
}
