/*
 * Holds optional deposit bounds; either may be null, and nothing compares Min with Max.
 */
using System;

namespace MELNOVIK.Model.Cashier
{
    public class VIPPreferredDepositInfo
    {
        public VIPPreferredDepositInfo()
        {
        }

        public Nullable<decimal> MaxAmount { get; set; }
        public Nullable<decimal> MinAmount { get; set; }
    }
}
