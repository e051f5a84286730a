/*
 * Request naming a contest entry and one of its legs, given as a byte.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetPlaySlipArgs
    {
        [DataMember] public int EntryId { get; set; }
        [DataMember] public byte Leg { get; set; }
    }

}
