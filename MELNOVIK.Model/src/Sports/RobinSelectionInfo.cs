/*
 * Identifies one selection of a Robin bet by its integer index.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class RobinSelectionInfo
    {
        [DataMember]
        public int SelectionIndex { get; set; }
    }
}
