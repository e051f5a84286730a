/*
 * Holds one operation's outcome, either a response in Resp or a failure object in Error.
 * ThrowException turns a non-null Error into a thrown exception and returns quietly when Error is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MELNOVIK.Model;

namespace MELNOVIK.ServiceModel
{
    [DataContract]
    public class AggregateOperationResp<TResponse>
    {
        [DataMember]
        public TResponse Resp { get; set; }

        [DataMember]
        public object Error { get; set; }

        public void ThrowException()
        {
            if (Error != null)
            {
                if (Error is ApiFault2 fault2)
                {

                    // The explicit cast passes a null Properties through but throws
                    // InvalidCastException if Properties holds any other type.
                    throw new ApiFaultException2("Operation failed", fault2.Reason, (Dictionary<string, object>)fault2.Properties);
                }
                else if (Error is Exception exception)
                {
                    throw exception;
                }
                else
                {
                    throw new Exception("AggregateOperationResponse.Error is of type " + Error.GetType().Name + ", which is not handled but needs to be.");
                }
            }
        }
    }
}
