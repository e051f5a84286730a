/*
 * A sold wager: WagerBase with its own Id and a list of WagerDetail legs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    public class WagerSold  : WagerBase
    {
        public WagerSold() { }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public List<WagerDetail> Details { get; set; } 
    }
}
