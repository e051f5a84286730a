/*
 * Describes one sold wager: the WagerSold, its ETSN string and the sale time; SellBetsResp wraps
 * each one.
 */
using System;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class SellBetResp 
    {
        [DataMember]
        public WagerSold Wager { get; set; }

        [DataMember]
        public string ETSN { get; set; }

        [DataMember]
        public DateTime SoldDt { get; set; }
    }
}
