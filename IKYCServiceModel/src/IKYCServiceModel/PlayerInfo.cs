/*
 * Describes a player for KYC processing. It holds identity, address, SSN and document details,
 * plus admin and retry settings. After verification it also carries the returned KYCData and one
 * comment string for each check.
 */
using System;
using System.Collections.Generic;

namespace IKYCServiceModel
{
    public class PlayerInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an unset birth date reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime Dob { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string SSN { get; set; }
        public int PlayerId { get; set; }
        public string EmailId { get; set; }
        public bool IsAdmin { get; set; }
        public string Gender { get; set; }
        public int ConfigRetryCount { get; set; }
        public string AccountNumber { get; set; }
        public int AddressDocumentType { get; set; }
        public int IdDocumentType { get; set; }
        public string AddressDocumentDetails { get; set; }
        /// <summary>
        /// Nullable, unlike Dob, so a missing document date stays null.
        /// </summary>
        public DateTime? AddressDocumentDate { get; set; }
        public bool DocumentsVerified { get; set; }
        /// <summary>
        /// Null until a KYCData result is assigned; callers must check for null before reading its
        /// flags.
        /// </summary>
        public KYCData kYCData { get; set; }
        /// <summary>
        /// These five comment strings line up with the five verification flags on KYCData: ID, age,
        /// address, SSN and AML.
        /// </summary>
        public string IDComments { get; set; }
        public string AgeComments { get; set; }
        public string AddressComments { get; set; }
        public string SSNComments { get; set; }
        public string AMLComments { get; set; }
        /// <summary>
        /// The dictionary is optional, so new PlayerInfo() compiles and passes null on to
        /// FillKycPlayerObject.
        /// </summary>
        public PlayerInfo(Dictionary<string, object> values = null)
        {
            FillKycPlayerObject(values);
        }
        private void FillKycPlayerObject(Dictionary<string, object> values)
        {
        }
    }
}
