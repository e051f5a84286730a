/*
 * A plain record of one cash movement under a TransId; it has no DataContract, so Json.NET writes
 * every public property and writes CashType as a number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Account
{
    public class CashTrans
    {
        public CashTrans()
        {
          
        }

        public int TransId { get; set; }
        public decimal Amount { get; set; }
        public CashType CashType { get; set; }
        public DateTime CashDate { get; set; }
        public string Reason { get; set; }
    }
}
