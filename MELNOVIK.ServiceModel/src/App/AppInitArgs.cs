using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    /// <summary>
    /// First call made by the app, describing the install, platform and OS.
    /// </summary>
    [DataContract]
    public class AppInitArgs
    {
        /// <summary>
        /// Changes when clean installation or un-installation is performed
        /// </summary>
        [DataMember]
        public string InstallID { get; set; }

        /// <summary>
        /// Platform is sent as its name rather than a number.
        /// </summary>
        [DataMember, JsonConverter(typeof(StringEnumConverter))]
        public AppPlatform AppPlatform { get; set; }
        [DataMember]
        public string AppVer { get; set; }
        [DataMember]
        public string OsName { get; set; }
        [DataMember]
        public string OsNameLong { get; set; }
        [DataMember]
        public int OsMajorVer { get; set; }
        [DataMember]
        public int OsMinorVer { get; set; }

        /// <summary>
        /// Set to blank (or preferably ommitted) if OS === 'ios'
        /// </summary>
        [DataMember]
        public string DeviceModel { get; set; }
    }
}
