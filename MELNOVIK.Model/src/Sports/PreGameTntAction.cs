/*
 * Pre-game action for one team of a game, built from a JSON token. The slave name comes from the
 * argument; the game id, line type, team number and three risk, win and count triples (Action,
 * Master and Sum) come from token keys.
 */
using Newtonsoft.Json.Linq;

namespace MELNOVIK.Model.Sports
{
    public class PreGameTntAction
    {
        public PreGameTntAction(string slaveName, int masterLineTypeId, JToken obj)
        {
            // As in PreGameAction, the game id comes from MasterGameId and a missing key leaves
            // its property at 0. Here IdLineType is also read from the token, under its IdLineType
            // key.
            IdGame = obj.Value<int>("MasterGameId");
            IdLineType = obj.Value<int>("IdLineType");
            SlaveName = slaveName;
            TeamNumber = obj.Value<int>("TeamNumber");
            ActionRisk = obj.Value<decimal>("ActionRisk");
            ActionWin = obj.Value<decimal>("ActionWin");
            ActionCount = obj.Value<int>("ActionCount");
            MasterRisk = obj.Value<decimal>("MasterRisk");
            MasterWin = obj.Value<decimal>("MasterWin");
            MasterCount = obj.Value<int>("MasterCount");
            SumRisk = obj.Value<decimal>("SumRisk");
            SumWin = obj.Value<decimal>("SumWin");
            SumCount = obj.Value<int>("SumCount");
        }

        public int IdGame { get; set; }
        public int IdLineType { get; set; }
        public string SlaveName { get; set; }
        public int TeamNumber { get; set; }
        public decimal ActionRisk { get; set; }
        public decimal ActionWin { get; set; }
        public int ActionCount { get; set; }
        public decimal MasterRisk { get; set; }
        public decimal MasterWin { get; set; }
        public int MasterCount { get; set; }
        public decimal SumRisk { get; set; }
        public decimal SumWin { get; set; }
        public int SumCount { get; set; }
    }
}
