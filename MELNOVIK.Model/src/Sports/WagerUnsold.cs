/*
 * A wager not yet sold: WagerBase plus a wager-type id, a RiskWin choice, card id, optional teaser
 * button index, its Selections and any errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    public class WagerUnsold  : WagerBase
    {
        public WagerUnsold() { }

        [DataMember]
        public int IdWagerType { get; set; }
        [DataMember]
        public RiskWin RiskWin { get; set; }
        [DataMember]
        public int CardId{ get; set; }
        /// <summary>
        /// Nullable, so it serializes as null when unset.
        /// </summary>
        [DataMember]
        public int? TeaserBtnIndex { get; set; }
        [DataMember]
        public List<Selection> Selections { get; set; }      
        [DataMember]
        public List<ApiFault2> Errors { get; set; }      
    }
}
