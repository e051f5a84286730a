/*
 * Carries a player id and two images as raw byte arrays in one message.
 */
namespace MELNOVIK.ServiceModel
{
    using System.Runtime.Serialization;

    public class ImageUpload
    {
        [DataMember]
        public int IdPlayer { get; set; }

        [DataMember]
        public byte[] FrontEndImg { get; set; }
        [DataMember]
        public byte[] BackEngImg { get; set; }

    }
}
