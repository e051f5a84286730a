/*
 * Race wager types numbered contiguously from 0 to 29: Win, Place, Show and their combinations,
 * exotic bets each followed by a Box variant, then multi-race Double, Twin and Pick kinds.
 */
namespace MELNOVIK.Model.Racing
{
    public enum RaceBetType
    {
        Win = 0,
        Place = 1,
        Show = 2,
        WPS = 3,
        WP = 4,
        WS = 5,
        PS = 6,
        Quinella = 7,
        QuinellaBox = 8,
        HouseQ = 9,
        HouseQBox = 10,
        Exacta = 11,
        ExactaBox = 12,
        Trifecta = 13,
        TrifectaBox = 14,
        Superfecta = 15,
        SuperfectaBox = 16,
        High5 = 17,
        High5Box = 18,
        Double = 19,
        TwinQ = 20,
        TwinTri =21,
        Pick3 = 22,
        Pick4 = 23,
        Pick5 = 24,
        Pick6 = 25,
        Pick7 = 26,
        Pick8 = 27,
        Pick9 = 28,
        Pick10 = 29
    }
}
