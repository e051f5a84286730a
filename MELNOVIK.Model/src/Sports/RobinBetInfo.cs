/*
 * Robin bet data: its selections as RobinSelectionInfo entries, and one RobinComboSizeInfo for
 * each combination size.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class RobinBetInfo
    {
        [DataMember]
        public List<RobinSelectionInfo> SelectionInfos {get; set;}  
        [DataMember]
        public List<RobinComboSizeInfo> ComboSizeInfos {get; set;}   
    }
}
