/*
 * Request naming the single contest entry whose details are wanted.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    // ReSharper disable InconsistentNaming

    [DataContract]
    public class GetEntryDetailsArgs
    {
        [DataMember] public int EntryId { get; set; }
    }

}
