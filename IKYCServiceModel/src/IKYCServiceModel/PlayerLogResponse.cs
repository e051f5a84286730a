/*
 * Flat record for one player log entry. It covers the action taken, the document and the audit
 * fields for creation and last change, along with the verification state, check type and
 * authority.
 */
using System;

namespace IKYCServiceModel
{
    public class PlayerLogResponse
    {
        public string ActionType { get; set; }
        public bool IsAdmin { get; set; }
        public string Comments { get; set; }
        public int ActionTypeID { get; set; }
        public int UploadedDocumentId { get; set; }
        /// <summary>
        /// Both audit dates are non-nullable, so unset values read as DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public bool KYCStatus { get; set; }
        public string DocumentName { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }
        public int IdPlayer { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// Defaults to VerificationStatus.None (0) when not set; it is separate from the boolean
        /// KYCStatus above.
        /// </summary>
        public VerificationStatus status { get; set; }
        public string Checktype { get; set; }
        public string Authority { get; set; }

    }
}
