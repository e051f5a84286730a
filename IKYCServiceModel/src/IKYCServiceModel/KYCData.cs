/*
 * Carries the outcome of one KYC check. It has a pass flag for each of five checks, plus the HTTP
 * status, the retry count, a transaction ID and an error message. Extra string values can also be
 * attached by key.
 */
using System.Collections.Generic;
using System.Net;

namespace IKYCServiceModel
{
    public class KYCData
    {
        /// <summary>
        /// Write-only indexer that stores into valueList. Setting an existing key replaces its
        /// value, and a null key throws ArgumentNullException as Dictionary does.
        /// </summary>
        public string this[string key]
        {
            set { valueList[key] = value; }
        }

        public bool AgeVerified { get; set; }
        public bool IdVerified { get; set; }
        public bool AddressVerified { get; set; }
        public bool SSNVerified { get; set; }
        public bool AMLVerified { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public int RetryCount { get; set; }
        public string CamsTransactoinID { get; set; }
        public string ErrorMessage { get; set; }



        private IDictionary<string, string> valueList = new Dictionary<string, string>();
    }
}
