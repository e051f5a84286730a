namespace EVROLIN.Model
{
    /// <summary>
    /// Values are explicit, so members can be reordered without changing their numbers.
    /// </summary>
    public enum SportType : int
    {
        Football = 0,
        Basketball = 1,
        Baseball = 2,
        Hockey = 3,
        Soccer = 4,
        Tennis = 5,
        Cricket = 6,
        Rugby = 7,
        Volleyball = 8,
        Other = 9,
        American = 10,

        // Live-feed names of the sports above, which the feed groups with a related sport
        BaseballOrSoftball = Baseball,
        BasketballOrAustralianFootball = Basketball,
        CricketOrBandy = Cricket,
        HockeyOrBeachVolleyball = Hockey,
        SoccerOrFutsal = Soccer,
        TennisOrRugbyLeague = Tennis
    }
}
