/*
 * Pre-game action figures for one game and line type, built from a JSON token. The constructor
 * copies the slave name and line-type id from its arguments and reads everything else from the
 * token: the game id from MasterGameId, and 72 amounts from keys spelled like their properties.
 * These amounts form 24 risk, win and count triples. Eight sides (visitor, home, total over, total
 * under, visitor and home spread, visitor and home special) each appear once unprefixed, once with
 * a Master prefix and once with a Sum prefix. The class has no serialization attributes and holds
 * no other state.
 */
using Newtonsoft.Json.Linq;

namespace MELNOVIK.Model.Sports
{
    public class PreGameAction
    {
        /// <summary>
        /// Each Value&lt;T&gt; call looks up a key on obj and converts the JSON value to T. A key
        /// missing from the token yields 0 rather than an error, and a null obj throws
        /// NullReferenceException. For example, a token holding only {"MasterGameId": 812,
        /// "HomeRisk": 150.25} gives IdGame 812, HomeRisk 150.25 and 0 for every other risk, win
        /// and count.
        /// </summary>
        public PreGameAction(string slaveName, int masterLineTypeId, JToken obj)
        {
            // These two come straight from the arguments, so they are set even when the token
            // lacks every amount key.
            SlaveName = slaveName;
            IdLineType = masterLineTypeId;
            // The game id is read from the MasterGameId key; there is no key named IdGame.
            IdGame = obj.Value<int>("MasterGameId");

            // Unprefixed triples, read in the order visitor, home, total over, total under, then
            // spreads and specials; risk and win convert to decimal, count to int.
            VisitorRisk = obj.Value<decimal>("VisitorRisk");
            VisitorWin = obj.Value<decimal>("VisitorWin");
            VisitorCount = obj.Value<int>("VisitorCount");
            HomeRisk = obj.Value<decimal>("HomeRisk");
            HomeWin = obj.Value<decimal>("HomeWin");
            HomeCount = obj.Value<int>("HomeCount");
            TotalOverRisk = obj.Value<decimal>("TotalOverRisk");
            TotalOverWin = obj.Value<decimal>("TotalOverWin");
            TotalOverCount = obj.Value<int>("TotalOverCount");
            TotalUnderRisk = obj.Value<decimal>("TotalUnderRisk");
            TotalUnderWin = obj.Value<decimal>("TotalUnderWin");
            TotalUnderCount = obj.Value<int>("TotalUnderCount");
            // A key that is present but holds JSON null is not treated like a missing key: it
            // cannot convert to decimal or int, so the call throws.
            VisitorSpreadRisk = obj.Value<decimal>("VisitorSpreadRisk");
            VisitorSpreadWin = obj.Value<decimal>("VisitorSpreadWin");
            VisitorSpreadCount = obj.Value<int>("VisitorSpreadCount");
            HomeSpreadRisk = obj.Value<decimal>("HomeSpreadRisk");
            HomeSpreadWin = obj.Value<decimal>("HomeSpreadWin");
            HomeSpreadCount = obj.Value<int>("HomeSpreadCount");
            VisitorSpecialRisk = obj.Value<decimal>("VisitorSpecialRisk");
            VisitorSpecialWin = obj.Value<decimal>("VisitorSpecialWin");
            VisitorSpecialCount = obj.Value<int>("VisitorSpecialCount");
            HomeSpecialRisk = obj.Value<decimal>("HomeSpecialRisk");
            HomeSpecialWin = obj.Value<decimal>("HomeSpecialWin");
            HomeSpecialCount = obj.Value<int>("HomeSpecialCount");
            // The eight sides again, under Master-prefixed keys. The key strings are literals, so
            // renaming a property does not change which key fills it.
            MasterVisitorRisk = obj.Value<decimal>("MasterVisitorRisk");
            MasterVisitorWin = obj.Value<decimal>("MasterVisitorWin");
            MasterVisitorCount = obj.Value<int>("MasterVisitorCount");
            MasterHomeRisk = obj.Value<decimal>("MasterHomeRisk");
            MasterHomeWin = obj.Value<decimal>("MasterHomeWin");
            MasterHomeCount = obj.Value<int>("MasterHomeCount");
            MasterTotalOverRisk = obj.Value<decimal>("MasterTotalOverRisk");
            MasterTotalOverWin = obj.Value<decimal>("MasterTotalOverWin");
            MasterTotalOverCount = obj.Value<int>("MasterTotalOverCount");
            MasterTotalUnderRisk = obj.Value<decimal>("MasterTotalUnderRisk");
            MasterTotalUnderWin = obj.Value<decimal>("MasterTotalUnderWin");
            MasterTotalUnderCount = obj.Value<int>("MasterTotalUnderCount");
            MasterVisitorSpreadRisk = obj.Value<decimal>("MasterVisitorSpreadRisk");
            MasterVisitorSpreadWin = obj.Value<decimal>("MasterVisitorSpreadWin");
            MasterVisitorSpreadCount = obj.Value<int>("MasterVisitorSpreadCount");
            MasterHomeSpreadRisk = obj.Value<decimal>("MasterHomeSpreadRisk");
            MasterHomeSpreadWin = obj.Value<decimal>("MasterHomeSpreadWin");
            MasterHomeSpreadCount = obj.Value<int>("MasterHomeSpreadCount");
            MasterVisitorSpecialRisk = obj.Value<decimal>("MasterVisitorSpecialRisk");
            MasterVisitorSpecialWin = obj.Value<decimal>("MasterVisitorSpecialWin");
            MasterVisitorSpecialCount = obj.Value<int>("MasterVisitorSpecialCount");
            MasterHomeSpecialRisk = obj.Value<decimal>("MasterHomeSpecialRisk");
            MasterHomeSpecialWin = obj.Value<decimal>("MasterHomeSpecialWin");
            MasterHomeSpecialCount = obj.Value<int>("MasterHomeSpecialCount");
            // Sum-prefixed triples are taken as the token delivers them; the constructor does not
            // compute them from the unprefixed or Master values.
            SumVisitorRisk = obj.Value<decimal>("SumVisitorRisk");
            SumVisitorWin = obj.Value<decimal>("SumVisitorWin");
            SumVisitorCount = obj.Value<int>("SumVisitorCount");
            SumHomeRisk = obj.Value<decimal>("SumHomeRisk");
            SumHomeWin = obj.Value<decimal>("SumHomeWin");
            SumHomeCount = obj.Value<int>("SumHomeCount");
            SumTotalOverRisk = obj.Value<decimal>("SumTotalOverRisk");
            SumTotalOverWin = obj.Value<decimal>("SumTotalOverWin");
            SumTotalOverCount = obj.Value<int>("SumTotalOverCount");
            SumTotalUnderRisk = obj.Value<decimal>("SumTotalUnderRisk");
            SumTotalUnderWin = obj.Value<decimal>("SumTotalUnderWin");
            SumTotalUnderCount = obj.Value<int>("SumTotalUnderCount");
            SumVisitorSpreadRisk = obj.Value<decimal>("SumVisitorSpreadRisk");
            SumVisitorSpreadWin = obj.Value<decimal>("SumVisitorSpreadWin");
            SumVisitorSpreadCount = obj.Value<int>("SumVisitorSpreadCount");
            SumHomeSpreadRisk = obj.Value<decimal>("SumHomeSpreadRisk");
            SumHomeSpreadWin = obj.Value<decimal>("SumHomeSpreadWin");
            SumHomeSpreadCount = obj.Value<int>("SumHomeSpreadCount");
            SumVisitorSpecialRisk = obj.Value<decimal>("SumVisitorSpecialRisk");
            SumVisitorSpecialWin = obj.Value<decimal>("SumVisitorSpecialWin");
            SumVisitorSpecialCount = obj.Value<int>("SumVisitorSpecialCount");
            SumHomeSpecialRisk = obj.Value<decimal>("SumHomeSpecialRisk");
            SumHomeSpecialWin = obj.Value<decimal>("SumHomeSpecialWin");
            SumHomeSpecialCount = obj.Value<int>("SumHomeSpecialCount");

        }

        /// <summary>
        /// Every property has a public setter, so code can overwrite values read from the token
        /// after construction.
        /// </summary>
        public string SlaveName { get; set; }
        /// <summary>
        /// An int taken from masterLineTypeId; the constructor does not read it from the token.
        /// </summary>
        public int IdLineType { get; set; }
        public int IdGame { get; set; }
        /// <summary>
        /// Unprefixed visitor and home triples: Risk and Win are decimal amounts and Count is an
        /// int.
        /// </summary>
        public decimal VisitorRisk { get; set; }
        public decimal VisitorWin { get; set; }
        public int VisitorCount { get; set; }
        public decimal HomeRisk { get; set; }
        public decimal HomeWin { get; set; }
        public int HomeCount { get; set; }
        /// <summary>
        /// TotalUnderRisk is declared ahead of the TotalOver triple, while the constructor reads
        /// over before under; the order of declaration does not change which value each property
        /// gets.
        /// </summary>
        public decimal TotalUnderRisk { get; set; }
        public decimal TotalOverRisk { get; set; }
        public decimal TotalOverWin { get; set; }
        public int TotalOverCount { get; set; }
        public decimal TotalUnderWin { get; set; }
        public int TotalUnderCount { get; set; }
        /// <summary>
        /// Spread triples, visitor then home, in the order the constructor reads them.
        /// </summary>
        public decimal VisitorSpreadRisk { get; set; }
        public decimal VisitorSpreadWin { get; set; }
        public int VisitorSpreadCount { get; set; }
        public decimal HomeSpreadRisk { get; set; }
        public decimal HomeSpreadWin { get; set; }
        public int HomeSpreadCount { get; set; }
        /// <summary>
        /// Special triples, visitor then home.
        /// </summary>
        public decimal VisitorSpecialRisk { get; set; }
        public decimal VisitorSpecialWin { get; set; }
        public int VisitorSpecialCount { get; set; }
        public decimal HomeSpecialRisk { get; set; }
        public decimal HomeSpecialWin { get; set; }
        public int HomeSpecialCount { get; set; }
        /// <summary>
        /// Master-prefixed copies of the eight triples, each filled from the key of the same name.
        /// </summary>
        public decimal MasterVisitorRisk { get; set; }
        public decimal MasterVisitorWin { get; set; }
        public int MasterVisitorCount { get; set; }
        public decimal MasterHomeRisk { get; set; }
        public decimal MasterHomeWin { get; set; }
        public int MasterHomeCount { get; set; }
        public decimal MasterTotalOverRisk { get; set; }
        public decimal MasterTotalOverWin { get; set; }
        public int MasterTotalOverCount { get; set; }
        public decimal MasterTotalUnderRisk { get; set; }
        public decimal MasterTotalUnderWin { get; set; }
        public int MasterTotalUnderCount { get; set; }
        public decimal MasterVisitorSpreadRisk { get; set; }
        public decimal MasterVisitorSpreadWin { get; set; }
        public int MasterVisitorSpreadCount { get; set; }
        public decimal MasterHomeSpreadRisk { get; set; }
        public decimal MasterHomeSpreadWin { get; set; }
        public int MasterHomeSpreadCount { get; set; }
        public decimal MasterVisitorSpecialRisk { get; set; }
        public decimal MasterVisitorSpecialWin { get; set; }
        public int MasterVisitorSpecialCount { get; set; }
        public decimal MasterHomeSpecialRisk { get; set; }
        public decimal MasterHomeSpecialWin { get; set; }
        public int MasterHomeSpecialCount { get; set; }
        /// <summary>
        /// Sum-prefixed copies of the eight triples. They keep whatever the token held and are not
        /// recomputed when other properties change.
        /// </summary>
        public decimal SumVisitorRisk { get; set; }
        public decimal SumVisitorWin { get; set; }
        public int SumVisitorCount { get; set; }
        public decimal SumHomeRisk { get; set; }
        public decimal SumHomeWin { get; set; }
        public int SumHomeCount { get; set; }
        public decimal SumTotalOverRisk { get; set; }
        public decimal SumTotalOverWin { get; set; }
        public int SumTotalOverCount { get; set; }
        public decimal SumTotalUnderRisk { get; set; }
        public decimal SumTotalUnderWin { get; set; }
        public int SumTotalUnderCount { get; set; }
        public decimal SumVisitorSpreadRisk { get; set; }
        public decimal SumVisitorSpreadWin { get; set; }
        public int SumVisitorSpreadCount { get; set; }
        public decimal SumHomeSpreadRisk { get; set; }
        public decimal SumHomeSpreadWin { get; set; }
        public int SumHomeSpreadCount { get; set; }
        public decimal SumVisitorSpecialRisk { get; set; }
        public decimal SumVisitorSpecialWin { get; set; }
        public int SumVisitorSpecialCount { get; set; }
        public decimal SumHomeSpecialRisk { get; set; }
        public decimal SumHomeSpecialWin { get; set; }
        public int SumHomeSpecialCount { get; set; }
    }
}
