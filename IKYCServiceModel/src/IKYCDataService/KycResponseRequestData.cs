/*
 * Holds one named key/value entry along with its type, action, required and static-data flags, and
 * an integer used for ordering.
 */
using System;

namespace IKYCDataService
{
    public class KycResponseRequestData
    {
        public string Type { get; set; }
        public string Action { get; set; }
        public string Name { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool Required { get; set; }
        public bool IsStaticData { get; set; }
        public int OrderId { get; set; }
    }
}
