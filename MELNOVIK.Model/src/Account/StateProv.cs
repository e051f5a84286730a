using System.Runtime.Serialization;

namespace MELNOVIK.Model
{
    /// <summary>
    /// A state or province (a country's subdivision) that a player can pick.
    /// </summary>
    [DataContract]
    public class StateProv
    {
        [DataMember]
        public string SubDivCode { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Pickers show the item's text.
        /// </summary>
        public override string ToString() => Name;
    }
}
