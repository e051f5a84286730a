/*
 * Returns the created Selection with a flag telling whether its line has changed.
 */
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CreateSelectionResp
    {
        [DataMember]
        public Selection Selection { get; set; }
        
        [DataMember]
        public bool LineHasChanged { get; set; }
    }
}
