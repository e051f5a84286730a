/*
 * States of a bet in the Alien namespace: pending, scored, or no action.
 */
namespace MELNOVIK.Model.Alien
{
    public enum AlienBetStat
    {
        Pending = 0,
        Scored = 1,
        NoAction = 2
    }
}
