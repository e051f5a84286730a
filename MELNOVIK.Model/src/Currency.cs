using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model
{
    /// <summary>
    /// Currency settings plus helpers for rounding amounts and converting them to and from the
    /// system currency.
    /// </summary>
    [DataContract]
    public class Currency
    {
        [DataMember]
        public string CurrCode { get; set; }
        [DataMember]
        public decimal ExchangeRate { get; set; }

        [DataMember]
        public string Format { get; set; }
        /// <summary>
        /// Edit mask built from FullRoundExp. For example, an exponent of -2 gives "0.00", and an
        /// exponent of zero or above gives "0".
        /// </summary>
        public string EditFormat
        {
            get
            {
                string s = "0";
                if (FullRoundExp < 0)
                    s = s + "." + new string('0', FullRoundExp * -1);
                return s;
            }
        }
        [DataMember]
        public int FullRoundBase { get; set; }
        [DataMember]
        public int FullRoundExp { get; set; }

        [DataMember]
        public int BetRoundBase { get; set; }
        [DataMember]
        public int BetRoundExp { get; set; }

        /// <summary>
        /// Smallest full step, formatted with Format. For example, base 5 and exponent -2 give
        /// 0.05.
        /// </summary>
        public string FullRoundTo
        {
            // Math.Pow works in double, so the product is cast back to decimal before formatting.
            get { return ((decimal)(FullRoundBase * Math.Pow(10, FullRoundExp))).ToString(Format); }
        }
        public string BetRoundTo
        {
            get { return ((decimal)(BetRoundBase * Math.Pow(10, BetRoundExp))).ToString(Format); }
        }

        public enum RoundDirection
        {
            /// <summary>
            /// Round toward zero unless the value equals or is greater than half
            /// the rounding base.  In that case, round away from zero.
            /// </summary>
            Default = 0,

            /// <summary>
            /// Round toward zero.
            /// </summary>
            TowardZero = 1,

            /// <summary>
            /// Round away from zero.
            /// </summary>
            AwayFromZero = 2
        }

        /// <summary>
        /// Rounds a value based on the rounding base and exp.
        /// </summary>
        /// <param name="value">The value to round.</param>
        /// <param name="roundBase">The rounding base.</param>
        /// <param name="roundExp">The rounding exp.</param>
        /// <param name="roundDir">The rounding direction.</param>
        /// <returns>The rounded value.</returns>
        public static decimal RoundEx(decimal value, int roundBase, int roundExp, RoundDirection roundDir = RoundDirection.Default)
        {
            // Handling of gets wack when working with negative numbers.  To simplfy the logic
            // here, we work with positive numbers and then multiply the result by -1 if value
            // was negative.

            decimal rValue;
            decimal sign;

            // Zero takes the else branch, and the result is still zero.
            if (value > 0)
            {
                // Scales the value so the rounding step becomes whole units. For example, 12.37
                // with exponent -2 becomes 1237.
                rValue = value * (decimal)Math.Pow(10, -1 * roundExp);
                sign = 1;
            }
            else
            {
                // Math.Abs() does not work here since it gets wack when decimal has one
                // representation of 0 and -0.

                rValue = -1 * value * (decimal)Math.Pow(10, -1 * roundExp);
                sign = -1;
            }

            // The remainder is measured from the lower multiple of roundBase. With base 5, 1237
            // leaves 2.
            decimal mod = rValue % roundBase;

            // With Default, 2 is below 2.5, so 1237 drops to 1235 and gives 12.35. A remainder of
            // 2.5 or more rounds up.
            if ((roundDir == RoundDirection.AwayFromZero && mod != 0) ||
                (roundDir == RoundDirection.Default && mod >= (decimal)roundBase / 2))
                rValue = rValue + roundBase - mod;
            else
                rValue = rValue - mod;

            // Undoes the scaling and puts back the sign removed above.
            return rValue * (decimal)Math.Pow(10, roundExp) * sign;
        }

        /// <summary>
        /// Rounds the incoming cMoney value to the closest bet based on this currency's rounding rules
        /// </summary>
        /// <param name="value">Value to round.</param>
        /// <param name="roundDir">Rounding direction.</param>
        /// <returns>The value rounded to the nearest allowable single bet amount</returns>
        public decimal RoundBet(decimal value, RoundDirection roundDir = RoundDirection.Default)
        {
            return RoundEx(value, BetRoundBase, BetRoundExp, roundDir);
        }

        /// <summary>
        /// Rounds the incoming cMoney value to the closest "full" amount based on this currency's rounding rules
        /// </summary>
        /// <param name="value">Value to round.</param>
        /// <param name="roundDir">Rounding direction.</param>
        /// <returns>The value rounded to the nearest allowable full amount</returns>
        public decimal RoundFull(decimal value, RoundDirection roundDir = RoundDirection.Default)
        {
            return RoundEx(value, FullRoundBase, FullRoundExp, roundDir);
        }

        /// <summary>
        /// Converts a value to the local currency.
        /// </summary>
        /// <param name="sysValue">System currency value.</param>
        /// <returns>Local currency value.</returns>
        public decimal ConvertToLocal(decimal sysValue)
        {
            // A zero rate would make ConvertToSystem divide by zero, so both conversions refuse
            // it.
            if (ExchangeRate == 0)
            {
                throw new InvalidOperationException("Cannot convert currency. Exchange rate is zero.");
            }

            // Local = system × rate. With a rate of 1.25, 100 becomes 125.
            return (sysValue * ExchangeRate);
        }

        /// <summary>
        /// Converts a value to the system base currency.
        /// </summary>
        /// <param name="value">Local currency value.</param>
        /// <returns>System currency value.</returns>
        public decimal ConvertToSystem(decimal value)
        {
            if (ExchangeRate == 0)
            {
                throw new InvalidOperationException("Cannot convert currency. Exchange rate is zero.");
            }

            // The inverse of ConvertToLocal. With a rate of 1.25, 125 becomes 100.
            return (value / ExchangeRate);
        }
    }
}
