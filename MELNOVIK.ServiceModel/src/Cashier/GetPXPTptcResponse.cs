/*
 * Status of one PXP transaction: its id, a nullable status that may be absent, the balance and a
 * friendly message.
 */
using MELNOVIK.Model.Cashier;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class GetPXPTptcResponse
    {
        public long Tptcid { get; set; } 
        public TptcTransStatus? Status { get; set; }
        public Account.GetBalanceResp Balance { get; set; }
        public string ISOFriendlyMessage { get; set; }
    }
}
