/*
 * Request to place a sports wager: a WagerType, the Selections it combines, a BetAmount with a
 * RiskWin setting, and the encrypted GeoComply string.
 */
using System;
using System.Collections.Generic;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Model.Sports;
    using ServiceModel.GeoComply;

    [DataContract]
    public class CreateBetArgs
    {
        [DataMember]
        public WagerType WagerType { get; set; }

        /// <summary>
        /// This is nullable, so null means that no teaser index was sent.
        /// </summary>
        [DataMember]
        public int? TeaserBtnIndex { get; set; }

        [DataMember]
        public int Combos { get; set; } //only used by Robin's wager type

        [DataMember]
        public List<Selection> Selections { get; set; }

        [DataMember]
        public Decimal BetAmount { get; set; }

        [DataMember]
        public RiskWin RiskWin { get; set; }

        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }
}
