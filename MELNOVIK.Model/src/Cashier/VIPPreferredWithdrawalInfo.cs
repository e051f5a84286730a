/*
 * Holds optional withdrawal bounds; each may be null and neither is checked against the other.
 */
using System;

namespace MELNOVIK.Model.Cashier
{
    public class VIPPreferredWithdrawalInfo
    {
        public VIPPreferredWithdrawalInfo()
        {
        }

        public Nullable<decimal> MinAmount { get; set; }
        public Nullable<decimal> MaxAmount { get; set; }
    }
}
