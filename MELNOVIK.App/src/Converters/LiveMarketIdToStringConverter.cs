/*
 * Names a live market from its MarketType, choosing the spread's name by sport, and then prefixes
 * the set for first-set and second-set segments.
 */
using EVROLIN.Model;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The display name of a live principal market, with its set when it is settled on one; a market
    /// without a name here shows as its id.
    /// </summary>
    public class LiveMarketIdToStringConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or one that is not a MarketID throws, so the binding must always supply
            // a market.
            var market = (MarketID)value;
            string name;
            switch (market.MarketType)
            {
                case MarketType.StraightUpMoneyLine: name = "Money Line"; break;
                // Two-way lines are called Puck Line for hockey, Run Line for baseball and Point
                // Spread for any other sport.
                case MarketType.GameLinesTwoWay: name = market.Sport == SportType.Hockey ? "Puck Line" : market.Sport == SportType.Baseball ? "Run Line" : "Point Spread"; break;
                case MarketType.OverUnderTwoWay: name = "Total"; break;
                case MarketType.GameLines: name = "Match Result"; break;
                case MarketType.HandicapThreeWay: name = "Handicap"; break;
                case MarketType.OverUnderThreeWay: name = "Total (3-way)"; break;
                case MarketType.MatchLinesTenMinute: name = "Next 10 Minutes"; break;
                // A market type with no name here returns the id's own text at once, so no set
                // prefix is added.
                default: return market.ToString();
            }
            // Any other segment keeps the bare name; for example, a first-set money line reads
            // "1st Set Money Line".
            switch (market.Segment)
            {
                case MatchSegment.FirstSet: return "1st Set " + name;
                case MatchSegment.SecondSet: return "2nd Set " + name;
            }
            return name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
