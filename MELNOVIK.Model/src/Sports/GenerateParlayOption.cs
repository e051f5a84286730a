/*
 * One parlay selection choice: its index, whether it is chosen, and a float of points purchased.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class GenerateParlayOption
    {
        [DataMember]
        public int SelectionIndex { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public float PointsPurch { get; set; }
    }
}
