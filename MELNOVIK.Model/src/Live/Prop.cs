/*
 * Describes one proposition in a live game: ids, type, market, instance key, title, points,
 * status, display order and column count. Every setter is private, so other code cannot change a
 * Prop once it exists. DataContractSerializer sets these DataMember properties whatever their
 * setter access.
 */
using System;
using System.Runtime.Serialization;
using EVROLIN.Model;

namespace MELNOVIK.Model.Live
{
    [DataContract]
    public class Prop
    {
        [DataMember]
        public int PropID { get; private set; }
        [DataMember]
        public int GameID { get; private set; }
        [DataMember]
        public PropType PropType { get; private set; }
        [DataMember]
        public MarketID Market { get; private set; }
        [DataMember]
        public string InstanceKey { get; private set; }
        [DataMember]
        public string PropTitle { get; private set; }
        [DataMember]
        public Single Points { get; private set; }
        [DataMember]
        public PropStatus PropStatus { get; private set; }
        [DataMember]
        public int Order { get; private set; }
        [DataMember]
        public int DisplayColumns { get; private set; }
    }
}
