/*
 * Request carrying the Start and End DateTime values of an account history query.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class GetAcctHistArgs
    {

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }
    }

}
