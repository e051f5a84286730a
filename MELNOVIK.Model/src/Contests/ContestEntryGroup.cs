/*
 * Groups a list of ContestEntry items under one contest id and name, together with the ContestLeg
 * for its current leg.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestEntryGroup
    {
        [DataMember]
        public Int32 ContestId { get; set; }
        [DataMember]
        public String ContestName { get; set; }
        [DataMember]
        public ContestLeg CurrentLeg { get; set; }
        [DataMember]
        public List<ContestEntry> Entries { get; set; }
    }
}
