/*
 * Serializable league record holding its ID, name, sort order and owning sport, kept both as a
 * SportID number and as a Sport object.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace EVROLIN.Model
{
    /// <summary>
    /// Only the [DataMember] properties are serialized; the private backing fields are left out.
    /// </summary>
    [DataContract]
    public class League
    {
        [DataMember]
        public int LeagueID
        {
            get => _leagueID; set => _leagueID = value;
        }
        private int _leagueID;

        [DataMember]
        public string LeagueName
        {
            get => _leagueName; set => _leagueName = value;
        }
        private string _leagueName;

        [DataMember]
        public int LeagueOrder
        {
            get => _leagueOrder; set => _leagueOrder = value;
        }
        private int _leagueOrder;

        [DataMember]
        public int SportID
        {
            get => _sportID; set => _sportID = value;
        }
        private int _sportID;

        /// <summary>
        /// Nothing here keeps Sport.SportID equal to SportID, since each is set on its own.
        /// </summary>
        [DataMember]
        public Sport Sport
        {
            get => _sport; set => _sport = value;
        }
        private Sport _sport;

    }
}
