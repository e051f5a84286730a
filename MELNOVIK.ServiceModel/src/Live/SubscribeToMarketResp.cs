/*
 * Answers a market subscription with a LiveHubResult, the MarketID subscribed to, and that
 * market's props and prop selections as two separate sequences.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Live;
using EVROLIN.Model;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Live
{
    [DataContract]
    public class SubscribeToMarketResp
    {
        [DataMember]
        public LiveHubResult Result { get; set; }
        [DataMember]
        public MarketID Market { get; set; }
        [DataMember]
        public IEnumerable<Prop> Props { get; set; }
        [DataMember]
        public IEnumerable<PropSelection> PropSelections { get; set; }
    }
}
