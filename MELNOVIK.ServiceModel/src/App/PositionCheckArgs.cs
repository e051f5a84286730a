/*
 * Wraps a single model-layer Geolocation Position for a position check.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    [DataContract]
    public class PositionCheckArgs
    {
        [DataMember]
        public Model.Geolocation.Position Position { get; set; }
    }

}
