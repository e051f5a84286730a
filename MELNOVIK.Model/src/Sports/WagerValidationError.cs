/*
 * A wager validation error: an integer code with its parameters held in one string.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class WagerValidationError
    {
        [DataMember]
        public int ErrCode { get; set; }
        [DataMember]
        public string ErrParams { get; set; }
    }
}
