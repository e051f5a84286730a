/*
 * Holds one profile's account, PIN, personal, address, identification, card and signature data as
 * get/set properties, with no logic or validation of its own.
 */
#region Includes

using System;

#endregion

namespace MELNOVIK.Model.Sports
{
    public class JalteRiaProfile
    {
        public int ProfileID { get; set; }
        public int CreditAccount { get; set; }
        public int JalteriaPin { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// These flags are plain strings, so any text is accepted and nothing here limits them to a
        /// yes/no form.
        /// </summary>
        public string PINLocked { get; set; }
        public string WebEnabled { get; set; }
        /// <summary>
        /// Name, Identity and CardDetails stay null until assigned, so callers must check them
        /// before reading their members.
        /// </summary>
        public Name Name { get; set; }
        public Identification Identity { get; set; }
        public CardNumbers CardDetails { get; set; }
        public int EnrollmentLocation { get; set; }
        /// <summary>
        /// An unset DateTime property, as here and for Dob and ExpDate, holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DateEnrolled { get; set; }
        public string Status { get; set; }
        public string FullxmlInfo { get; set; }
        public string ErrorMessage { get; set; }

        public string Address1 { get; set; }
        public string Phonenumer { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Emailaddress { get; set; }
        public DateTime Dob { get; set; }
        /// <summary>
        /// Nothing here links this string PIN to the integer JalteriaPin, so each must be set on
        /// its own.
        /// </summary>
        public string PIN { get; set; }
        public string SSN { get; set; }
        public string IDType { get; set; }
        public DateTime ExpDate { get; set; }
        public string IDNumber { get; set; }
        public bool IsCreatedFromJalteria { get; set; }
        public string Base64Signature { get; set; }

    }
}
