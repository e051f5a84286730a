/*
 * Answers a sport-score subscription with a LiveHubResult, the sport's integer ID and a sequence
 * of GameProgress entries.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Live;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Live
{
    [DataContract]
    public class SubscribeToSportScoresResp
    {
        [DataMember]
        public LiveHubResult Result { get; set; }
        [DataMember]
        public int SportID { get; set; }
        [DataMember]
        public IEnumerable<GameProgress> SportScores { get; set; }
    }
}
