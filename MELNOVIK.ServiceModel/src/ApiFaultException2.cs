/*
 * An exception that carries an ApiFaultReason and a property dictionary beside its message.
 * From601ResponseContent builds one from a JSON error body: Message becomes the exception message,
 * Reason is parsed into the enum, and every other top-level key goes into Properties.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using MELNOVIK.Model;

namespace MELNOVIK.ServiceModel
{
    //expects 'Message' (human readable friendly message) and 'Reason' (from ApiFaultReason enum)
    //keys to come over the wire from service calls
    public class ApiFaultException2 : Exception
    {
        public ApiFaultException2(string message, ApiFaultReason reason, Dictionary<string, object> properties = null) : base(message)
        {
            this.Reason = reason;
            this.Properties = properties;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ApiFaultReason Reason { get; }

        public Dictionary<string, object> Properties { get; }

        public static ApiFaultException2 From601ResponseContent(string content)
        {
            // The cast throws InvalidCastException if the body is valid JSON but not an object,
            // such as an array.
            var responseJobject = (JObject)JsonConvert.DeserializeObject(content);
            var message = (string)responseJobject["Message"];
            // Enum.Parse throws if Reason is absent, since a null string reaches it, or if Reason
            // names no enum member.
            var reason = (ApiFaultReason)Enum.Parse(typeof(ApiFaultReason), (string)responseJobject["Reason"]);
            var properties = new Dictionary<string, object>();
            foreach (var kvp in responseJobject)
            {
                // For example, a body with Message, Reason and Limit keys leaves only Limit in
                // Properties.
                if (kvp.Key != "Message" && kvp.Key != "Reason")
                    properties.Add(kvp.Key, kvp.Value.ToObject<object>());
            }
            
            return new ApiFaultException2(message, reason, properties);
        }
    }
}
