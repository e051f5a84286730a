/*
 * Defines a pool within a contest that covers the legs from StartLeg to EndLeg, with a
 * description, status and type; both enums are written to JSON by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestPool
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public Int32 ContestId { get; set; }
        [DataMember]
        public String PoolDesc { get; set; }
        /// <summary>
        /// Both bounds are bytes, so leg numbers range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte StartLeg { get; set; }
        [DataMember]
        public byte EndLeg { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContestPoolStatus PoolStatus { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContestPoolType PoolType { get; set; }
    }
}
