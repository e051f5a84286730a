/*
 * Pairs an email address with its status; the StringEnumConverter makes Json.NET write Status as
 * the member name rather than its number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
	[DataContract]
	public class PlayerEmailAddress
	{
		[DataMember]
		public string EmailAddress { get; set; }
    	[DataMember]
    	[JsonConverter(typeof(StringEnumConverter))]
		public PlayerEmailAddressStatus Status { get; set; }
	}

    public enum PlayerEmailAddressStatus : byte
    {
        Unverified = 0,
        Verified = 1,
        DeletedVbo = 2,
        DeletedWasVerified = 3,
        DeletedWasUnverified = 4,

        /// <summary>
        /// Values 5 to 8 are unused, so PseudoVerified sits apart at 9.
        /// </summary>
        PseudoVerified = 9
    }
}
