/*
 * One identity document record; VerificationDate is non-nullable and defaults to DateTime.MinValue
 * when unset.
 */
using System;

namespace MELNOVIK.Model.Sports
{
    public class Identification
    {
        public string Type { get; set; }
        public string IDNumber { get; set; }
        public DateTime VerificationDate { get; set; }
        public string Primary { get; set; }
    }
}
