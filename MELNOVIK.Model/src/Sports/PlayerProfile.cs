/*
 * Holds a player's account profile: contact details, date of birth, identity and document data,
 * affiliate and tracking codes, consent and tier ids, and an ErrorMessage slot. It has no
 * serialization attributes, so serializers use their default member handling.
 */
using System;

namespace MELNOVIK.Model.Sports
{
    public class PlayerProfile
    {
        public string PromoCode { get; set; }
        public long ProfileID { get; set; }
        public string Gender { get; set; }
        public string Password { get; set; }
        public Name Name { get; set; }
        public string FullxmlInfo { get; set; }
        public string ErrorMessage { get; set; }
        public string Address1 { get; set; }
        public string Phonenumber { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string Emailaddress { get; set; }
        /// <summary>
        /// Dob and DateEnrolled are non-nullable and read DateTime.MinValue when unset, while
        /// DocExpDate and ConsentId can be null.
        /// </summary>
        public DateTime Dob { get; set; }
        public DateTime DateEnrolled { get; set; }
        public string PIN { get; set; }
        public string SSN { get; set; }
        public string IDType { get; set; }
        public bool IsCreatedFromJalteria { get; set; }
        public string Base64Signature { get; set; }
        public string Ranking { get; set; }
        public string TrackerId { get; set; }
        public string AffiliateId { get; set; }
        public string TDUID { get; set; }
        public string AffiliateName { get; set; }
        public int PlayerId { get; set; }
        public string BTag { get; set; }
        public string StateCode { get; set; }
        public int? ConsentId { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// The document images are raw byte arrays, while Base64Signature holds its data as a
        /// string.
        /// </summary>
        public byte[] DocFrontData { get; set; }
        public byte[] DocRearData { get; set; }
        public string DocID { get; set; }
        public DateTime? DocExpDate { get; set; }
        public int TierStatusId { get; set; }
    }
}
