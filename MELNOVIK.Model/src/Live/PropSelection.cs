/*
 * Describes one selectable outcome of a prop at a given Position, with its game, market, name,
 * odds, a Frozen flag and an integer Direction, all publicly settable.
 */
using System.Runtime.Serialization;
using EVROLIN.Model;

namespace MELNOVIK.Model.Live
{
    [DataContract]
    public class PropSelection
    {
        [DataMember]
        public int PropID { get; set; }
        [DataMember]
        public int Position { get; set; }
        [DataMember]
        public int GameID { get; set; }
        [DataMember]
        public MarketID Market { get; set; }
        [DataMember]
        public string SelectionName { get; set; }
        [DataMember]
        public Odds Odds { get; set; }
        [DataMember]
        public bool Frozen { get; set; }
        [DataMember]
        public int Direction { get; set; }
    }
}
