/*
 * Player record carried over data-contract serialization; every property is a DataMember, and all
 * of them except Id and AcctNum also carry SwaggerOptional.
 */
using MELNOVIK.Model.Annotations;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class Player
    {
        [DataMember]
        public int Id{ get; set; }
        [DataMember]
        public string AcctNum { get; set; }
        [DataMember, SwaggerOptional]
        public string FirstName{ get; set; }
        [DataMember, SwaggerOptional]
        public string MiddleName{ get; set; }
        [DataMember, SwaggerOptional]
        public string LastName{ get; set; }
        [DataMember, SwaggerOptional]
        public string Alias{ get; set; }
        /// <summary>
        /// This is a non-nullable bool, so a payload that leaves it out deserializes as false.
        /// </summary>
        [DataMember, SwaggerOptional]
        public bool TwoFactorAuthEnabled { get; set; }
    }
}
