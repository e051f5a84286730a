/*
 * Maps app-level endpoints under /api/app onto typed POST calls of the shared base client. These
 * cover startup, authentication, position and address validation, string resources, GeoComply
 * license and geolocation calls, and configuration lists. Each method only chooses a path and the
 * argument and result types; the base class handles serialization, errors and the base address.
 * The constructor is internal, so instances come only from code in this assembly, such as the
 * factory.
 */
using MELNOVIK.ServiceModel.App;
using MELNOVIK.ServiceModel.Geolocation;
using MELNOVIK.ServiceModel.GeoComply;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public class MobileAppService : ApiServiceClientBase
    {
        internal MobileAppService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        public async Task<AppInitResp> AppInit(AppInitArgs request)
        {
            return await PostFunc<AppInitArgs, AppInitResp>("/api/app/AppInit", request);
        }

        public async Task<AppAuthenticateResp> AppAuthenticate(AppAuthenticateArgs request)
        {
            return await PostFunc<AppAuthenticateArgs, AppAuthenticateResp>("/api/app/AppAuthenticate", request);
        }

        public async Task<ValidatePositionResp> ValidatePosition(ValidatePositionArgs request)
        {
            return await PostFunc<ValidatePositionArgs, ValidatePositionResp>("/api/app/ValidatePosition", request);
        }
        /// <summary>
        /// The address object itself is the JSON body; there is no wrapping request type.
        /// </summary>
        public async Task<ValidateLocationAddressResp> ValidateLocationAddress(LocationAddress locationAddress)
        {
            return await PostFunc<LocationAddress, ValidateLocationAddressResp>("/api/app/ValidateLocationAddress",
                locationAddress);
        }

        public async Task<PositionCheckResp> PositionCheck(PositionCheckArgs request)
        {
            return await PostFunc<PositionCheckArgs, PositionCheckResp>("/api/app/PositionCheck", request);
        }

        public async Task<Dictionary<string, string>> GetStringResources(GetStringResourcesArgs request)
        {
            return await PostFunc<GetStringResourcesArgs, Dictionary<string, string>>("/api/app/GetStringResources", request);
        }

        public async Task<LicenseResponse> ValidateGeoComplyLicense(GeoComplyLicenseReq request)
        {
            return await PostFunc<GeoComplyLicenseReq, LicenseResponse>("/api/app/ValidateGeoComplyLicense", request);
        }

        /// <summary>
        /// Like every method here without an argument, this posts an empty body. The request
        /// carries only its path and whatever the shared client adds.
        /// </summary>
        public async Task<LicenseResponse> GetGeoComplyLicense()
        {
            return await PostFunc<LicenseResponse>("/api/app/GetGeoComplyLicense");
        }

        public async Task<ArrayList> GetConfiguredWiFiNames()
        {
            // ArrayList is untyped, so callers must cast or inspect each element.
            return await PostFunc<ArrayList>("/api/app/GetConfiguredWiFiNames");
        }

        public async Task<IEnumerable<DynamicEnvironment>> GetDynamicEnvironments()
        {
            // Declared as an interface, so the concrete collection is whatever Json.NET builds for
            // it.
            return await PostFunc<IEnumerable<DynamicEnvironment>>("/api/app/GetDynamicEnvironments");
        }

        public async Task<Dictionary<string, string>> GetMalwareList()
        {
            return await PostFunc<Dictionary<string, string>>("/api/app/GetMalwareList");
        }

        public async Task<GCC_LicenseResponse> GCC_GetLicense(GCC_LicenseRequest request)
        {
            return await PostFunc<GCC_LicenseRequest, GCC_LicenseResponse>("/api/app/GCC_GetLicense", request);
        }

        public async Task<GCC_GeoLocationResponse> GCC_DecryptAndValidate(GCC_GeoLocationRequest request)
        {
            return await PostFunc<GCC_GeoLocationRequest, GCC_GeoLocationResponse>("/api/app/GCC_DecryptAndValidate", request);
        }

        public async Task<GCC_GeoLocationResponse> GCC_IsPlayerGeoLocationExpired_GetFromDb()
        {
            return await PostFunc<GCC_GeoLocationResponse>("/api/app/GCC_IsPlayerGeoLocationExpired_GetFromDb");
        }

        /// <summary>
        /// The result of the write comes back as a JSON boolean in the response body. A failing
        /// HTTP status still throws rather than returning false.
        /// </summary>
        public async Task<bool> GCC_WriteSdkErrorToDbFileLogs(GCC_SdkErrorRequest request)
        {
            return await PostFunc<GCC_SdkErrorRequest, bool>("/api/app/GCC_WriteSdkErrorToDbFileLogs", request);
        }
    }
}
