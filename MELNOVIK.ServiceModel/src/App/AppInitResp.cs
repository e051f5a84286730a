using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    /// <summary>
    /// Reply to AppInitArgs carrying the challenge used for authentication.
    /// </summary>
    [DataContract]
    public class AppInitResp
    {
        [DataMember]
        public string SvcVer { get; set; }

        /// <summary>
        /// The array of bytes to be "double-hashed" by the client to produce an
        /// Authenticate request.
        /// </summary>
        [DataMember]
        public byte[] ServerChallenge { get; set; }

        /// <summary>
        /// Informs the app that it either can proceed to authenticate or must decline with a special message
        /// </summary>
        [DataMember, JsonConverter(typeof(StringEnumConverter))]
        public AppSupportStatus AppSupportStatus { get; set; }

        /// <summary>
        /// Only if AppSupportStatus is UpdateRequired, provide a URL for app to download an updated version
        /// </summary>
        [DataMember]
        public string AppUpdateUrl { get; set; }

        /// <summary>
        /// If the InstallID is EMPTY or did not match our record of the InstallIDs that have been used then send a GUID 
        ///     for the Player to use going forward
        /// </summary>
        [DataMember]
        public string NewInstallID { get; set; }

        /// <summary>
        /// Tells the app whether to show the store.
        /// </summary>
        [DataMember]
        public bool IsStoreEnabled { get; set; }
    }
}
