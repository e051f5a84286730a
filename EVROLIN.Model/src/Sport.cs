/*
 * Serializable sport record with ID, name, order, type and leagues; each League in Leagues can
 * point back to a Sport, forming a two-way link.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVROLIN.Model
{
    [DataContract]
    public class Sport
    {
        [DataMember]
        public int SportID { get => _sportID; set => _sportID = value; }
        private int _sportID;

        [DataMember]
        public string SportName { get => _sportName; set => _sportName = value; }
        private string _sportName;

        [DataMember]
        public int SportOrder { get => _order; set => _order = value; }
        private int _order;


        /// <summary>
        /// StringEnumConverter makes Newtonsoft.Json write SportType as its name instead of its
        /// integer value.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public SportType SportType { get => _sportType; set => _sportType = value; }
        private SportType _sportType;

        /// <summary>
        /// Leagues stays null until assigned, as no list is created here.
        /// </summary>
        [DataMember] public IList<League> Leagues { get => _leagues; set => _leagues = value; }
        private IList<League> _leagues;

    }
}
