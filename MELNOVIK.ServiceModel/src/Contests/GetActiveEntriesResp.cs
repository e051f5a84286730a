/*
 * Response wrapping active contest entries as a sequence of ContestEntryGroup records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetActiveEntriesResp
    {
        [DataMember]
        public IEnumerable<Model.Contests.ContestEntryGroup> EntryGroups { get; set; }
    }

}
