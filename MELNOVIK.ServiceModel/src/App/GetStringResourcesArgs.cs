/*
 * Request naming the environment, language and culture for which string resources are wanted; all
 * three are plain strings.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    [DataContract]
    public class GetStringResourcesArgs
    {
        [DataMember]
        public string Environment { get; set; }
        [DataMember]
        public string Language { get; set; }
        [DataMember]
        public string Culture { get; set; }
    }
}
