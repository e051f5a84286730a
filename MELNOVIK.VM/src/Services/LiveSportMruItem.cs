/*
 * Pairs a sport identifier with its principal market for recently used live sports.
 */
using EVROLIN.Model;

namespace MELNOVIK.Services
{
    public class LiveSportMruItem
    {
        public int SportId { get; set; }

        public MarketID PrincipalMarket { get; set; }

    }
}
