using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace EVROLIN.Model
{
    /// <summary>
    /// How odds are written: American (+150 / -110) or decimal (2.50 / 1.91).
    /// </summary>
    public enum OddsFormat
    {
        American = 0,
        Dec = 1
    }

    /// <summary>
    /// Odds of one outcome, held as decimal odds (the total paid back per unit staked, stake
    /// included). Empty (zero) means no odds are offered. Compared by value.
    /// </summary>
    [DataContract]
    public struct Odds : IEquatable<Odds>
    {
        public static readonly Odds Empty = default(Odds);

        public Odds(decimal decimalOdds)
        {
            Decimal = decimalOdds;
        }

        [DataMember]
        public decimal Decimal { get; private set; }

        /// <summary>
        /// What a stake of betAmount wins, stake not included.
        /// </summary>
        public decimal CalculateToWinAmount(decimal betAmount)
        {
            return betAmount * (Decimal - 1m);
        }

        /// <summary>
        /// The stake that wins toWinAmount.
        /// </summary>
        public decimal CalculateBetAmount(decimal toWinAmount)
        {
            return toWinAmount / (Decimal - 1m);
        }

        public string ToString(OddsFormat format)
        {
            if (this == Empty)
                return string.Empty;
            if (format == OddsFormat.Dec)
                return Decimal.ToString("0.00", CultureInfo.InvariantCulture);
            // American: the win on 100 staked for odds of 2 or more, else the stake that wins 100
            if (Decimal >= 2m)
                return "+" + Math.Round((Decimal - 1m) * 100m, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
            return "-" + Math.Round(100m / (Decimal - 1m), MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString() => ToString(OddsFormat.American);

        public bool Equals(Odds other) => Decimal == other.Decimal;
        public override bool Equals(object obj) => obj is Odds other && Equals(other);
        public override int GetHashCode() => Decimal.GetHashCode();

        public static bool operator ==(Odds a, Odds b) => a.Equals(b);
        public static bool operator !=(Odds a, Odds b) => !a.Equals(b);
        public static bool operator <(Odds a, float b) => a.Decimal < (decimal)b;
        public static bool operator >(Odds a, float b) => a.Decimal > (decimal)b;
        public static explicit operator decimal(Odds odds) => odds.Decimal;
    }
}
