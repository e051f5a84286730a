/*
 * Turns a sell-bet response into display values for a sold wager. BetSoldModel keeps the response
 * and reads most properties straight from it, converting times to local time. Its constructor
 * wraps each wager detail in a WagerDetailModel and works out WagerDesc from the wager type.
 * WagerDetailModel wraps one detail and formats its pitcher text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Models
{
    public class BetSoldModel
    {
        private readonly SellBetResp _resp;

        public BetSoldModel(SellBetResp sellBetResp)
        {
            // A null response throws at once; Details stays null when the wager has no detail
            // list.
            _resp = sellBetResp ?? throw new ArgumentNullException("sellBetResp");
            Details = _resp.Wager.Details?.Select(wd => new WagerDetailModel(wd)).ToList();
            SoldWager = _resp.Wager;

            // For parlays, the smallest combo size comes from the lowest set bit of Combos, where
            // bit n maps to n + 2. For example, Combos 12 has bits 2 and 3 set, which gives 4.
            // Without combos, the number of details is used. If none of bits 0 to 28 is set, the
            // loop stops at 31.
            if (_resp.Wager.WagerType == Model.Sports.WagerType.Parlay)
            {
                int lowerLimit;
                if (_resp.Wager.Combos > 0)
                {
                    lowerLimit = 2;
                    for (; lowerLimit < 31; lowerLimit++)
                    {
                        if ((_resp.Wager.Combos & (1 << (lowerLimit - 2))) != 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    lowerLimit = _resp.Wager.Details.Count;
                }
                WagerDesc = ParlayBetTypeOption.CalculateBetDescription(_resp.Wager.NumberOfBets, lowerLimit);
            }
            else if (_resp.Wager.WagerType == Model.Sports.WagerType.IfBet)
            {
                // If-bets use the description sent with the wager; all other non-parlay types get
                // null.
                WagerDesc = _resp.Wager.Desc;
            }
            else
            {
                WagerDesc = null;
            }
        }

        public string WagerDesc { get; }
        public Model.Sports.WagerSold SoldWager { get; set; }
        public string Etsn { get { return _resp.ETSN; } }
        /// <summary>
        /// Converted to the local time zone on every read; GameDt on each detail works the same
        /// way.
        /// </summary>
        public DateTime SoldDt { get { return TimeZoneInfo.ConvertTime(_resp.SoldDt, TimeZoneInfo.Local); } }
        public Model.Sports.WagerType WagerType { get { return _resp.Wager.WagerType; } }
        public decimal RiskAmount { get { return _resp.Wager.RiskAmount; } }
        public decimal WinAmount { get { return _resp.Wager.WinAmount; } }
        public bool WinAmountLimited { get { return _resp.Wager.WinAmountLimited; } }
        public List<WagerDetailModel> Details { get; private set; }
    }

    public class WagerDetailModel
    {
        private readonly Model.Sports.WagerDetail _wagerDetail;

        public WagerDetailModel(Model.Sports.WagerDetail wagerDetail)
        {
            // A null detail throws; every property then reads the wrapped detail on demand.
            _wagerDetail = wagerDetail ?? throw new ArgumentNullException("wagerDetail");
        }

        public DateTime GameDt { get { return TimeZoneInfo.ConvertTime(_wagerDetail.GameDateTime, TimeZoneInfo.Local); } }
        public string League { get { return _wagerDetail.LeagueDesc; } }
        public string Heading { get { return _wagerDetail.Heading; } }
        public string Team { get { return _wagerDetail.Team; } }
        public string Line { get { return _wagerDetail.Line; } }
        public float PointsPurchased { get { return _wagerDetail.PointsPurch; } }

        public string Pitchers
        {
            get
            {
                // Pitcher text applies only to MLB details; all other sports return null.
                if (_wagerDetail.Sport == Model.Sports.Sport.MLB)
                {
                    return CalculatePitcherDisplayText(_wagerDetail.ListedPitch, _wagerDetail.VPitch, _wagerDetail.HPitch);
                }
                return null;
            }
        }

        /// <summary>
        /// Follows the same rules as BetDetail.CalculatePitcherDisplayText: null for NoAction or a
        /// missing name, otherwise each side is marked listed or action.
        /// </summary>
        private static string CalculatePitcherDisplayText(Model.Sports.ListedPitcher listedPitcher, string vpitch, string hpitch)
        {
            if (listedPitcher == Model.Sports.ListedPitcher.NoAction || string.IsNullOrEmpty(vpitch) || string.IsNullOrEmpty(hpitch))
            {
                return null;
            }
            var pitchers = new System.Text.StringBuilder();
            pitchers.Append(vpitch);
            if (listedPitcher == Model.Sports.ListedPitcher.Visitor || listedPitcher == Model.Sports.ListedPitcher.Both)
            {
                pitchers.Append(" (listed)");
            }
            else
            {
                pitchers.Append(" (action)");
            }
            pitchers.Append(" vs. " + hpitch);
            if (listedPitcher == Model.Sports.ListedPitcher.Home || listedPitcher == Model.Sports.ListedPitcher.Both)
            {
                pitchers.Append(" (listed)");
            }
            else
            {
                pitchers.Append(" (action)");
            }
            return pitchers.ToString();
        }
    }
}
