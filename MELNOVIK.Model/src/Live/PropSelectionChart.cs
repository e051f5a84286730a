/*
 * Builds a betting summary for one prop selection from a JSON object. The constructor reads the
 * prop id, position, bet count, points and three money totals by key. The class has no
 * DataContract, so it is filled through this constructor or its setters.
 */
using Newtonsoft.Json.Linq;
using EVROLIN.Model;
using System;

namespace MELNOVIK.Model.Live
{
    public class PropSelectionChart
    {
        public PropSelectionChart(JToken chart)
        {
            // The JSON key is MasterPropId, although the property is named PropId.
            PropId = chart.Value<int>("MasterPropId");
            Position = chart.Value<int>("Position");
            BetCount = chart.Value<int>("BetCount");
            Points = chart.Value<Single>("Points");
            TotalActualPayout = chart.Value<Decimal>("TotalActualPayout");
            TotalBetValue = chart.Value<Decimal>("TotalBetValue");
            TotalToWin = chart.Value<Decimal>("TotalToWin");
        }
        public Int32 PropId { get; set; }
        public Int32 Position { get; set; }
        public Int32 BetCount { get; set; }
        public Single Points { get; set; }
        public Decimal TotalActualPayout { get; set; }
        public Decimal TotalBetValue { get; set; }
        public Decimal TotalToWin { get; set; }
    }
}
