/*
 * Asks for candidate bets built from one list of Selections. The four Gen flags choose which kinds
 * to build, and ParlayOptions, Combos and TeaserDetails supply the extra inputs for those kinds.
 * The answer comes back as a single PotentialBets.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GeneratePotentialBetsArgs
    {
        [DataMember]
        public List<Selection> Selections { get; set; }

        [DataMember]
        public bool GenStraight { get; set; }

        [DataMember]
        public bool GenParlay { get; set; }

        [DataMember]
        public bool GenRobin { get; set; }

        [DataMember]
        public bool GenTeaser { get; set; }
        
        [DataMember]
        public List<GenerateParlayOption> ParlayOptions { get; set; }

        [DataMember]
        public int Combos { get; set; }
        
        [DataMember]
        public string TeaserDetails { get; set; }
    }

    [DataContract]
    public class GeneratePotentialBetsResp
    {
        [DataMember]
        public PotentialBets PotentialBets { get; set; }
    }
}
