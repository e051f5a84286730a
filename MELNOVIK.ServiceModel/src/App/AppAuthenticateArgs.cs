using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    /// <summary>
    /// Second step of app sign-in, sent after AppInitResp supplies the challenge.
    /// </summary>
    [DataContract]
    public class AppAuthenticateArgs
    {
        /// <summary>
        /// Response to challenge sent by server in the AppInitResp message
        /// </summary>
        [DataMember]
        public byte[] ChallengeResp { get; set; }
    }

}
