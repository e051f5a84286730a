/*
 * GeoComply validation outcome: a validity flag plus a list of ErrorMessage objects, each wrapping
 * one message string.
 */
using System.Collections.Generic;

namespace MELNOVIK.ServiceModel.GeoComply
{
    public class ValidationResp
    {
        public bool IsValid { get; set; }
        public IList<ErrorMessage> ErrorMessages { get; set; }
    }

    public class ErrorMessage
    {
        public string Message { get; set; }
    }
}
