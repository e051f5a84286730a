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
        public int SportID { set => _sportID = value; }
        private int _sportID;

        [DataMember]
        public string SportName { set => _sportName = value; }
        private string _sportName;

        [DataMember]
        public int SportOrder { set => _order = value; }
        private int _order;


        /// <summary>
        /// StringEnumConverter writes this as the member name in JSON, so renaming a SportType
        /// member changes the JSON text.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public SportType SportType { set => _sportType = value; }
        private SportType _sportType;

        /// <summary>
        /// Stays null when the input has no Leagues entry.
        /// </summary>
        [DataMember] public IList<League> Leagues { set => _leagues = value; }
        private IList<League> _leagues;

    }
}
