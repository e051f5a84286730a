/*
 * Returns a LiveHubResult together with the sequence of live Game entries for a started
 * subscription.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Live;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Live
{
    [DataContract]
    public class StartSubscriptionResp
    {
        [DataMember]
        public LiveHubResult Result { get; set; }
        [DataMember]
        public IEnumerable<Game> Games { get; set; }
    }
}
