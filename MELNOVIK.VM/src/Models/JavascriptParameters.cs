/*
 * Plain property bags with no behaviour: an event name with a parameter set, the bets that set may
 * list, and default stake settings.
 */
using System;
using System.Collections.Generic;

namespace MELNOVIK.Models
{
    /// <summary>
    /// Pairs an event name with its parameters; nothing here validates either.
    /// </summary>
    public class JavascriptNavigationArgs
    {
        public string eventName { get; set; }
        public JavascriptNavigationParameters parameters { get; set; }
    }
    /// <summary>
    /// Every member is optional, and almost all are strings, including the credentials, amounts and
    /// balance, so values are held as text and are not parsed here.
    /// </summary>
    public class JavascriptNavigationParameters
    {
        public string link { get; set; }
        public string reset { get; set; }
        public string JALTERIA_REWARDS { get; set; }
        public string JalteriaId { get; set; }
        public string BetAmount { get; set; }
        public string title { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string PlayerId { get; set; }
        public string Balance { get; set; }
        public PicType PicType { get; set; }
        public List<IndigoBetObject> Bets { get; set; }
        public DefaultBetAmount DefaultBetAmount { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Identifies one bet by sport, league and game, with the ids and the InPlay flag kept as text.
    /// </summary>
    public class IndigoBetObject
    {
        public string Sport { get; set; }
        public string League { get; set; }
        public string LeagueGroup { get; set; }
        public string GameId { get; set; }
        public string InPlay { get; set; }
        public string LeagueId { get; set; }
    }

    /// <summary>
    /// Derives from EventArgs so it can be passed directly as an event payload.
    /// </summary>
    public class DefaultBetAmount : EventArgs
    {
        public string AccountNumber { get; set; }
        public string Enabled { get; set; }
        public string PreGame { get; set; }
        public string InGame { get; set; }
        public string QuickStake1 { get; set; }
        public string QuickStake2 { get; set; }
        public string QuickStake3 { get; set; }
        public string QuickStake4 { get; set; }
    }

}
